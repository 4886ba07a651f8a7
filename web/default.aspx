<%@ Page Language="C#" MasterPageFile="~/web.master" Inherits="_Default" %>
<%@ Register TagPrefix="uc" TagName="Index_News" Src="~/Index_News.ascx" %>
<%@ Register TagPrefix="uc" TagName="news_hy" Src="~/news_hy.ascx" %>
<%@ Register TagPrefix="uc" TagName="New_Order" Src="~/New_Order.ascx" %>
<%@ Register TagPrefix="uc" TagName="Procduct" Src="~/Procduct.ascx" %>
<%@ Register TagPrefix="uc" TagName="Index_Link" Src="~/Index_Link.ascx" %>
<%@ Register TagPrefix="uc" TagName="Vote" Src="~/Vote.ascx" %>
<%@ Register TagPrefix="uc" TagName="LoginBox" Src="~/LoginBox.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script type="text/javascript" src="image/index1.js" charset="gb2312"></script>
<uc:LoginBox ID="LoginBox1" runat="server" />
<h3><a href="Show_News.aspx?class1=57&name=公司新闻">公司新闻</a></h3>
<uc:Index_News ID="Index_News1" runat="server" />
<h3><a href="Show_News.aspx?class1=58&name=行业新闻">行业新闻</a></h3>
<uc:news_hy ID="news_hy1" runat="server" />
<h3><a href="Show_News.aspx?class1=60&name=最新订单">最新订单</a></h3>
<uc:New_Order ID="New_Order1" runat="server" />
<h3><a href="show_Proc.aspx">产品展示</a></h3>
<uc:Procduct ID="Procduct1" runat="server" />
<h3>在线调查</h3>
<uc:Vote ID="Vote1" runat="server" />
<uc:Index_Link ID="Index_Link1" runat="server" />
</asp:Content>

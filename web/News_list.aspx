<%@ Page Language="C#" MasterPageFile="~/web.master" Inherits="News_list" %>
<%@ Register TagPrefix="uc" TagName="LoginBox" Src="~/LoginBox.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:LoginBox ID="LoginBox1" runat="server" />
<a href="Show_News.aspx">新闻中心</a> &gt;&gt; <asp:HyperLink ID="HyperLink1" runat="server" />
<asp:Label ID="lb_id" runat="server" Visible="false" /><asp:Label ID="lb_class1" runat="server" Visible="false" /><asp:Label ID="lb_class2" runat="server" Visible="false" />
<h2><asp:Label ID="lb_title" runat="server" /></h2>
<p>发布人 <asp:Label ID="lb_addname" runat="server" /> 时间 <asp:Label ID="lbaddtime" runat="server" /> 点击 <asp:Label ID="lbhit" runat="server" /></p>
<asp:Label ID="lbcontent" runat="server" />
</asp:Content>

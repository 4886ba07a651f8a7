<%@ Page Language="C#" MasterPageFile="~/web.master" Inherits="Down_list" %>
<%@ Register TagPrefix="uc" TagName="LoginBox" Src="~/LoginBox.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:LoginBox ID="LoginBox1" runat="server" />
<a href="Show_Download.aspx">下载中心</a> &gt;&gt; <asp:HyperLink ID="HyperLink1" runat="server" />
<asp:Label ID="lb_id" runat="server" Visible="false" /><asp:Label ID="lb_class1" runat="server" Visible="false" />
<h2><asp:Label ID="lbname" runat="server" /></h2>
<table>
<tr><td>大小</td><td><asp:Label ID="lb_lenth" runat="server" /></td></tr>
<tr><td>平台</td><td><asp:Label ID="lb_pt" runat="server" /></td></tr>
<tr><td>时间</td><td><asp:Label ID="lb_addtime" runat="server" /></td></tr>
<tr><td>下载</td><td><a href="<%= lb_url.Text %>"><asp:Label ID="lb_url" runat="server" /></a></td></tr>
</table>
<asp:Label ID="lbcontent" runat="server" />
</asp:Content>

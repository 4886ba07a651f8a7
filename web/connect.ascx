<%@ Control Language="C#" Inherits="connect" %>
<table>
<tr><td>电话</td><td><asp:Label ID="Label1" runat="server" /></td></tr>
<tr><td>QQ</td><td><asp:Label ID="Label2" runat="server" /></td></tr>
<tr><td>邮箱</td><td><asp:Label ID="Label3" runat="server" /></td></tr>
<tr><td>地址</td><td><asp:Label ID="Label4" runat="server" /></td></tr>
<tr><td>邮编</td><td><asp:Label ID="Label5" runat="server" /></td></tr>
</table>

<%@ Page Language="C#" Inherits="Add_LInk" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>添加链接</title></head>
<body>
<form id="form1" runat="server">
<table>
<tr><td>网址</td><td><asp:TextBox ID="t_weburl" runat="server" /></td></tr>
<tr><td>网站名称</td><td><asp:TextBox ID="t_webname" runat="server" /></td></tr>
<tr><td>图片链接</td><td><asp:CheckBox ID="CheckBox1" runat="server" Text="是" /></td></tr>
<tr><td>图片地址</td><td><asp:TextBox ID="t_image" runat="server" />
<asp:CustomValidator ID="CustomValidator1" runat="server" OnServerValidate="CustomValidator1_ServerValidate" ErrorMessage="图片链接请填写图片地址" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="添加" OnClick="Button1_Click" /></td></tr>
</table>
<p><a href="Admin_Link.aspx">链接管理</a> | <a href="Default.aspx">后台管理</a></p>
</form>
</body>
</html>

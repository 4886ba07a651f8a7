<%@ Page Language="C#" Inherits="Admin_Program" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>软件注册</title></head>
<body>
<form id="form1" runat="server">
<table>
<tr><td>网站地址</td><td><asp:TextBox ID="t_regcode" runat="server" /></td></tr>
<tr><td>注册码</td><td><asp:TextBox ID="t_number" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="注册" OnClick="Button1_Click" /></td></tr>
</table>
<p><a href="Default.aspx">后台管理</a></p>
</form>
</body>
</html>

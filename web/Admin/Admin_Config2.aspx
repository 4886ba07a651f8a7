<%@ Page Language="C#" Inherits="Admin_Config2" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>联系与上传设置</title></head>
<body>
<form id="form1" runat="server">
<table>
<tr><td>电话</td><td><asp:TextBox ID="t_tel" runat="server" /></td></tr>
<tr><td>QQ</td><td><asp:TextBox ID="t_qq" runat="server" /></td></tr>
<tr><td>邮箱</td><td><asp:TextBox ID="t_email" runat="server" /></td></tr>
<tr><td>地址</td><td><asp:TextBox ID="t_address" runat="server" /></td></tr>
<tr><td>邮编</td><td><asp:TextBox ID="t_zip" runat="server" /></td></tr>
<tr><td>审核设置1</td><td><asp:TextBox ID="t2" runat="server" /></td></tr>
<tr><td>审核设置2</td><td><asp:TextBox ID="t3" runat="server" /></td></tr>
<tr><td>审核设置3</td><td><asp:TextBox ID="t4" runat="server" /></td></tr>
<tr><td>SMTP服务器</td><td><asp:TextBox ID="t_smtpserver" runat="server" /></td></tr>
<tr><td>邮箱用户名</td><td><asp:TextBox ID="t_mailuser" runat="server" /></td></tr>
<tr><td>邮箱密码</td><td><asp:TextBox ID="t_mailpwd" runat="server" /></td></tr>
<tr><td>上传目录</td><td><asp:TextBox ID="t_updatefile" runat="server" /></td></tr>
<tr><td>上传类型</td><td><asp:TextBox ID="t_updatetype" runat="server" /></td></tr>
<tr><td>上传大小(字节)</td><td><asp:TextBox ID="t_sumUpdate" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="btn" runat="server" Text="保存" OnClick="btn_Click" /></td></tr>
</table>
<p><a href="Default.aspx">后台管理</a></p>
</form>
</body>
</html>

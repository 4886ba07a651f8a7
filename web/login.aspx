<%@ Page Language="C#" Inherits="Login" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>用户登录</title></head>
<body>
<form id="form1" runat="server">
<table>
<tr><td>身份</td><td><asp:RadioButton ID="RadioButton1" runat="server" GroupName="usertype" Text="管理员" />
<asp:RadioButton ID="RadioButton2" runat="server" GroupName="usertype" Text="会员" Checked="true" /></td></tr>
<tr><td>用户名</td><td><asp:TextBox ID="t_user" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="t_user" ErrorMessage="请输入用户名" /></td></tr>
<tr><td>密码</td><td><asp:TextBox ID="t_pwd" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="t_pwd" ErrorMessage="请输入密码" /></td></tr>
<tr><td>验证码</td><td><asp:TextBox ID="t_code" runat="server" /> <asp:Image ID="Image1" runat="server" ImageUrl="CheckCode.aspx" AlternateText="验证码" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="登录" OnClick="Button1_Click1" /> <asp:Label ID="Label1" runat="server" ForeColor="Red" /></td></tr>
</table>
</form>
</body>
</html>

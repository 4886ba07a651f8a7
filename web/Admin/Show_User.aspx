<%@ Page Language="C#" Inherits="Show_User" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>会员资料</title></head>
<body>
<form id="form1" runat="server">
<p><a href="Admin_User.aspx">会员管理</a></p>
<asp:Label ID="lb_id" runat="server" Visible="false" />
<table>
<tr><td>用户名</td><td><asp:TextBox ID="t_user" runat="server" /></td></tr>
<tr><td>密码</td><td><asp:TextBox ID="pwd1" runat="server" /></td></tr>
<tr><td>性别</td><td><asp:Label ID="Label1" runat="server" /></td></tr>
<tr><td>电子邮件</td><td><asp:TextBox ID="t_email" runat="server" /></td></tr>
<tr><td>公司名称</td><td><asp:TextBox ID="t_cname" runat="server" /></td></tr>
<tr><td>联系人</td><td><asp:TextBox ID="t_con" runat="server" /></td></tr>
<tr><td>地址</td><td><asp:TextBox ID="t_address" runat="server" /></td></tr>
<tr><td>传真</td><td><asp:TextBox ID="t_fax" runat="server" /></td></tr>
<tr><td>网址</td><td><asp:TextBox ID="t_web" runat="server" /></td></tr>
<tr><td>电话</td><td><asp:TextBox ID="t_tel" runat="server" /></td></tr>
<tr><td>手机</td><td><asp:TextBox ID="t_shouji" runat="server" /></td></tr>
</table>
</form>
</body>
</html>

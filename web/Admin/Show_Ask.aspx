<%@ Page Language="C#" Inherits="Show_Ask" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>询价订购信息</title></head>
<body>
<form id="form1" runat="server">
<p><a href="Admin_Ask.aspx">询价订购管理</a></p>
<asp:Label ID="lb_id" runat="server" Visible="false" />
<table>
<tr><td>产品名称</td><td><asp:Label ID="lpName" runat="server" /></td></tr>
<tr><td>产品编号</td><td><asp:Label ID="l_bh" runat="server" /></td></tr>
<tr><td>类型</td><td><asp:Label ID="ltype" runat="server" /></td></tr>
<tr><td>留言</td><td><asp:Label ID="l_liuyan" runat="server" /></td></tr>
<tr><td>电子邮件</td><td><asp:Label ID="l_email" runat="server" /></td></tr>
<tr><td>公司名称</td><td><asp:Label ID="l_company" runat="server" /></td></tr>
<tr><td>地址</td><td><asp:Label ID="l_address" runat="server" /></td></tr>
<tr><td>联系人</td><td><asp:Label ID="l_con" runat="server" /></td></tr>
<tr><td>电话</td><td><asp:Label ID="l_tel" runat="server" /></td></tr>
<tr><td>手机</td><td><asp:Label ID="l_shouji" runat="server" /></td></tr>
<tr><td>传真</td><td><asp:Label ID="l_fax" runat="server" /></td></tr>
<tr><td>会员</td><td><asp:Label ID="Label1" runat="server" /></td></tr>
</table>
</form>
</body>
</html>

<%@ Page Language="C#" Inherits="Admin_Config" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>网站设置</title></head>
<body>
<form id="form1" runat="server">
<table>
<tr><td>网站名称</td><td><asp:TextBox ID="t_webname" runat="server" /></td></tr>
<tr><td>网站标题</td><td><asp:TextBox ID="t_webtile" runat="server" /></td></tr>
<tr><td>网站地址</td><td><asp:TextBox ID="t_webUrl" runat="server" /></td></tr>
<tr><td>关键字</td><td><asp:TextBox ID="t_keywords" runat="server" /></td></tr>
<tr><td>网站描述</td><td><asp:TextBox ID="t_description" runat="server" /></td></tr>
<tr><td>版权信息</td><td><asp:TextBox ID="t_foot" runat="server" /></td></tr>
<tr><td>管理员</td><td><asp:TextBox ID="t_name" runat="server" /></td></tr>
<tr><td>管理员邮箱</td><td><asp:TextBox ID="t_mail" runat="server" /></td></tr>
<tr><td>页脚信息</td><td><asp:TextBox ID="t_postmail" runat="server" /></td></tr>
<tr><td>访问量</td><td><asp:TextBox ID="t_sum" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="btn" runat="server" Text="保存" OnClick="btn_Click" /></td></tr>
</table>
<p><a href="Default.aspx">后台管理</a></p>
</form>
</body>
</html>

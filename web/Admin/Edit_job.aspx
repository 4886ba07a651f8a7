<%@ Page Language="C#" Inherits="Edit_job" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>修改招聘</title></head>
<body>
<form id="form1" runat="server">
<p><a href="Admin_job.aspx">招聘管理</a></p>
<asp:Label ID="lb_id" runat="server" Visible="false" />
<table>
<tr><td>职位名称</td><td><asp:TextBox ID="tjobname" runat="server" /></td></tr>
<tr><td>工作地点</td><td><asp:TextBox ID="taddress" runat="server" /></td></tr>
<tr><td>招聘人数</td><td><asp:TextBox ID="t_renshu" runat="server" /></td></tr>
<tr><td>工作类型</td><td><asp:TextBox ID="tjobtype" runat="server" /></td></tr>
<tr><td>婚姻状况</td><td><asp:TextBox ID="t_hy" runat="server" /></td></tr>
<tr><td>月薪</td><td><asp:TextBox ID="t_money" runat="server" /></td></tr>
<tr><td>工作经验</td><td><asp:TextBox ID="t_jy" runat="server" /></td></tr>
<tr><td>年龄</td><td><asp:TextBox ID="t_nl" runat="server" /></td></tr>
<tr><td>学历</td><td><asp:TextBox ID="t_xl" runat="server" /></td></tr>
<tr><td>专业</td><td><asp:TextBox ID="t_zy" runat="server" /></td></tr>
<tr><td>性别</td><td><asp:TextBox ID="t_xb" runat="server" /></td></tr>
<tr><td>截止日期</td><td><asp:TextBox ID="t_end_time" runat="server" /></td></tr>
<tr><td>其他要求</td><td><asp:TextBox ID="t_qita" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /></td></tr>
</table>
</form>
</body>
</html>

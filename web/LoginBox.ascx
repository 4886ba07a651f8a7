<%@ Control Language="C#" Inherits="LoginBox" %>
<table id="t1" runat="server">
<tr><td>用户名 <asp:TextBox ID="t_user" runat="server" /></td></tr>
<tr><td>密码 <asp:TextBox ID="t_pwd" runat="server" TextMode="Password" /></td></tr>
<tr><td><asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="~/images/blank.gif" AlternateText="登录" OnClick="ImageButton1_Click" CausesValidation="false" />
<asp:ImageButton ID="ImageButton2" runat="server" ImageUrl="~/images/blank.gif" AlternateText="注册" OnClick="ImageButton2_Click" CausesValidation="false" /></td></tr>
</table>
<table id="t2" runat="server">
<tr><td>欢迎您，<asp:Label ID="lb_user" runat="server" /> <asp:Label ID="Label1" runat="server" /></td></tr>
<tr><td><a href="Edit_Info.aspx">修改资料</a> <a href="edit_pwd.aspx">修改密码</a> <a href="admin_ask.aspx">我的询价</a> <a href="admin_liyan.aspx">我的留言</a>
<asp:LinkButton ID="LinkButton1" runat="server" OnClick="LinkButton1_Click" CausesValidation="false">退出</asp:LinkButton></td></tr>
</table>

<%@ Control Language="C#" Inherits="Reg" %>
<table>
<tr><td>用户名</td><td><asp:TextBox ID="t_user" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="t_user" ErrorMessage="请输入用户名" />
<asp:CustomValidator ID="CustomValidator1" runat="server" ControlToValidate="t_user" OnServerValidate="CustomValidator1_ServerValidate" ErrorMessage="该用户名已被注册" /></td></tr>
<tr><td>密码</td><td><asp:TextBox ID="pwd1" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="pwd1" ErrorMessage="请输入密码" /></td></tr>
<tr><td>性别</td><td><asp:RadioButton ID="RadioButton1" runat="server" GroupName="sex" Text="男" Checked="true" /> <asp:RadioButton ID="RadioButton2" runat="server" GroupName="sex" Text="女" /></td></tr>
<tr><td>电子邮件</td><td><asp:TextBox ID="t_email" runat="server" /></td></tr>
<tr><td>公司名称</td><td><asp:TextBox ID="t_cname" runat="server" /></td></tr>
<tr><td>联系人</td><td><asp:TextBox ID="t_con" runat="server" /></td></tr>
<tr><td>网址</td><td><asp:TextBox ID="t_web" runat="server" /></td></tr>
<tr><td>地址</td><td><asp:TextBox ID="t_address" runat="server" /></td></tr>
<tr><td>传真</td><td><asp:TextBox ID="t_fax" runat="server" /></td></tr>
<tr><td>电话</td><td><asp:TextBox ID="t_tel" runat="server" /></td></tr>
<tr><td>手机</td><td><asp:TextBox ID="t_shouji" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="注册" OnClick="Button1_Click" /></td></tr>
</table>

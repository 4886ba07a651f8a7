<%@ Control Language="C#" Inherits="Edit_info" %>
<asp:Label ID="lb_sex" runat="server" Visible="false" />
<table>
<tr><td>用户名</td><td><asp:Label ID="lb_user" runat="server" /></td></tr>
<tr><td>性别</td><td><asp:RadioButton ID="RadioButton1" runat="server" GroupName="sex" Text="男" /> <asp:RadioButton ID="RadioButton2" runat="server" GroupName="sex" Text="女" /></td></tr>
<tr><td>电子邮件</td><td><asp:TextBox ID="t_email" runat="server" /></td></tr>
<tr><td>公司名称</td><td><asp:TextBox ID="t_cname" runat="server" /></td></tr>
<tr><td>联系人</td><td><asp:TextBox ID="t_con" runat="server" /></td></tr>
<tr><td>网址</td><td><asp:TextBox ID="t_web" runat="server" /></td></tr>
<tr><td>地址</td><td><asp:TextBox ID="t_address" runat="server" /></td></tr>
<tr><td>传真</td><td><asp:TextBox ID="t_fax" runat="server" /></td></tr>
<tr><td>电话</td><td><asp:TextBox ID="t_tel" runat="server" /></td></tr>
<tr><td>手机</td><td><asp:TextBox ID="t_shouji" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="修改" OnClick="Button1_Click" /></td></tr>
</table>

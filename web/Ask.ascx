<%@ Control Language="C#" Inherits="Ask" %>
<table>
<tr><td>产品名称</td><td><asp:TextBox ID="p_name" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="p_name" ErrorMessage="请输入产品名称" /></td></tr>
<tr><td>产品编号</td><td><asp:TextBox ID="t_bh" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="t_bh" ErrorMessage="请输入产品编号" /></td></tr>
<tr><td>类型</td><td><asp:RadioButton ID="RadioButton1" runat="server" GroupName="type" Text="询价" Checked="true" /> <asp:RadioButton ID="RadioButton2" runat="server" GroupName="type" Text="订购" /></td></tr>
<tr><td>内容</td><td><asp:TextBox ID="t_liuyan" runat="server" TextMode="MultiLine" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="t_liuyan" ErrorMessage="请输入内容" /></td></tr>
<tr><td>联系人</td><td><asp:TextBox ID="t_con" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="t_con" ErrorMessage="请输入联系人" /></td></tr>
<tr><td>电话</td><td><asp:TextBox ID="t_tel" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="t_tel" ErrorMessage="请输入电话" /></td></tr>
<tr><td>电子邮件</td><td><asp:TextBox ID="t_email" runat="server" /></td></tr>
<tr><td>公司名称</td><td><asp:TextBox ID="t_cname" runat="server" /></td></tr>
<tr><td>地址</td><td><asp:TextBox ID="t_address" runat="server" /></td></tr>
<tr><td>手机</td><td><asp:TextBox ID="t_shouji" runat="server" /></td></tr>
<tr><td>传真</td><td><asp:TextBox ID="t_fax" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="提交" OnClick="Button1_Click" /></td></tr>
</table>

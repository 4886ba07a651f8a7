<%@ Page Language="C#" MasterPageFile="~/web.master" Inherits="Edit_pwd" %>
<%@ Register TagPrefix="uc" TagName="LoginBox" Src="~/LoginBox.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:LoginBox ID="LoginBox1" runat="server" />
<table>
<tr><td>用户名</td><td><asp:TextBox ID="t_user" runat="server" ReadOnly="true" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="t_user" ErrorMessage="请先登录" /></td></tr>
<tr><td>原密码</td><td><asp:TextBox ID="t_pwd1" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="t_pwd1" ErrorMessage="请输入原密码" /></td></tr>
<tr><td>新密码</td><td><asp:TextBox ID="tPwd2" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="tPwd2" ErrorMessage="请输入新密码" /></td></tr>
<tr><td>确认新密码</td><td><asp:TextBox ID="t_pwd3" runat="server" TextMode="Password" />
<asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="t_pwd3" ControlToCompare="tPwd2" ErrorMessage="两次输入的密码不一致" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="修改" OnClick="Button1_Click" /></td></tr>
</table>
</asp:Content>

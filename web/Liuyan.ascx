<%@ Control Language="C#" Inherits="Liuyan" %>
<asp:DataList ID="DataList1" runat="server">
<ItemTemplate><%# Eval("name") %> <%# Eval("tel") %> <%# Eval("qq") %> <%# Eval("addtime") %><br /><%# Eval("liuyan") %><br />回复: <%# Eval("huifu") %></ItemTemplate>
</asp:DataList>
第<asp:Label ID="lb_page" runat="server" Text="1" />页/共<asp:Label ID="lb_pagecount" runat="server" />页
<asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="~/images/blank.gif" AlternateText="上一页" OnClick="ImageButton1_Click" />
<asp:ImageButton ID="ImageButton2" runat="server" ImageUrl="~/images/blank.gif" AlternateText="下一页" OnClick="ImageButton2_Click" />
<table>
<tr><td>姓名</td><td><asp:TextBox ID="t_name" runat="server" /></td></tr>
<tr><td>性别</td><td><asp:RadioButton ID="RadioButton1" runat="server" GroupName="sex" Text="男" Checked="true" /> <asp:RadioButton ID="RadioButton2" runat="server" GroupName="sex" Text="女" /></td></tr>
<tr><td>电话</td><td><asp:TextBox ID="t_tel" runat="server" /></td></tr>
<tr><td>QQ</td><td><asp:TextBox ID="t_qq" runat="server" /></td></tr>
<tr><td>留言</td><td><asp:TextBox ID="t_liuyan" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="留言" OnClick="Button1_Click" /></td></tr>
</table>

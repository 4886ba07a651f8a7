<%@ Page Language="C#" Inherits="Admin_vote" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>投票管理</title></head>
<body>
<form id="form1" runat="server">
<p><a href="Default.aspx">后台管理</a></p>
<p>投票标题 <asp:TextBox ID="t_titlec" runat="server" />
<asp:RadioButton ID="RadioButton2" runat="server" GroupName="voteType" Text="单选" Checked="true" />
<asp:RadioButton ID="RadioButton1" runat="server" GroupName="voteType" Text="多选" />
<asp:Button ID="Button1" runat="server" Text="添加投票" OnClick="Button1_Click1" /></p>
<asp:DataList ID="DataList1" runat="server" DataKeyField="id" OnItemCreated="DataList1_ItemCreated"
 OnEditCommand="DataList1_EditCommand" OnUpdateCommand="DataList1_UpdateCommand" OnCancelCommand="DataList1_CancelCommand" OnDeleteCommand="DataList1_DeleteCommand">
<HeaderTemplate>标题 | 多选 | 当前投票 | 操作</HeaderTemplate>
<ItemTemplate>
<a href='vote2.aspx?id=<%# Eval("id") %>&amp;name=<%# Server.UrlEncode(Eval("vote_c").ToString()) %>'><%# Eval("vote_c") %></a> | <%# returnStr(Eval("voteType")) %> | <%# returnStr(Eval("select")) %> |
<asp:LinkButton ID="LinkButton2" runat="server" CommandName="Edit" Text="编辑" />
<asp:LinkButton ID="LinkButton1" runat="server" CommandName="Delete" Text="删除" />
</ItemTemplate>
<EditItemTemplate>
<asp:TextBox ID="tvotec" runat="server" Text='<%# Eval("vote_c") %>' />
<asp:CheckBox ID="CheckBox1" runat="server" Text="多选" Checked='<%# returnCheck(Eval("voteType")) %>' />
<asp:CheckBox ID="CheckBox2" runat="server" Text="当前投票" Checked='<%# returnCheck(Eval("select")) %>' />
<asp:LinkButton ID="LinkButton3" runat="server" CommandName="Update" Text="保存" />
<asp:LinkButton ID="LinkButton4" runat="server" CommandName="Cancel" Text="取消" />
</EditItemTemplate>
</asp:DataList>
<p>第 <asp:Label ID="lb_page" runat="server" Text="1" /> 页 / 共 <asp:Label ID="lb_pagecount" runat="server" /> 页
<asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="~/images/blank.gif" AlternateText="上一页" OnClick="ImageButton1_Click" />
<asp:ImageButton ID="ImageButton2" runat="server" ImageUrl="~/images/blank.gif" AlternateText="下一页" OnClick="ImageButton2_Click" /></p>
</form>
</body>
</html>

<%@ Page Language="C#" Inherits="Admin_vote2" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>投票选项</title></head>
<body>
<form id="form1" runat="server">
<p><a href="vote.aspx">投票管理</a></p>
<p>投票：<asp:Label ID="lb_name" runat="server" /><asp:Label ID="lb_id" runat="server" Visible="false" /></p>
<p>选项 <asp:TextBox ID="t_votename_c" runat="server" /> 票数 <asp:TextBox ID="t_sum" runat="server" Text="0" />
<asp:Button ID="Button1" runat="server" Text="添加选项" OnClick="Button1_Click" /></p>
<asp:DataList ID="DataList1" runat="server" DataKeyField="id" OnItemCreated="DataList1_ItemCreated"
 OnEditCommand="DataList1_EditCommand" OnUpdateCommand="DataList1_UpdateCommand" OnCancelCommand="DataList1_CancelCommand" OnDeleteCommand="DataList1_DeleteCommand">
<HeaderTemplate>选项 | 票数 | 操作</HeaderTemplate>
<ItemTemplate>
<%# Eval("voteName_c") %> | <%# Eval("sum") %> |
<asp:LinkButton ID="LinkButton2" runat="server" CommandName="Edit" Text="编辑" />
<asp:LinkButton ID="LinkButton1" runat="server" CommandName="Delete" Text="删除" />
</ItemTemplate>
<EditItemTemplate>
<asp:TextBox ID="TextBox1" runat="server" Text='<%# Eval("voteName_c") %>' />
<asp:TextBox ID="TextBox3" runat="server" Text='<%# Eval("sum") %>' />
<asp:LinkButton ID="LinkButton3" runat="server" CommandName="Update" Text="保存" />
<asp:LinkButton ID="LinkButton4" runat="server" CommandName="Cancel" Text="取消" />
</EditItemTemplate>
</asp:DataList>
</form>
</body>
</html>

<%@ Page Language="C#" Inherits="Admin_LiuYan" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>留言管理</title></head>
<body>
<form id="form1" runat="server">
<p><a href="Default.aspx">后台管理</a></p>
<asp:Label ID="lb_sql" runat="server" Visible="false" />
<asp:DataList ID="DataList1" runat="server" DataKeyField="id" OnItemCommand="DataList1_ItemCommand" OnItemCreated="DataList1_ItemCreated"
 OnEditCommand="DataList1_EditCommand" OnUpdateCommand="DataList1_UpdateCommand" OnCancelCommand="DataList1_CancelCommand">
<ItemTemplate>
<p><%# Eval("name") %> (<%# Eval("sex").ToString() == "1" ? "男" : "女" %>) 电话 <%# Eval("tel") %> QQ <%# Eval("qq") %> <%# Eval("addtime") %><br />
留言：<%# Eval("liuyan") %><br />
回复：<%# Eval("huifu") %><br />
<asp:LinkButton ID="LinkButton2" runat="server" CommandName="Edit" Text="回复" />
<asp:LinkButton ID="LinkButton1" runat="server" CommandName="Delete" Text="删除" /></p>
</ItemTemplate>
<EditItemTemplate>
<p><%# Eval("name") %>：<%# Eval("liuyan") %><br />
<asp:TextBox ID="TextBox1" runat="server" TextMode="MultiLine" Text='<%# Eval("huifu") %>' /><br />
<asp:LinkButton ID="LinkButton3" runat="server" CommandName="Update" Text="保存回复" />
<asp:LinkButton ID="LinkButton4" runat="server" CommandName="Cancel" Text="取消" /></p>
</EditItemTemplate>
</asp:DataList>
<p>第 <asp:Label ID="lb_page" runat="server" Text="1" /> 页 / 共 <asp:Label ID="lb_pagecount" runat="server" /> 页
<asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="~/images/blank.gif" AlternateText="上一页" OnClick="ImageButton1_Click" />
<asp:ImageButton ID="ImageButton2" runat="server" ImageUrl="~/images/blank.gif" AlternateText="下一页" OnClick="ImageButton2_Click" /></p>
</form>
</body>
</html>

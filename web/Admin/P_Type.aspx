<%@ Page Language="C#" Inherits="P_Type" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>产品分类</title></head>
<body>
<form id="form1" runat="server">
<p><a href="Default.aspx">后台管理</a></p>
<p>一级分类 <asp:TextBox ID="className_c" runat="server" /> <asp:Button ID="Button1" runat="server" Text="添加一级分类" OnClick="Button1_Click" /></p>
<p>二级分类 <asp:TextBox ID="t_c" runat="server" /> 属于 <asp:DropDownList ID="dr_class" runat="server" /> <asp:Button ID="Button2" runat="server" Text="添加二级分类" OnClick="Button2_Click" /></p>
<asp:Label ID="Label4" runat="server" Visible="false" />
<asp:DataList ID="DataList1" runat="server" DataKeyField="id" OnItemDataBound="DataList1_ItemDataBound" OnItemCreated="DataList1_ItemCreated"
 OnEditCommand="DataList1_EditCommand" OnUpdateCommand="DataList1_UpdateCommand" OnCancelCommand="DataList1_CancelCommand1" OnDeleteCommand="DataList1_DeleteCommand">
<ItemTemplate><%# Eval("ClassName_c") %>
<asp:LinkButton ID="LinkButton2" runat="server" CommandName="Edit" Text="编辑" />
<asp:LinkButton ID="LinkButton1" runat="server" CommandName="Delete" Text="删除" />
<asp:DataList ID="DataList2" runat="server" EnableViewState="false" RepeatDirection="Horizontal">
<ItemTemplate><a href='Edit_Class.aspx?id=<%# Eval("id") %>&amp;table=p_class'><%# Eval("ClassName_c") %></a></ItemTemplate>
</asp:DataList></ItemTemplate>
<EditItemTemplate><asp:TextBox ID="TextBox1" runat="server" Text='<%# Eval("ClassName_c") %>' />
<asp:LinkButton ID="LinkButton3" runat="server" CommandName="Update" Text="更新" />
<asp:LinkButton ID="LinkButton4" runat="server" CommandName="Cancel" Text="取消" /></EditItemTemplate>
</asp:DataList>
</form>
</body>
</html>

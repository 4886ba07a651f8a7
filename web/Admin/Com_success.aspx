<%@ Page Language="C#" Inherits="Com_success" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>企业荣誉</title></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
<p>标题 <asp:TextBox ID="t_c" runat="server" /> 图片 <input type="file" id="File1" runat="server" />
<asp:Button ID="btn" runat="server" Text="添加" OnClick="btn_Click" /></p>
<asp:DataList ID="DataList1" runat="server" DataKeyField="id" RepeatColumns="4" OnEditCommand="DataList1_EditCommand" OnUpdateCommand="DataList1_UpdateCommand" OnCancelCommand="DataList1_CancelCommand" OnDeleteCommand="DataList1_DeleteCommand">
<ItemTemplate><img src='../<%# Eval("image") %>' alt='<%# Eval("success_c") %>' width="120" /><br /><%# Eval("success_c") %><br />
<asp:LinkButton ID="lb_edit" runat="server" CommandName="edit">修改</asp:LinkButton> <asp:LinkButton ID="lb_delete" runat="server" CommandName="delete">删除</asp:LinkButton></ItemTemplate>
<EditItemTemplate><asp:TextBox ID="TextBox1" runat="server" Text='<%# Eval("success_c") %>' />
<asp:LinkButton ID="lb_update" runat="server" CommandName="update">更新</asp:LinkButton> <asp:LinkButton ID="lb_cancel" runat="server" CommandName="cancel">取消</asp:LinkButton></EditItemTemplate>
</asp:DataList>
<p><asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="~/images/blank.gif" AlternateText="上一页" OnClick="ImageButton1_Click" />
第<asp:Label ID="lb_page" runat="server" Text="1" />页 共<asp:Label ID="lb_pagecount" runat="server" />页
<asp:ImageButton ID="ImageButton2" runat="server" ImageUrl="~/images/blank.gif" AlternateText="下一页" OnClick="ImageButton2_Click" /></p>
<p><a href="Default.aspx">后台管理</a></p>
</form>
</body>
</html>

<%@ Page Language="C#" Inherits="admin_Menu" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>菜单管理</title></head>
<body>
<form id="form1" runat="server">
<p>标题 <asp:TextBox ID="t_title" runat="server" /> 地址 <asp:TextBox ID="t_url" runat="server" />
<asp:Button ID="Button1" runat="server" Text="添加" OnClick="Button1_Click" /></p>
<asp:DataList ID="DataList1" runat="server" DataKeyField="id" OnEditCommand="DataList1_EditCommand" OnUpdateCommand="DataList1_UpdateCommand" OnCancelCommand="DataList1_CancelCommand">
<HeaderTemplate>选择 | 标题 | 地址 | 排序 | 显示</HeaderTemplate>
<ItemTemplate><asp:CheckBox ID="a" runat="server" /><asp:Label ID="lb_id" runat="server" Text='<%# Eval("id") %>' Visible="false" />
<%# Eval("title") %> | <a href='../<%# Eval("url") %>'><%# Eval("url") %></a> | <%# Eval("sort") %> | <%# str(Eval("show")) %>
<asp:LinkButton ID="lb_edit" runat="server" CommandName="edit">修改</asp:LinkButton></ItemTemplate>
<EditItemTemplate><asp:CheckBox ID="a" runat="server" /><asp:Label ID="lb_id" runat="server" Text='<%# Eval("id") %>' Visible="false" />
<asp:TextBox ID="TextBox1" runat="server" Text='<%# Eval("title") %>' /> <asp:TextBox ID="TextBox2" runat="server" Text='<%# Eval("url") %>' /> <asp:TextBox ID="TextBox3" runat="server" Text='<%# Eval("sort") %>' />
<asp:LinkButton ID="lb_update" runat="server" CommandName="update">更新</asp:LinkButton> <asp:LinkButton ID="lb_cancel" runat="server" CommandName="cancel">取消</asp:LinkButton></EditItemTemplate>
</asp:DataList>
<p><asp:Button ID="Button2" runat="server" Text="删除" OnClick="Button2_Click" />
<asp:Button ID="Button3" runat="server" Text="显示" OnClick="Button3_Click" />
<asp:Button ID="Button4" runat="server" Text="隐藏" OnClick="Button4_Click" /></p>
<p><asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="~/images/blank.gif" AlternateText="上一页" OnClick="ImageButton1_Click" />
第<asp:Label ID="lb_page" runat="server" Text="1" />页 共<asp:Label ID="lb_pagecount" runat="server" />页
<asp:ImageButton ID="ImageButton2" runat="server" ImageUrl="~/images/blank.gif" AlternateText="下一页" OnClick="ImageButton2_Click" /></p>
<p><a href="Default.aspx">后台管理</a></p>
</form>
</body>
</html>

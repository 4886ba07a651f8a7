<%@ Control Language="C#" Inherits="Edit_ask" %>
<asp:Label ID="lb_user" runat="server" Visible="false" />
<asp:DataList ID="DataList1" runat="server" DataKeyField="id" OnEditCommand="DataList1_EditCommand" OnCancelCommand="DataList1_CancelCommand" OnUpdateCommand="DataList1_UpdateCommand">
<ItemTemplate><%# Eval("p_name") %> <%# Eval("p_bh") %> <%# Eval("liuyan") %> <%# Eval("addtime") %> <asp:LinkButton ID="LinkButton1" runat="server" CommandName="edit" CausesValidation="false">修改</asp:LinkButton></ItemTemplate>
<EditItemTemplate><asp:TextBox ID="TextBox1" runat="server" Text='<%# Eval("p_name") %>' /> <asp:TextBox ID="TextBox2" runat="server" Text='<%# Eval("p_bh") %>' /> <asp:TextBox ID="TextBox3" runat="server" Text='<%# Eval("liuyan") %>' /> <asp:LinkButton ID="LinkButton2" runat="server" CommandName="update" CausesValidation="false">保存</asp:LinkButton> <asp:LinkButton ID="LinkButton3" runat="server" CommandName="cancel" CausesValidation="false">取消</asp:LinkButton></EditItemTemplate>
</asp:DataList>
第<asp:Label ID="lb_page" runat="server" Text="1" />页/共<asp:Label ID="lb_pagecount" runat="server" />页
<asp:ImageButton ID="ImageButton3" runat="server" ImageUrl="~/images/blank.gif" AlternateText="上一页" OnClick="ImageButton1_Click" />
<asp:ImageButton ID="ImageButton4" runat="server" ImageUrl="~/images/blank.gif" AlternateText="下一页" OnClick="ImageButton2_Click" />

<%@ Control Language="C#" Inherits="Procduct" %>
<asp:DataList ID="DataList1" runat="server" RepeatDirection="Horizontal" RepeatColumns="3">
<ItemTemplate><a href='Proc_List.aspx?id=<%# Eval("id") %>'><img src='<%# Eval("image") %>' alt='<%# Eval("mc") %>' /><br /><%# Eval("mc") %></a></ItemTemplate>
</asp:DataList>

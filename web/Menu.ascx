<%@ Control Language="C#" Inherits="Menu" %>
<asp:DataList ID="DataList1" runat="server" RepeatDirection="Horizontal">
<ItemTemplate><a href='<%# Eval("url") %>'><%# Eval("title") %></a></ItemTemplate>
</asp:DataList>

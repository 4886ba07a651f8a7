<%@ Control Language="C#" Inherits="Index_News" %>
<asp:DataList ID="DataList1" runat="server">
<ItemTemplate><a href='News_list.aspx?id=<%# Eval("id") %>'><%# Eval("title") %></a> <%# Eval("addtime", "{0:yyyy-MM-dd}") %></ItemTemplate>
</asp:DataList>

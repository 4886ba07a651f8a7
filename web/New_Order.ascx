<%@ Control Language="C#" Inherits="New_Order" %>
<asp:DataList ID="DataList2" runat="server">
<ItemTemplate><a href='News_list.aspx?id=<%# Eval("id") %>'><%# Eval("title") %></a> <%# Eval("addtime", "{0:yyyy-MM-dd}") %></ItemTemplate>
</asp:DataList>

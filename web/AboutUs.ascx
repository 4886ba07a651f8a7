<%@ Control Language="C#" Inherits="AboutUs" %>
<asp:DataList ID="DataList4" runat="server">
<ItemTemplate><a href='Show_Info.aspx?id=<%# Eval("id") %>'><%# Eval("about_c") %></a></ItemTemplate>
</asp:DataList>

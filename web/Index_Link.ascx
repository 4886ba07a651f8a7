<%@ Control Language="C#" Inherits="Index_Link" %>
<asp:DataList ID="DataList3" runat="server" RepeatDirection="Horizontal">
<ItemTemplate><a href='<%# Eval("link") %>'><img src='<%# Eval("ImageUrl") %>' alt='<%# Eval("webName") %>' /></a></ItemTemplate>
</asp:DataList>

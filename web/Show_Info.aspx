<%@ Page Language="C#" MasterPageFile="~/web.master" Inherits="Show_Info" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lnid" runat="server" Visible="false" />
<asp:DataList ID="DataList4" runat="server">
<ItemTemplate><a href='Show_Info.aspx?id=<%# Eval("id") %>'><%# Show_Info.stringCut(Eval("about_c"), 20) %></a></ItemTemplate>
</asp:DataList>
<p>公司信息 &gt;&gt; <asp:HyperLink ID="HyperLink1" runat="server" /></p>
<h2><asp:Label ID="Label1" runat="server" /></h2>
<asp:Label ID="Label2" runat="server" />
</asp:Content>

<%@ Page Language="C#" MasterPageFile="~/web.master" Inherits="Show_Access" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<p><a href="Access.aspx">企业荣誉</a> &gt;&gt; <asp:Label ID="Label1" runat="server" /></p>
<asp:Image ID="Image1" runat="server" AlternateText="荣誉图片" />
</asp:Content>

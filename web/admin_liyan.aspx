<%@ Page Language="C#" MasterPageFile="~/web.master" Inherits="admin_liyan" %>
<%@ Register TagPrefix="uc" TagName="edit_ly" Src="~/edit_ly.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:edit_ly ID="edit_ly1" runat="server" />
</asp:Content>

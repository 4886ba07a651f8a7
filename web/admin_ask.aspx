<%@ Page Language="C#" MasterPageFile="~/web.master" Inherits="admin_ask" %>
<%@ Register TagPrefix="uc" TagName="Edit_ask" Src="~/Edit_ask.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:Edit_ask ID="Edit_ask1" runat="server" />
</asp:Content>

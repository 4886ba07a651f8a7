<%@ Page Language="C#" MasterPageFile="~/web.master" Inherits="Ask2" %>
<%@ Register TagPrefix="uc" TagName="Login_123" Src="~/Login_123.ascx" %>
<%@ Register TagPrefix="uc" TagName="Ask" Src="~/Ask.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:Login_123 ID="Login_123_1" runat="server" />
<uc:Ask ID="Ask1" runat="server" />
</asp:Content>

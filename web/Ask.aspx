<%@ Page Language="C#" MasterPageFile="~/web.master" Inherits="Ask2" %>
<%@ Register TagPrefix="uc" TagName="LoginBox" Src="~/LoginBox.ascx" %>
<%@ Register TagPrefix="uc" TagName="Ask" Src="~/Ask.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:LoginBox ID="LoginBox1" runat="server" />
<uc:Ask ID="Ask1" runat="server" />
</asp:Content>

<%@ Page Language="C#" MasterPageFile="~/web.master" Inherits="Vote_1" %>
<%@ Register TagPrefix="uc" TagName="LoginBox" Src="~/LoginBox.ascx" %>
<%@ Register TagPrefix="uc" TagName="Vote_2" Src="~/Vote_2.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:LoginBox ID="LoginBox1" runat="server" />
<uc:Vote_2 ID="Vote_2_1" runat="server" />
</asp:Content>

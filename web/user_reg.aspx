<%@ Page Language="C#" MasterPageFile="~/web.master" Inherits="User_Reg" %>
<%@ Register TagPrefix="uc" TagName="Login_123" Src="~/Login_123.ascx" %>
<%@ Register TagPrefix="uc" TagName="Reg" Src="~/Reg.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:Login_123 ID="Login_123_1" runat="server" />
<uc:Reg ID="Reg1" runat="server" />
</asp:Content>

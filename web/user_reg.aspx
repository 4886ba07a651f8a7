<%@ Page Language="C#" MasterPageFile="~/web.master" Inherits="User_Reg" %>
<%@ Register TagPrefix="uc" TagName="LoginBox" Src="~/LoginBox.ascx" %>
<%@ Register TagPrefix="uc" TagName="Reg" Src="~/Reg.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:LoginBox ID="LoginBox1" runat="server" />
<uc:Reg ID="Reg1" runat="server" />
</asp:Content>

<%@ Page Language="C#" MasterPageFile="~/web.master" Inherits="LiuYan" %>
<%@ Register TagPrefix="uc" TagName="Liuyan" Src="~/Liuyan.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:Liuyan ID="Liuyan1" runat="server" />
</asp:Content>

<%@ Page Language="C#" MasterPageFile="~/web.master" Inherits="Edit_Info" %>
<%@ Register TagPrefix="uc" TagName="LoginBox" Src="~/LoginBox.ascx" %>
<%@ Register TagPrefix="uc" TagName="Edit_info" Src="~/Edit_info.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:LoginBox ID="LoginBox1" runat="server" />
<uc:Edit_info ID="Edit_info1" runat="server" />
</asp:Content>

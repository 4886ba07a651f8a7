<%@ Page Language="C#" MasterPageFile="~/web.master" Inherits="Access" %>
<%@ Register TagPrefix="uc" TagName="AboutUs" Src="~/AboutUs.ascx" %>
<%@ Register TagPrefix="uc" TagName="connect" Src="~/connect.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:AboutUs ID="AboutUs1" runat="server" />
<uc:connect ID="Connect1" runat="server" />
<asp:DataList ID="DataList1" runat="server" RepeatDirection="Horizontal" RepeatColumns="4">
<ItemTemplate><a href='Show_Access.aspx?name=<%# Server.UrlEncode(Eval("success_c").ToString()) %>&image=<%# Server.UrlEncode(Eval("image").ToString()) %>'><img src='<%# Eval("image") %>' alt='<%# Eval("success_c") %>' /><br /><%# Eval("success_c") %></a></ItemTemplate>
</asp:DataList>
<p>第 <asp:Label ID="lb_page" runat="server" Text="1" /> / <asp:Label ID="lb_pagecount" runat="server" /> 页
<asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="~/images/blank.gif" AlternateText="上一页" OnClick="ImageButton1_Click" />
<asp:ImageButton ID="ImageButton2" runat="server" ImageUrl="~/images/blank.gif" AlternateText="下一页" OnClick="ImageButton2_Click" /></p>
</asp:Content>

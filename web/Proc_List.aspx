<%@ Page Language="C#" MasterPageFile="~/web.master" Inherits="Proc_List" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<a href="show_Proc.aspx">产品展示</a> &gt;&gt; <asp:HyperLink ID="HyperLink1" runat="server" />
<asp:Label ID="lb_id" runat="server" Visible="false" /><asp:Label ID="lb_class1" runat="server" Visible="false" />
<h2><asp:Label ID="lb_mc" runat="server" /></h2>
<table>
<tr><td>编号</td><td><asp:Label ID="Lb_bh" runat="server" /></td></tr>
<tr><td>规格</td><td><asp:Label ID="lb_gg" runat="server" /></td></tr>
<tr><td>单位</td><td><asp:Label ID="lb_dw" runat="server" /></td></tr>
<tr><td>备注</td><td><asp:Label ID="lb_bz" runat="server" /></td></tr>
<tr><td>时间</td><td><asp:Label ID="lb_addtime" runat="server" /></td></tr>
</table>
<asp:Label ID="lb_content" runat="server" />
<p><asp:HyperLink ID="HyperLink2" runat="server" Text="询价" /></p>
</asp:Content>

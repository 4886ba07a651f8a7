<%@ Page Language="C#" MasterPageFile="~/web.master" Inherits="Show_vote" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lb_id" runat="server" Visible="false" />
<asp:DataList ID="DataList2" runat="server">
<ItemTemplate><a href='Show_vote.aspx?id=<%# Eval("id") %>'><%# Eval("vote_c") %></a></ItemTemplate>
</asp:DataList>
<h2><asp:Label ID="lb_title" runat="server" /></h2>
<asp:DataList ID="DataList1" runat="server">
<ItemTemplate><%# Eval("voteName_c") %> <asp:Image runat="server" ImageUrl="~/images/blank.gif" Height="10" BorderWidth="1" Width='<%# StrLenth(Eval("sum")) %>' /> <%# Eval("sum") %></ItemTemplate>
</asp:DataList>
<p>总票数 <asp:Label ID="lb_count" runat="server" /> <a href='Vote_1.aspx?id=<%= lb_id.Text %>'>投票</a></p>
</asp:Content>

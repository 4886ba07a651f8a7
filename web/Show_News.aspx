<%@ Page Language="C#" MasterPageFile="~/web.master" Inherits="Show_News" %>
<%@ Register TagPrefix="uc" TagName="LoginBox" Src="~/LoginBox.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:LoginBox ID="LoginBox1" runat="server" />
<asp:DataList ID="DataList2" runat="server">
<ItemTemplate><a href='Show_News.aspx?<%# Eval("parentID").ToString() == "0" ? "class1=" + Eval("id") : "class1=" + Eval("parentID") + "&class2=" + Eval("id") %>&name=<%# Eval("className") %>'><%# Eval("className") %></a></ItemTemplate>
</asp:DataList>
<a href="Show_News.aspx">新闻中心</a> <asp:HyperLink ID="HyperLink1" runat="server" /> <asp:HyperLink ID="HyperLink2" runat="server" />
<asp:Label ID="lb_class1" runat="server" Visible="false" /><asp:Label ID="lb_class2" runat="server" Visible="false" />
<asp:Label ID="lbname" runat="server" Visible="false" /><asp:Label ID="lb_where" runat="server" Visible="false" />
<p><asp:DropDownList ID="dr1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="dr1_SelectedIndexChanged" />
<asp:DropDownList ID="dr2" runat="server" />
标题 <asp:TextBox ID="TextBox3" runat="server" /> <asp:Button ID="Button1" runat="server" Text="搜索" OnClick="Button1_Click" /></p>
<asp:DataList ID="DataList1" runat="server">
<ItemTemplate><a href='News_list.aspx?id=<%# Eval("id") %>'><%# Eval("title") %></a> <%# Eval("addname") %> <%# Eval("addtime", "{0:yyyy-MM-dd}") %> 点击 <%# Eval("hit") %></ItemTemplate>
</asp:DataList>
<p>第 <asp:Label ID="lb_page" runat="server" Text="1" /> / <asp:Label ID="lb_pagecount" runat="server" /> 页
<asp:ImageButton ID="ImageButton3" runat="server" ImageUrl="~/images/blank.gif" AlternateText="上一页" OnClick="ImageButton1_Click" />
<asp:ImageButton ID="ImageButton4" runat="server" ImageUrl="~/images/blank.gif" AlternateText="下一页" OnClick="ImageButton2_Click" /></p>
</asp:Content>

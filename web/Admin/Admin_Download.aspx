<%@ Page Language="C#" Inherits="Admin_Download" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>下载管理</title></head>
<body>
<form id="form1" runat="server">
<p><a href="Default.aspx">后台管理</a> | <a href="Add_Download.aspx">添加下载</a></p>
<p>名称 <asp:TextBox ID="t_title" runat="server" />
<asp:DropDownList ID="dr1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="dr1_SelectedIndexChanged" /> <asp:DropDownList ID="dr2" runat="server" />
<asp:Button ID="Button1" runat="server" Text="搜索" OnClick="Button1_Click" /></p>
<asp:Label ID="lb_sql" runat="server" Visible="false" />
<asp:DataList ID="DataList1" runat="server" DataKeyField="id" OnItemCommand="DataList1_ItemCommand" OnItemCreated="DataList1_ItemCreated">
<ItemTemplate><a href='<%# DownLoad(Eval("url")) %>'><%# Eval("name_c") %></a> <%# Eval("addtime") %>
<a href='Admin_edit.aspx?id=<%# Eval("id") %>'>编辑</a>
<asp:LinkButton ID="LinkButton1" runat="server" CommandName="Delete" Text="删除" /></ItemTemplate>
</asp:DataList>
<p><asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="~/images/blank.gif" AlternateText="上一页" OnClick="ImageButton1_Click" />
第<asp:Label ID="lb_page" runat="server" Text="1" />页 共<asp:Label ID="lb_pagecount" runat="server" />页
<asp:ImageButton ID="ImageButton2" runat="server" ImageUrl="~/images/blank.gif" AlternateText="下一页" OnClick="ImageButton2_Click" /></p>
</form>
</body>
</html>

<%@ Page Language="C#" Inherits="Admin_User" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>会员管理</title></head>
<body>
<form id="form1" runat="server">
<p><a href="Default.aspx">后台管理</a></p>
<asp:DataList ID="DataList1" runat="server" DataKeyField="id" OnItemCommand="DataList1_ItemCommand" OnItemDataBound="DataList1_ItemDataBound">
<HeaderTemplate>用户名 | 联系人 | 电话 | 电子邮件 | 注册时间 | 操作</HeaderTemplate>
<ItemTemplate>
<a href='Show_User.aspx?id=<%# Eval("id") %>'><%# Eval("username") %></a> | <%# Eval("companyCon") %> | <%# Eval("tel") %> | <%# Eval("email") %> | <%# Eval("addtime") %> |
<asp:LinkButton ID="LinkButton1" runat="server" CommandName="Delete" Text="删除" />
</ItemTemplate>
</asp:DataList>
<p>第 <asp:Label ID="lb_page" runat="server" Text="1" /> 页 / 共 <asp:Label ID="lb_pagecount" runat="server" /> 页
<asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="~/images/blank.gif" AlternateText="上一页" OnClick="ImageButton1_Click" />
<asp:ImageButton ID="ImageButton2" runat="server" ImageUrl="~/images/blank.gif" AlternateText="下一页" OnClick="ImageButton2_Click" /></p>
</form>
</body>
</html>

<%@ Page Language="C#" Inherits="administrator" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>管理员</title></head>
<body>
<form id="form1" runat="server">
<p><a href="Default.aspx">后台管理</a></p>
<p>用户名 <asp:TextBox ID="t_user" runat="server" /> 密码 <asp:TextBox ID="t_pwd1" runat="server" TextMode="Password" />
<asp:Button ID="Button1" runat="server" Text="添加管理员" OnClick="Button1_Click" /></p>
<asp:DataList ID="DataList1" runat="server" DataKeyField="id" OnItemCommand="DataList1_ItemCommand1" OnItemDataBound="DataList1_ItemDataBound">
<ItemTemplate>
<%# Eval("username") %> <asp:LinkButton ID="LinkButton1" runat="server" CommandName="Delete" Text="删除" />
</ItemTemplate>
</asp:DataList>
<p>第 <asp:Label ID="lb_page" runat="server" Text="1" /> 页 / 共 <asp:Label ID="lb_pagecount" runat="server" /> 页
<asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="~/images/blank.gif" AlternateText="上一页" OnClick="ImageButton1_Click" />
<asp:ImageButton ID="ImageButton2" runat="server" ImageUrl="~/images/blank.gif" AlternateText="下一页" OnClick="ImageButton2_Click" /></p>
</form>
</body>
</html>

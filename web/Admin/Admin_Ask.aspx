<%@ Page Language="C#" Inherits="Admin_Ask" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>询价订购管理</title></head>
<body>
<form id="form1" runat="server">
<p><a href="Default.aspx">后台管理</a></p>
<p>产品名称 <asp:TextBox ID="TextBox1" runat="server" />
<asp:DropDownList ID="DropDownList1" runat="server">
<asp:ListItem Value="2" Text="全部" />
<asp:ListItem Value="0" Text="询价" />
<asp:ListItem Value="1" Text="订购" />
</asp:DropDownList>
<asp:Button ID="Button1" runat="server" Text="查询" OnClick="Button1_Click" /></p>
<asp:Label ID="lb_sql" runat="server" Visible="false" />
<asp:DataList ID="DataList1" runat="server" DataKeyField="id" OnItemCommand="DataList1_ItemCommand" OnItemCreated="DataList1_ItemCreated">
<HeaderTemplate>选择 | 编号 | 产品名称 | 类型 | 时间 | 状态 | 操作</HeaderTemplate>
<ItemTemplate>
<asp:CheckBox ID="a" runat="server" /><asp:Label ID="lb_id" runat="server" Text='<%# Eval("id") %>' Visible="false" />
<%# Eval("p_bh") %> | <a href='Show_Ask.aspx?id=<%# Eval("id") %>'><%# Eval("p_name") %></a> | <%# Return_type(Eval("type")) %> | <%# Eval("addtime") %> | <%# Return_check(Eval("check")) %> |
<asp:LinkButton ID="LinkButton1" runat="server" CommandName="Delete" Text="删除" />
</ItemTemplate>
</asp:DataList>
<p><asp:Button ID="Button2" runat="server" Text="标记为已处理" OnClick="Button2_Click" /></p>
<p>第 <asp:Label ID="lb_page" runat="server" Text="1" /> 页 / 共 <asp:Label ID="lb_pagecount" runat="server" /> 页
<asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="~/images/blank.gif" AlternateText="上一页" OnClick="ImageButton1_Click" />
<asp:ImageButton ID="ImageButton2" runat="server" ImageUrl="~/images/blank.gif" AlternateText="下一页" OnClick="ImageButton2_Click" /></p>
</form>
</body>
</html>

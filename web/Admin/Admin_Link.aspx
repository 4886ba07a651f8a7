<%@ Page Language="C#" Inherits="Admin_Link" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>链接管理</title></head>
<body>
<form id="form1" runat="server">
<asp:DataList ID="DataList1" runat="server" DataKeyField="id" OnItemCommand="DataList1_ItemCommand">
<HeaderTemplate>选择 | 网站名称 | 网址 | 图片 | 类型 | 审核 | 首页 | 时间</HeaderTemplate>
<ItemTemplate><asp:CheckBox ID="a" runat="server" /><asp:Label ID="lb_id" runat="server" Text='<%# Eval("id") %>' Visible="false" />
<%# Eval("webName") %> | <a href='<%# Eval("link") %>'><%# Eval("link") %></a> | <%# Eval("ImageUrl") %> | <%# return_Type(Eval("type")) %> | <%# return_Yes_No(Eval("check")) %> | <%# return_Yes_No(Eval("index")) %> | <%# Eval("addtime") %>
<asp:LinkButton ID="lb_delete" runat="server" CommandName="Delete">删除</asp:LinkButton></ItemTemplate>
</asp:DataList>
<p><asp:Button ID="Button1" runat="server" Text="审核" OnClick="Button1_Click" />
<asp:Button ID="Button2" runat="server" Text="删除" OnClick="Button2_Click" />
<asp:Button ID="Button3" runat="server" Text="首页显示" OnClick="Button3_Click" />
<asp:Button ID="Button4" runat="server" Text="取消首页显示" OnClick="Button4_Click" /></p>
<p><asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="~/images/blank.gif" AlternateText="上一页" OnClick="ImageButton1_Click" />
第<asp:Label ID="lb_page" runat="server" Text="1" />页 共<asp:Label ID="lb_pagecount" runat="server" />页<asp:Label ID="lb_pagesize" runat="server" Visible="false" />
<asp:ImageButton ID="ImageButton2" runat="server" ImageUrl="~/images/blank.gif" AlternateText="下一页" OnClick="ImageButton2_Click" /></p>
<p><asp:HyperLink ID="HyperLink2" runat="server" NavigateUrl="Add_LInk.aspx">添加链接</asp:HyperLink> | <a href="Default.aspx">后台管理</a></p>
</form>
</body>
</html>

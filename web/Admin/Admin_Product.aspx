<%@ Page Language="C#" Inherits="Admin_Product" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>产品管理</title></head>
<body>
<form id="form1" runat="server">
<p><a href="Default.aspx">后台管理</a> | <a href="Add_Product.aspx">添加产品</a></p>
<p>名称 <asp:TextBox ID="TextBox1" runat="server" />
<asp:DropDownList ID="dr1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="dr1_SelectedIndexChanged" /> <asp:DropDownList ID="dr2" runat="server" />
<asp:Button ID="Button1" runat="server" Text="搜索" OnClick="Button1_Click" /></p>
<asp:Label ID="lb_sql" runat="server" Visible="false" />
<p><asp:CheckBox ID="CheckBox1" runat="server" Text="反选" AutoPostBack="true" OnCheckedChanged="a_CheckedChanged" /></p>
<asp:DataList ID="DataList1" runat="server" OnItemCommand="DataList1_ItemCommand">
<ItemTemplate><asp:CheckBox ID="a" runat="server" /><asp:Label ID="lb_id" runat="server" Text='<%# Eval("id") %>' Visible="false" />
<img src='../<%# Eval("image") %>' alt="产品图片" /> <%# Eval("bh") %> <%# Eval("mc_c") %> <%# Eval("gg_c") %> <%# Eval("bz_c") %>
审核:<%# Yes_No(Eval("p_check")) %> 首页:<%# Yes_No(Eval("p_index")) %> 新品:<%# Yes_No(Eval("p_new")) %></ItemTemplate>
</asp:DataList>
<p><asp:Button ID="Button2" runat="server" Text="删除所选" OnClick="Button2_Click" /> <asp:Button ID="Button3" runat="server" Text="编辑所选" OnClick="Button3_Click" /></p>
<p><asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="~/images/blank.gif" AlternateText="上一页" OnClick="ImageButton1_Click" />
第<asp:Label ID="lb_page" runat="server" Text="1" />页 共<asp:Label ID="lb_pagecount" runat="server" />页
<asp:ImageButton ID="ImageButton2" runat="server" ImageUrl="~/images/blank.gif" AlternateText="下一页" OnClick="ImageButton2_Click" /></p>
</form>
</body>
</html>

<%@ Page Language="C#" Inherits="Admin_job" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>招聘管理</title></head>
<body>
<form id="form1" runat="server">
<p><a href="Default.aspx">后台管理</a> | <a href="Add_talent.aspx">发布招聘</a></p>
<p>职位名称 <asp:TextBox ID="t_title" runat="server" /> <asp:Button ID="Button1" runat="server" Text="查询" OnClick="Button1_Click" /></p>
<asp:Label ID="lb_sql" runat="server" Visible="false" />
<asp:DataList ID="DataList1" runat="server" DataKeyField="id" OnItemCommand="DataList1_ItemCommand" OnItemDataBound="DataList1_ItemDataBound">
<HeaderTemplate>职位名称 | 人数 | 性别 | 工作地点 | 截止日期 | 发布时间 | 操作</HeaderTemplate>
<ItemTemplate>
<a href='Edit_job.aspx?id=<%# Eval("id") %>'><%# Eval("jobname") %></a> | <%# Eval("renshu") %> | <%# Eval("sex") %> | <%# Eval("address") %> | <%# Eval("end_time") %> | <%# Eval("addtime") %> |
<asp:LinkButton ID="LinkButton1" runat="server" CommandName="Delete" Text="删除" />
</ItemTemplate>
</asp:DataList>
<p>第 <asp:Label ID="lb_page" runat="server" Text="1" /> 页 / 共 <asp:Label ID="lb_pagecount" runat="server" /> 页
<asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="~/images/blank.gif" AlternateText="上一页" OnClick="ImageButton1_Click" />
<asp:ImageButton ID="ImageButton2" runat="server" ImageUrl="~/images/blank.gif" AlternateText="下一页" OnClick="ImageButton2_Click" /></p>
</form>
</body>
</html>

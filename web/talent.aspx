<%@ Page Language="C#" MasterPageFile="~/web.master" Inherits="Talent" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lb_email" runat="server" Visible="false" /><asp:Label ID="lb_where" runat="server" Visible="false" /><asp:Label ID="lb_sql" runat="server" Visible="false" />
<p><asp:Label ID="Label2" runat="server" /></p>
<p>职位 <asp:TextBox ID="TextBox1" runat="server" />
<asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="~/images/blank.gif" AlternateText="搜索" OnClick="ImageButton1_Click1" /></p>
<asp:DataList ID="DataList1" runat="server">
<ItemTemplate><table>
<tr><td>职位</td><td><%# Eval("jobname") %></td><td>地点</td><td><%# Eval("address") %></td><td>人数</td><td><%# Eval("renshu") %></td></tr>
<tr><td>类型</td><td><%# Eval("jobType") %></td><td>婚姻</td><td><%# Eval("hy") %></td><td>薪水</td><td><%# Eval("money") %></td></tr>
<tr><td>经验</td><td><%# Eval("gzjy") %></td><td>年龄</td><td><%# Eval("nlyq") %></td><td>学历</td><td><%# Eval("xl") %></td></tr>
<tr><td>专业</td><td><%# Eval("zy") %></td><td>性别</td><td><%# Eval("sex") %></td><td>截止</td><td><%# Eval("end_time") %></td></tr>
<tr><td>其他</td><td colspan="5"><%# formatString(Eval("qita").ToString()) %></td></tr>
</table></ItemTemplate>
</asp:DataList>
<p>第 <asp:Label ID="lb_page" runat="server" Text="1" /> / <asp:Label ID="lb_pagecount" runat="server" /> 页
<asp:ImageButton ID="ImageButton3" runat="server" ImageUrl="~/images/blank.gif" AlternateText="上一页" OnClick="ImageButton1_Click" />
<asp:ImageButton ID="ImageButton4" runat="server" ImageUrl="~/images/blank.gif" AlternateText="下一页" OnClick="ImageButton2_Click" /></p>
</asp:Content>

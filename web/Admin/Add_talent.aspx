<%@ Page Language="C#" Inherits="Add_talent" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>发布招聘</title></head>
<body>
<form id="form1" runat="server">
<p><a href="Default.aspx">后台管理</a> | <a href="Admin_job.aspx">招聘管理</a></p>
<table>
<tr><td>职位名称</td><td><asp:TextBox ID="t_jobname" runat="server" /></td></tr>
<tr><td>工作地点</td><td>省 <input type="text" name="province3" /> 市 <input type="text" name="city3" /> 区 <input type="text" name="area3" />
<asp:CustomValidator ID="CustomValidator1" runat="server" ErrorMessage="请填写工作地点" OnServerValidate="CustomValidator1_ServerValidate" /></td></tr>
<tr><td>招聘人数</td><td><asp:TextBox ID="t_nub" runat="server" /></td></tr>
<tr><td>工作类型</td><td><asp:DropDownList ID="dr_joblx" runat="server"><asp:ListItem>全职</asp:ListItem><asp:ListItem>兼职</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>婚姻状况</td><td><asp:DropDownList ID="dr_hunyin" runat="server"><asp:ListItem>不限</asp:ListItem><asp:ListItem>未婚</asp:ListItem><asp:ListItem>已婚</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>月薪</td><td><asp:DropDownList ID="dr_money" runat="server"><asp:ListItem>面议</asp:ListItem><asp:ListItem>2000以下</asp:ListItem><asp:ListItem>2000-5000</asp:ListItem><asp:ListItem>5000以上</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>工作经验</td><td><asp:DropDownList ID="dr_jy" runat="server"><asp:ListItem>不限</asp:ListItem><asp:ListItem>1年以上</asp:ListItem><asp:ListItem>3年以上</asp:ListItem><asp:ListItem>5年以上</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>年龄</td><td><asp:DropDownList ID="dr1" runat="server"><asp:ListItem>18</asp:ListItem><asp:ListItem>20</asp:ListItem><asp:ListItem>25</asp:ListItem><asp:ListItem>30</asp:ListItem></asp:DropDownList> 岁到
<asp:DropDownList ID="dr2" runat="server"><asp:ListItem>30</asp:ListItem><asp:ListItem>35</asp:ListItem><asp:ListItem>40</asp:ListItem><asp:ListItem>50</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>学历</td><td><asp:DropDownList ID="dr_xl" runat="server"><asp:ListItem>高中</asp:ListItem><asp:ListItem>大专</asp:ListItem><asp:ListItem>本科</asp:ListItem><asp:ListItem>硕士</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>专业</td><td><asp:DropDownList ID="dr_zy" runat="server"><asp:ListItem>不限</asp:ListItem><asp:ListItem>计算机</asp:ListItem><asp:ListItem>机械</asp:ListItem><asp:ListItem>管理</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>性别</td><td><asp:DropDownList ID="dr_sex" runat="server"><asp:ListItem>不限</asp:ListItem><asp:ListItem>男</asp:ListItem><asp:ListItem>女</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>截止日期</td><td><input type="text" id="starttime2" runat="server" /></td></tr>
<tr><td>其他要求</td><td><asp:TextBox ID="t_qita" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="发布" OnClick="Button1_Click" /></td></tr>
</table>
</form>
</body>
</html>

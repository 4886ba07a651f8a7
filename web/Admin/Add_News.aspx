<%@ Page Language="C#" Inherits="Add_News" %>
<%@ Register TagPrefix="FCKeditorV2" Namespace="FredCK.FCKeditorV2" Assembly="Site" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>添加新闻</title></head>
<body>
<form id="form1" runat="server">
<p><a href="Default.aspx">后台管理</a> | <a href="Admin_News.aspx">新闻管理</a></p>
<p>分类 <asp:DropDownList ID="dr1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="dr1_SelectedIndexChanged" /> <asp:DropDownList ID="dr2" runat="server" /></p>
<p>标题 <asp:TextBox ID="title_c" runat="server" /></p>
<p>发布人 <asp:TextBox ID="t_addname" runat="server" /></p>
<p>内容<br /><FCKeditorV2:FCKeditor ID="FCK1" runat="server" /></p>
<p><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /></p>
</form>
</body>
</html>

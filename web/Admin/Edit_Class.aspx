<%@ Page Language="C#" Inherits="Edit_Class" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>修改分类</title></head>
<body>
<form id="form1" runat="server">
<asp:Label ID="lb_id" runat="server" Visible="false" /><asp:Label ID="lb_table" runat="server" Visible="false" />
<p>分类名称 <asp:TextBox ID="TextBox1" runat="server" />
<asp:Button ID="Button1" runat="server" Text="修改" OnClick="Button1_Click" />
<asp:Button ID="Button2" runat="server" Text="删除" OnClick="Button2_Click" /></p>
</form>
</body>
</html>

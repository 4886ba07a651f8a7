<%@ Page Language="C#" Inherits="Admin_Flash" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>首页图片</title></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
<table id="t" runat="server">
<tr><td></td><td>标题</td><td>图片</td><td>链接</td></tr>
<tr><td>1</td><td><asp:TextBox ID="t_title1" runat="server" /></td><td><asp:TextBox ID="t_image1" runat="server" /></td><td><asp:TextBox ID="t_link1" runat="server" /></td></tr>
<tr><td>2</td><td><asp:TextBox ID="t_title2" runat="server" /></td><td><asp:TextBox ID="t_image2" runat="server" /></td><td><asp:TextBox ID="t_link2" runat="server" /></td></tr>
<tr><td>3</td><td><asp:TextBox ID="t_title3" runat="server" /></td><td><asp:TextBox ID="t_image3" runat="server" /></td><td><asp:TextBox ID="t_link3" runat="server" /></td></tr>
<tr><td>4</td><td><asp:TextBox ID="t_title4" runat="server" /></td><td><asp:TextBox ID="t_image4" runat="server" /></td><td><asp:TextBox ID="t_link4" runat="server" /></td></tr>
<tr><td>5</td><td><asp:TextBox ID="t_title5" runat="server" /></td><td><asp:TextBox ID="t_image5" runat="server" /></td><td><asp:TextBox ID="t_link5" runat="server" /></td></tr>
</table>
<p><asp:Button ID="Button1" runat="server" Text="修改FLASH" OnClick="Button1_Click" /></p>
<p>上传到 <asp:DropDownList ID="DropDownList1" runat="server"><asp:ListItem Value="1">图片1</asp:ListItem><asp:ListItem Value="2">图片2</asp:ListItem><asp:ListItem Value="3">图片3</asp:ListItem><asp:ListItem Value="4">图片4</asp:ListItem><asp:ListItem Value="5">图片5</asp:ListItem></asp:DropDownList>
<input type="file" id="File1" runat="server" />
<asp:Button ID="Button2" runat="server" Text="上传" OnClick="Button2_Click" />
<asp:Label ID="Label1" runat="server" /></p>
<p><asp:Image ID="Image1" runat="server" ImageUrl="~/images/blank.gif" AlternateText="图片" /></p>
<asp:Label ID="lb_title" runat="server" Visible="false" /><asp:Label ID="lb_image" runat="server" Visible="false" /><asp:Label ID="lb_link" runat="server" Visible="false" />
<p><a href="Default.aspx">后台管理</a></p>
</form>
</body>
</html>

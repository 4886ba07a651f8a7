<%@ Page Language="C#" Inherits="Admin_edit" %>
<%@ Register TagPrefix="FCKeditorV2" Namespace="FredCK.FCKeditorV2" Assembly="Site" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>修改下载</title></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
<p><a href="Default.aspx">后台管理</a> | <a href="Admin_Download.aspx">下载管理</a></p>
<asp:Label ID="lb_id" runat="server" Visible="false" /><asp:Label ID="lb_class1" runat="server" Visible="false" /><asp:Label ID="lb_class2" runat="server" Visible="false" />
<p>分类 <asp:DropDownList ID="dr1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="dr1_SelectedIndexChanged" /> <asp:DropDownList ID="dr2" runat="server" /></p>
<p>名称 <asp:TextBox ID="Tnamec" runat="server" /></p>
<p>大小 <asp:TextBox ID="TextBox2" runat="server" /></p>
<p>平台 <asp:TextBox ID="t_pt" runat="server" /></p>
<p>文件 <input type="file" id="File1" runat="server" /> <asp:Button ID="Button1" runat="server" Text="上传" OnClick="Button1_Click" /> <asp:Label ID="Label1" runat="server" /></p>
<p>地址 <asp:TextBox ID="TextBox4" runat="server" /></p>
<p>说明<br /><FCKeditorV2:FCKeditor ID="FCK1" runat="server" /></p>
<p><asp:Button ID="Button2" runat="server" Text="保存" OnClick="Button2_Click" /></p>
</form>
</body>
</html>

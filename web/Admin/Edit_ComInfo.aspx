<%@ Page Language="C#" Inherits="Edit_ComInfo" %>
<%@ Register TagPrefix="FCKeditorV2" Namespace="FredCK.FCKeditorV2" Assembly="Site" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>公司信息</title></head>
<body>
<form id="form1" runat="server">
<p><asp:DropDownList ID="dr_type" runat="server" AutoPostBack="true" OnSelectedIndexChanged="dr_type_SelectedIndexChanged" /></p>
<FCKeditorV2:FCKeditor ID="FCK1" runat="server" />
<p><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /></p>
<p><a href="Default.aspx">后台管理</a></p>
</form>
</body>
</html>

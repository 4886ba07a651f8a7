<%@ Page Language="C#" Inherits="Add_Product" %>
<%@ Register TagPrefix="FCKeditorV2" Namespace="FredCK.FCKeditorV2" Assembly="Site" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>添加产品</title></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
<p><a href="Default.aspx">后台管理</a> | <a href="Admin_Product.aspx">产品管理</a></p>
<asp:Label ID="lb_url" runat="server" Visible="false" />
<p>分类 <asp:DropDownList ID="dr1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="dr1_SelectedIndexChanged" /> <asp:DropDownList ID="dr2" runat="server" /></p>
<p>编号 <asp:TextBox ID="t_bh" runat="server" /></p>
<p>名称 <asp:TextBox ID="t_mc_c" runat="server" /></p>
<p>规格 <asp:TextBox ID="t_gg_c" runat="server" /></p>
<p>单位 <asp:TextBox ID="t_dw_c" runat="server" /></p>
<p>备注 <asp:TextBox ID="t_bz_c" runat="server" /></p>
<p>图片 <input type="file" id="File1" runat="server" /> <asp:Button ID="Button2" runat="server" Text="上传" OnClick="Button2_Click" /> <asp:Label ID="Label1" runat="server" Text="等待上传" /></p>
<p><asp:CheckBox ID="CheckBox1" runat="server" Text="审核" /> <asp:CheckBox ID="CheckBox2" runat="server" Text="首页显示" /> <asp:CheckBox ID="CheckBox3" runat="server" Text="新品" /></p>
<p>介绍<br /><FCKeditorV2:FCKeditor ID="FCK1" runat="server" /></p>
<p><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /></p>
</form>
</body>
</html>

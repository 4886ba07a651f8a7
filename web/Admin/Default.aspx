<%@ Page Language="C#" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>后台管理</title></head>
<body>
<h1>后台管理</h1>
<p>新闻：<a href="Add_News.aspx">添加新闻</a> | <a href="Admin_News.aspx">新闻管理</a> | <a href="News_Type.aspx">新闻分类</a></p>
<p>产品：<a href="Add_Product.aspx">添加产品</a> | <a href="Admin_Product.aspx">产品管理</a> | <a href="P_Type.aspx">产品分类</a></p>
<p>下载：<a href="Add_Download.aspx">添加下载</a> | <a href="Admin_Download.aspx">下载管理</a> | <a href="DownLoad_Type.aspx">下载分类</a></p>
<p>企业：<a href="Edit_ComInfo.aspx">公司信息</a> | <a href="Admin_Flash.aspx">首页图片</a> | <a href="Com_success.aspx">企业荣誉</a></p>
<p>链接与菜单：<a href="Add_LInk.aspx">添加链接</a> | <a href="Admin_Link.aspx">链接管理</a> | <a href="Admin_Menu.aspx">菜单管理</a></p>
<p>客户：<a href="Admin_Ask.aspx">询价订购</a> | <a href="Admin_LiuYan.aspx">留言管理</a> | <a href="Admin_User.aspx">会员管理</a></p>
<p>招聘：<a href="Add_talent.aspx">发布招聘</a> | <a href="Admin_job.aspx">招聘管理</a></p>
<p>投票：<a href="vote.aspx">投票管理</a></p>
<p>系统：<a href="Config.aspx">网站设置</a> | <a href="Admin_Config2.aspx">联系与上传设置</a> | <a href="administrator.aspx">管理员</a> | <a href="program.aspx">软件注册</a></p>
<p><a href="../default.aspx">网站首页</a></p>
</body>
</html>

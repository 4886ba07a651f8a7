/*
 * Edits site-wide settings and regenerates the site master page. The first load fills ten text
 * boxes through DB.App_Value. Saving writes each box back with DB.SetValue, then calls
 * Html_create. Html_create reads temp_ch.master as GB2312, replaces each $name$ token with the
 * submitted text, and overwrites web.master.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using System.IO;
using System.Text;

public partial class Admin_Config : System.Web.UI.Page
{
    protected TextBox t_webname;
    protected TextBox t_webtile;
    protected TextBox t_webUrl;
    protected TextBox t_postmail;
    protected TextBox t_sum;
    protected TextBox t_keywords;
    protected TextBox t_description;
    protected TextBox t_foot;
    protected TextBox t_name;
    protected TextBox t_mail;
    protected void Page_Load(object sender, EventArgs e)
    {
        // Loading only on the first request keeps the user's edits, so btn_Click reads the typed
        // values rather than the stored ones.
        if (!this.Page.IsPostBack)
        {

            t_webname.Text = DB.App_Value("webname");
            t_webtile.Text = DB.App_Value("webtitle");
            t_webUrl.Text = DB.App_Value("weburl");
            t_postmail.Text = DB.App_Value("postmail");
            t_sum.Text = DB.App_Value("sum");
            t_keywords.Text = DB.App_Value("keywords");
            t_description.Text = DB.App_Value("description");
            t_foot.Text = DB.App_Value("foot");
            t_name.Text = DB.App_Value("name");
            t_mail.Text = DB.App_Value("email");
        }
    }
    protected void btn_Click(object sender, EventArgs e)
    {
        DB.SetValue("sum", t_sum.Text);
        DB.SetValue("webname", t_webname.Text);
        DB.SetValue("webtitle", t_webtile.Text);
        DB.SetValue("weburl", t_webUrl.Text);
        DB.SetValue("postmail", t_postmail.Text);
        DB.SetValue("keywords", t_keywords.Text);
        DB.SetValue("description", t_description.Text);
        DB.SetValue("foot", t_foot.Text);
        DB.SetValue("name", t_name.Text);
        DB.SetValue("email", t_mail.Text);

        // Both paths resolve from the site root; the template is only read, and web.master is
        // rewritten on every save.
        string oriDir = System.Web.HttpContext.Current.Server.MapPath("~/temp_ch.master");
        string newDir = System.Web.HttpContext.Current.Server.MapPath("~/web.master");

        // The replacement uses the text boxes directly, so web.master reflects exactly what was
        // submitted, in the same request as the stored values.
        Html_create(oriDir, newDir);
        Jscript.Alert("修改成功!");
    }

    /// <summary>
    /// 生成静态页
    /// </summary>
    /// <param name="tempPath">模板文件</param>
    /// <param name="NewPath">生成的文件</param>
    public void Html_create(string tempPath, string NewPath)
    {
        // The same GB2312 encoding is used for reading and writing, so the template's Chinese text
        // comes through unchanged.
        Encoding encoding = Encoding.GetEncoding("gb2312");
        StreamReader sr = null;
        string strContent = "";
        try
        {
            //读取模板文件
            sr = new StreamReader(tempPath, encoding);
            strContent = sr.ReadToEnd();
            sr.Close();
        }

        catch (Exception e)
        {
            HttpContext.Current.Response.Write(e.Message);
            // Response.End stops the request here, so a failed template read never writes an empty
            // web.master.
            HttpContext.Current.Response.End();
            //流关闭
            sr.Close();
        }

        StreamWriter sw = null;
        //替换模板标记参数
        strContent = strContent.Replace("$title$", t_webtile.Text);
        strContent = strContent.Replace("$keywords$", t_keywords.Text);
        strContent = strContent.Replace("$description$", t_description.Text);
        strContent = strContent.Replace("$weburl$", t_webUrl.Text);
        strContent = strContent.Replace("$webname$", t_webname.Text);
        // $foot$ becomes the footer text followed by a mailto link whose address is the email box
        // and whose label is the name box.
        strContent = strContent.Replace("$foot$", t_foot.Text+" 管理员: <a href=mailto:"+t_mail.Text+">"+t_name.Text+"</a>");
        strContent = strContent.Replace("$post$", t_postmail.Text);
        strContent = strContent.Replace("$sum$", t_sum.Text);
        try
        {
            //写入生成文件
            sw = new StreamWriter(NewPath, false, encoding);
            sw.Write(strContent);
            sw.Flush();
            //流关闭
            sw.Close();
        }

        catch (Exception e)
        {
            HttpContext.Current.Response.Write(e.Message);
            HttpContext.Current.Response.End();
        }
    }
}

/*
 * Adds a friendly-link record from the admin form. Button1_Click inserts the URL, site name and
 * image URL as positional OleDb parameters and writes the checkbox state into [type] as 0 or 1.
 * CustomValidator1_ServerValidate runs during postback validation, before the click handler, and
 * requires an image URL only when the checkbox is ticked; a failure makes Page.IsValid false,
 * which skips the insert.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Data.OleDb;


public partial class Add_LInk : System.Web.UI.Page
{
    protected CheckBox CheckBox1;
    protected TextBox t_weburl;
    protected TextBox t_webname;
    protected TextBox t_image;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        if (Page.IsValid)
        {
            string ischeck = "0";
            if (CheckBox1.Checked)
            {
                ischeck = "1";
            }
            OleDbConnection conn = DB.CreatCon();
            conn.Open();
            // OleDb binds "?" placeholders by position, not by name, so the three AddWithValue
            // calls must stay in link, webName, ImageUrl order. [type] is written inline as the
            // literal 0 or 1.
            string sql = "insert into [link](link,webName,ImageUrl,[type]) Values(?,?,?,"+ischeck+")";
            OleDbCommand cmd = new OleDbCommand(sql, conn);
            cmd.Parameters.AddWithValue("@link", t_weburl.Text);
            cmd.Parameters.AddWithValue("@webName", t_webname.Text);
            cmd.Parameters.AddWithValue("@ImageUrl", t_image.Text);
            cmd.ExecuteNonQuery();
            conn.Close();
            Jscript.Alert("友情链接添加成功!");
        }
    }
    //服务器端验证
    protected void CustomValidator1_ServerValidate(object source, ServerValidateEventArgs args)
    {
        if (CheckBox1.Checked)
        {
            string image = t_image.Text;
            if (image == "")
            {
                args.IsValid = false;
            }
            else
            {
                args.IsValid = true;
            }
        }
        else
        {
            args.IsValid = true;
        }
    }
}

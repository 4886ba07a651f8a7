/*
 * Signs in either an administrator or a regular user. First load writes an empty CheckCode cookie
 * so a later submit can tell whether the browser returns cookies. On submit, the handler checks
 * that cookie and compares the one-time code in Session with the typed code. It then counts
 * matching name and password rows in the admin or userlist table, and on success records the role
 * through DB.User_Roles and redirects.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.OleDb;

public class Login : System.Web.UI.Page
{
    protected RadioButton RadioButton1;
    protected RadioButton RadioButton2;
    protected TextBox t_user;
    protected RequiredFieldValidator RequiredFieldValidator1;
    protected TextBox t_pwd;
    protected RequiredFieldValidator RequiredFieldValidator2;
    protected TextBox t_code;
    protected Image Image1;
    protected Label Label1;
    protected Button Button1;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            Response.Cookies.Add(new HttpCookie("CheckCode", ""));
        }
    }

    protected void Button1_Click1(object sender, EventArgs e)
    {
        // If the cookie is absent, the browser didn't send back the cookie set on first load.
        if (Request.Cookies["CheckCode"] == null)
        {
            Label1.Text = "您的浏览器设置已被禁用 Cookies，您必须设置浏览器允许使用 Cookies 选项后才能使用本系统。";
            Label1.Visible = true;
            return;
        }
        // The code is read before it is removed, so any later submit finds null in Session.
        // string.Compare then returns nonzero for any typed code, including an empty one.
        string checkCode = (string)Session["CheckCode"];
        Session.Remove("CheckCode");//验证码只用一次
        // Case is ignored, so "aB3" matches "AB3".
        if (string.Compare(checkCode, t_code.Text.ToString().Trim(), true) != 0)
        {
            Label1.Text = "验证码错误，请输入正确的验证码。";
            Label1.Visible = true;
            return;
        }
        string tablename;
        string usertype;
        if (RadioButton1.Checked)
        {
            tablename = "admin";
            usertype = "admin";
        }
        else
        {
            usertype = "person";
            tablename = "userlist";
        }
        OleDbConnection conn = DB.CreatCon();
        conn.Open();
        // The table name comes from a fixed pair chosen by the radio button, and the credentials
        // go in as positional parameters.
        string sql = "select count(*) from " + tablename + " where username=? and pwd=?";
        OleDbCommand cmd = new OleDbCommand(sql, conn);
        cmd.Parameters.AddWithValue("@username", t_user.Text);
        cmd.Parameters.AddWithValue("@pwd", t_pwd.Text);
        int count = Convert.ToInt32(cmd.ExecuteScalar());
        conn.Close();
        if (count >= 1)
        {
            // The role is recorded before the redirect is issued.
            DB.User_Roles(t_user.Text, usertype);
            if (usertype == "admin")
            {
                Jscript.JavaScriptLocationHref("Admin/Default.aspx");
            }
            else
            {
                Jscript.JavaScriptLocationHref("Default.aspx");
            }
        }
        else
        {
            Label1.Text = "用户名或密码错误!";
        }
    }
}

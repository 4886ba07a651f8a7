/*
 * Lets a user change their password. On first load, the user-name box is filled from
 * DB.Login_user. On submit, the old password is checked against userlist before the new one is
 * written, and the page's validators must pass before any database work happens.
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

public class Edit_pwd : System.Web.UI.Page
{
    protected LoginBox LoginBox1;
    protected TextBox t_user;
    protected RequiredFieldValidator RequiredFieldValidator3;
    protected TextBox t_pwd1;
    protected RequiredFieldValidator RequiredFieldValidator2;
    protected TextBox tPwd2;
    protected RequiredFieldValidator RequiredFieldValidator1;
    protected TextBox t_pwd3;
    protected CompareValidator CompareValidator1;
    protected Button Button1;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            t_user.Text = DB.Login_user();
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        // If any validator on the page fails, the handler returns before a connection is opened.
        if (!Page.IsValid) { return; }
        OleDbConnection conn = DB.CreatCon();
        conn.Open();

        String strSaveFile;
        strSaveFile = "select count(*) from userlist where username=? and pwd=?";
        OleDbCommand cmdSavefile = new OleDbCommand(strSaveFile, conn);
        cmdSavefile.Parameters.AddWithValue("@username", t_user.Text);
        cmdSavefile.Parameters.AddWithValue("@pwd", t_pwd1.Text);
        // The credentials are passed as positional parameters in the same order as the ? marks:
        // username first, then pwd.
        int intNumber = Convert.ToInt32(cmdSavefile.ExecuteScalar());
        // A count of 1 or more means the name and old password matched. pwd is then set to
        // t_pwd3's value for every row with that username.
        if (intNumber >= 1)
        {
            String strSaveFilef;
            strSaveFilef = "update userlist set pwd=? where username=?";
            OleDbCommand cmd3 = new OleDbCommand(strSaveFilef, conn);
            cmd3.Parameters.AddWithValue("@pwd", t_pwd3.Text);
            cmd3.Parameters.AddWithValue("@username", t_user.Text);
            cmd3.ExecuteNonQuery();
            conn.Close();
            Jscript.Alert("密码修改成功!");
        }
        else
        {
            // The connection is closed on both branches before the alert is shown.
            conn.Close();
            Jscript.Alert("密码不正确!");
        }
    }
}

/*
 * Registers a new account in userlist. CustomValidator1_ServerValidate rejects a username that is
 * already present, and Button1_Click inserts the row only when all of the page's validators
 * passed, so validation has to run before the click handler checks Page.IsValid.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;

public partial class Reg : System.Web.UI.UserControl
{
    protected TextBox t_user;
    protected RadioButton RadioButton2;
    protected TextBox pwd1;
    protected TextBox t_email;
    protected TextBox t_cname;
    protected TextBox t_con;
    protected TextBox t_web;
    protected TextBox t_address;
    protected TextBox t_fax;
    protected TextBox t_tel;
    protected TextBox t_shouji;
    protected void Page_Load(object sender, EventArgs e)
    {
    }
    /// <summary>
    /// Counts rows with the typed name: an already registered "abc" gives 1 and IsValid false, an
    /// unused name gives 0 and true.
    /// </summary>
    protected void CustomValidator1_ServerValidate(object source, ServerValidateEventArgs args)
    {
        OleDbConnection con = DB.CreatCon();
        con.Open();
        string sql = "select count(*) from userlist where username=?";
        OleDbCommand cmd= new OleDbCommand(sql,con);
        cmd.Parameters.AddWithValue("@username", t_user.Text);
       int num= Convert.ToInt32(cmd.ExecuteScalar());
       con.Close();
       if (num >= 1) { args.IsValid = false; } else { args.IsValid = true; }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // False whenever the uniqueness check above or any other validator failed, and then
        // nothing is inserted.
        if (Page.IsValid)
        {
            // Male by default; only a checked RadioButton2 stores "女" (female).
            string sex = "男";
            if (RadioButton2.Checked) { sex = "女"; }
            // The column order here puts website before address, unlike the profile update, and
            // the parameters below follow this list position by position.
            string sql = "insert into userlist(username,pwd,sex,email,companyName,companyCon,website,address,fax,tel,shouji)";
            sql = sql + " values(?,?,?,?,?,";
            sql = sql + "?,?,?,?,?,?)";
            OleDbConnection con = DB.CreatCon();
            con.Open();
            OleDbCommand cmd= new OleDbCommand(sql,con);
            cmd.Parameters.AddWithValue("@username", t_user.Text);
            cmd.Parameters.AddWithValue("@pwd", pwd1.Text);
            cmd.Parameters.AddWithValue("@sex", sex);
            cmd.Parameters.AddWithValue("@email", t_email.Text);
            cmd.Parameters.AddWithValue("@companyName", t_cname.Text);
            cmd.Parameters.AddWithValue("@companyCon", t_con.Text);
            cmd.Parameters.AddWithValue("@website", t_web.Text);
            cmd.Parameters.AddWithValue("@address", t_address.Text);
            cmd.Parameters.AddWithValue("@fax", t_fax.Text);
            cmd.Parameters.AddWithValue("@tel", t_tel.Text);
            cmd.Parameters.AddWithValue("@shouji", t_shouji.Text);
            cmd.ExecuteNonQuery();
            con.Close();
            // Shows "Registered successfully!" and stays on the page.
            Jscript.Alert("注册成功!");
        }
    }
}

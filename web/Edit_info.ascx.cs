/*
 * Loads the logged-in "person" user's profile from userlist into the form on the first request and
 * writes edits back when Button1 is clicked. Sex is stored as the text "男" (male) or "女" (female)
 * and is shown through two radio buttons; lb_sex only carries the stored value from the read to
 * the radio choice.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;

public partial class Edit_info : System.Web.UI.UserControl
{
    protected Label lb_user;
    protected Label lb_sex;
    protected TextBox t_email;
    protected TextBox t_cname;
    protected TextBox t_con;
    protected TextBox t_address;
    protected TextBox t_fax;
    protected TextBox t_web;
    protected TextBox t_tel;
    protected TextBox t_shouji;
    protected RadioButton RadioButton1;
    protected RadioButton RadioButton2;
   
    protected void Page_Load(object sender, EventArgs e)
    {
        // Outside the "person" role the form is left empty with neither radio button checked.
        if (!Page.IsPostBack && HttpContext.Current.User.IsInRole("person"))
        {
            lb_user.Text = DB.Login_user();
            // The column order here fixes the GetValue indexes 0 to 8 below.
            string sql = "select sex,email,companyName,companyCon,address,fax,website,tel,shouji from userlist where username=?";
            OleDbConnection con = DB.CreatCon();
            con.Open();
            OleDbCommand cmd = new OleDbCommand(sql,con);
            cmd.Parameters.AddWithValue("@username", DB.Login_user() ?? "");
            OleDbDataReader dr = cmd.ExecuteReader();
            // Each row overwrites the fields, so if several rows share the name the last one wins;
            // with none the fields stay empty.
            while (dr.Read())
            {
                lb_sex.Text = dr.GetValue(0).ToString();
                t_email.Text=dr.GetValue(1).ToString();
                t_cname.Text=dr.GetValue(2).ToString();
                t_con.Text=dr.GetValue(3).ToString();
                t_address.Text=dr.GetValue(4).ToString();
                t_fax.Text=dr.GetValue(5).ToString();
                t_web.Text=dr.GetValue(6).ToString();
                t_tel.Text=dr.GetValue(7).ToString();
                t_shouji.Text=dr.GetValue(8).ToString();
            }
            dr.Close();
            con.Close();
            // Any value other than "男", including the empty one left by a missing row, selects
            // RadioButton2.
            if (lb_sex.Text == "男")
            {
                RadioButton1.Checked = true;
            }
            else
            {
                RadioButton2.Checked = true;
            }
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Female is the default; only a checked RadioButton1 gives male, mirroring the mapping
        // used on load.
        string sex = "女";
        if (RadioButton1.Checked) { sex="男"; }
        OleDbConnection con = DB.CreatCon();
        con.Open();
        // Ten placeholders bound by position: the nine fields in this order, then the username in
        // the WHERE clause.
        string sql = "update userlist set sex=?,email=?,companyName=?,companyCon=?,";
        sql = sql + "address=?,fax=?,website=?,tel=?,shouji=? where username=?";
        OleDbCommand cmd=new OleDbCommand(sql,con);
        cmd.Parameters.AddWithValue("@sex", sex);
        cmd.Parameters.AddWithValue("@email", t_email.Text);
        cmd.Parameters.AddWithValue("@companyName", t_cname.Text);
        cmd.Parameters.AddWithValue("@companyCon", t_con.Text);
        cmd.Parameters.AddWithValue("@address", t_address.Text);
        cmd.Parameters.AddWithValue("@fax", t_fax.Text);
        cmd.Parameters.AddWithValue("@website", t_web.Text);
        cmd.Parameters.AddWithValue("@tel", t_tel.Text);
        cmd.Parameters.AddWithValue("@shouji", t_shouji.Text);
        // The name is read again from DB.Login_user rather than from lb_user, so the update
        // targets the current login.
        cmd.Parameters.AddWithValue("@username", DB.Login_user() ?? "");
        cmd.ExecuteNonQuery();
        con.Close();
        // Stays on the page with the edited values still in the form.
        Jscript.Alert("修改成功!");
    }
}

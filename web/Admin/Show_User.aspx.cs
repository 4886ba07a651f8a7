/*
 * Loads one userlist row, chosen by the id query-string value, into editable text boxes. A missing
 * id gives an empty label, so nothing is loaded. A non-numeric id throws in Convert.ToInt32. The
 * boxes are filled by column position from select *, so their order must follow the table's
 * columns. Column 3 goes to a Label, not a TextBox.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.OleDb;

public partial class Show_User : System.Web.UI.Page
{
    protected Label lb_id;
    protected TextBox t_user;
    protected TextBox pwd1;
    protected Label Label1;
    protected TextBox t_email;
    protected TextBox t_cname;
    protected TextBox t_con;
    protected TextBox t_address;
    protected TextBox t_fax;
    protected TextBox t_web;
    protected TextBox t_tel;
    protected TextBox t_shouji;
protected void Page_Load(object sender, EventArgs e)
{
 lb_id.Text=Request.QueryString["id"];
    if (lb_id.Text != "")
    {
        OleDbConnection con = DB.CreatCon();
        con.Open();
        string sql = "select * from userlist where id=?";
        OleDbCommand com = new OleDbCommand(sql,con);
        com.Parameters.AddWithValue("@id", Convert.ToInt32(lb_id.Text));
        OleDbDataReader dr = com.ExecuteReader();
        while (dr.Read())


        {

           
                t_user.Text = dr.GetValue(1).ToString();
                // Column 2 is shown in the pwd1 box exactly as stored.
                pwd1.Text = dr.GetValue(2).ToString();
                Label1.Text = dr.GetValue(3).ToString();
                t_email.Text = dr.GetValue(4).ToString();
                t_cname.Text = dr.GetValue(5).ToString();
                t_con.Text = dr.GetValue(6).ToString();
                t_address.Text = dr.GetValue(7).ToString();
                t_fax.Text = dr.GetValue(8).ToString();
                t_web.Text = dr.GetValue(9).ToString();
                t_tel.Text = dr.GetValue(10).ToString();
                t_shouji.Text = dr.GetValue(11).ToString();
       

        }
        dr.Close();
        con.Close();
    }
}
}

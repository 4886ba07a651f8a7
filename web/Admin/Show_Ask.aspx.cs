/*
 * Shows one AskBuy record, chosen by the id query-string value, in read-only labels. Label.Text
 * returns an empty string for a missing parameter, so no query runs then. The id is passed as an
 * OleDb parameter and converted to an integer first, so a non-numeric id throws. The labels are
 * filled by column position from select *, so they depend on the table's column order.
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
using System.Data.SqlClient;
using System.Data.OleDb;

public partial class Show_Ask : System.Web.UI.Page
{
    protected Label lb_id;
    protected Label lpName;
    protected Label l_bh;
    protected Label ltype;
    protected Label l_liuyan;
    protected Label l_email;
    protected Label l_company;
    protected Label l_address;
    protected Label l_con;
    protected Label l_tel;
    protected Label l_shouji;
    protected Label l_fax;
    protected Label Label1;
    protected void Page_Load(object sender, EventArgs e)
    {
        lb_id.Text = Request.QueryString["id"];
        if (lb_id.Text != "")
        {
            OleDbConnection conn = DB.CreatCon();
            conn.Open();
            string sql = "select * from AskBuy where id=?";
            OleDbCommand cmd = new OleDbCommand(sql, conn);
            cmd.Parameters.AddWithValue("@id", Convert.ToInt32(lb_id.Text));
            OleDbDataReader dr = cmd.ExecuteReader();
            // The id should match at most one row, so the loop body runs at most once. If no row
            // matches, the labels keep their markup text.
            while (dr.Read())
            {
                lpName.Text = dr.GetValue(1).ToString();
                l_bh.Text = dr.GetValue(2).ToString();
                // Column 3 holds a number, and Return_type turns it into display text.
                ltype.Text =Return_type(dr.GetValue(3));
                l_liuyan.Text = dr.GetValue(4).ToString();
                l_email.Text = dr.GetValue(5).ToString();
                l_company.Text = dr.GetValue(6).ToString();
                l_address.Text = dr.GetValue(7).ToString();
                l_con.Text = dr.GetValue(8).ToString();
                l_tel.Text = dr.GetValue(9).ToString();
                l_shouji.Text = dr.GetValue(10).ToString();
                l_fax.Text = dr.GetValue(11).ToString();
                Label1.Text = dr.GetValue(12).ToString();
            }
            dr.Close();
            conn.Close();
        }
    }

    //返回类型
    public string Return_type(object obj)
    {
        // 0 gives the first text and any other value gives the second.
        int a = Convert.ToInt32(obj);
        if (a == 0)
        {
            return "询价";
        }
        else
        {
            return "订购";
        }
    }
}

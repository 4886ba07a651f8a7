/*
 * Edits one job_c record selected by the "id" query string. On first load the id is kept in lb_id,
 * and the row is read with a parameterized select. Its columns 1 to 13 are copied, by position,
 * into thirteen text boxes. Button1_Click writes the boxes back with a parameterized update keyed
 * by lb_id. On success it redirects to admin_job.aspx; on failure it shows the error message.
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
public partial class Edit_job : System.Web.UI.Page
{
    protected Label lb_id;
    protected TextBox tjobname;
    protected TextBox taddress;
    protected TextBox t_renshu;
    protected TextBox tjobtype;
    protected TextBox t_hy;
    protected TextBox t_money;
    protected TextBox t_jy;
    protected TextBox t_nl;
    protected TextBox t_xl;
    protected TextBox t_zy;
    protected TextBox t_xb;
    protected TextBox t_end_time;
    protected TextBox t_qita;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!this.Page.IsPostBack)
        {
            // The label keeps the id in view state, so Button1_Click later reads lb_id rather than
            // the query string.
            lb_id.Text = Request.QueryString["id"];
            // With no id in the query string the label text reads as empty, so nothing is loaded
            // and the boxes stay blank.
            if (lb_id.Text != "")
            {
                OleDbConnection conn = DB.CreatCon();
                conn.Open();
                string sql = "select * from job_c where id=?";
                OleDbCommand cmd = new OleDbCommand(sql, conn);
                // Convert.ToInt32 throws on a non-numeric id, before any row is read.
                cmd.Parameters.AddWithValue("?", Convert.ToInt32(lb_id.Text));
                OleDbDataReader dr = cmd.ExecuteReader();
                // Values are taken by column ordinal, so the table's column order decides which
                // box gets which value; column 0 is skipped.
                while (dr.Read())
                {
                    tjobname.Text = dr.GetValue(1).ToString();
                    taddress.Text = dr.GetValue(2).ToString();
                    t_renshu.Text = dr.GetValue(3).ToString();
                    tjobtype.Text = dr.GetValue(4).ToString();
                    t_hy.Text = dr.GetValue(5).ToString();
                    t_money.Text = dr.GetValue(6).ToString();
                    t_jy.Text = dr.GetValue(7).ToString();
                    t_nl.Text = dr.GetValue(8).ToString();
                    t_xl.Text = dr.GetValue(9).ToString();
                    t_zy.Text = dr.GetValue(10).ToString();
                    t_xb.Text = dr.GetValue(11).ToString();
                    t_end_time.Text = dr.GetValue(12).ToString();
                    t_qita.Text = dr.GetValue(13).ToString();
                }
                conn.Close();
            }
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        OleDbConnection conn = DB.CreatCon();
        try
        {
            conn.Open();
            // OleDb binds "?" by position, so the AddWithValue calls below must follow this exact
            // order: thirteen fields, then id last for the where clause.
            string sql = "update job_c set jobname =?,address=?"
                + ",renshu=?,jobType=?,"
                + "hy=?,[money]=?,gzjy=?,nlyq=?,xl=?,"
                + "zy=?,[sex]=?,end_time=?,qita=? where id=?";
            OleDbCommand cmd = new OleDbCommand(sql, conn);
            cmd.Parameters.AddWithValue("?", tjobname.Text);
            cmd.Parameters.AddWithValue("?", taddress.Text);
            cmd.Parameters.AddWithValue("?", t_renshu.Text);
            cmd.Parameters.AddWithValue("?", tjobtype.Text);
            cmd.Parameters.AddWithValue("?", t_hy.Text);
            cmd.Parameters.AddWithValue("?", t_money.Text);
            cmd.Parameters.AddWithValue("?", t_jy.Text);
            cmd.Parameters.AddWithValue("?", t_nl.Text);
            cmd.Parameters.AddWithValue("?", t_xl.Text);
            cmd.Parameters.AddWithValue("?", t_zy.Text);
            cmd.Parameters.AddWithValue("?", t_xb.Text);
            cmd.Parameters.AddWithValue("?", t_end_time.Text);
            cmd.Parameters.AddWithValue("?", t_qita.Text);
            // Converting lb_id again here throws for a non-numeric value; the catch then shows the
            // message, and the connection is closed in finally.
            cmd.Parameters.AddWithValue("?", Convert.ToInt32(lb_id.Text));
            cmd.ExecuteNonQuery();
            // The redirect runs only after ExecuteNonQuery returns, so a failed update shows the
            // failure alert instead.
            Jscript.AlertAndRedirect("修改成功", "admin_job.aspx");
        }
        catch (Exception ex)
        {
            Jscript.Alert("修改失败" + ex.Message);
        }
        finally { conn.Close(); }


    }
}

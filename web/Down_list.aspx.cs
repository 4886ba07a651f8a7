/*
 * Shows one download record picked by the id query parameter, reading name and content from the
 * columns for the current language. It then looks up the record's category name to build a link
 * back to Show_Download.aspx. Both queries share one connection, which is opened here and closed
 * after the second query.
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
public class Down_list : System.Web.UI.Page
{
    protected LoginBox LoginBox1;
    protected HyperLink HyperLink1;
    protected Label lb_id;
    protected Label lb_class1;
    protected Label lb_url;
    protected Label lbname;
    protected Label lb_lenth;
    protected Label lb_pt;
    protected Label lb_addtime;
    protected Label lbcontent;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            lb_id.Text = Request.QueryString["id"];
            // A null or empty id leaves every label blank and runs no query.
            if (lb_id.Text != "" && lb_id.Text != null)
            {
                string language = Opreat.returnLanguage();
                // Only the language suffix is put into the SQL text. The id goes in as an OleDb
                // parameter, which is matched by the position of its ? mark, not by its name.
                String strQuery = "select name_" + language + " as name,content_" + language + " as content,addtime,class1,[Lenth],pt,url from DownLoad where id=?";
                OleDbConnection conn = DB.CreatCon();
                conn.Open();
                OleDbCommand cmd = new OleDbCommand(strQuery, conn);
                cmd.Parameters.AddWithValue("@id", lb_id.Text);
                OleDbDataReader dr = cmd.ExecuteReader();
                // If no row matches, the labels stay empty; if several rows matched, the last one
                // would win.
                while (dr.Read())
                {
                    lbname.Text = dr.GetValue(0).ToString();
                    lbcontent.Text = dr.GetValue(1).ToString();
                    lb_addtime.Text = dr.GetValue(2).ToString();
                    lb_class1.Text = dr.GetValue(3).ToString();
                    lb_lenth.Text = dr.GetValue(4).ToString();
                    lb_pt.Text = dr.GetValue(5).ToString();
                    lb_url.Text = dr.GetValue(6).ToString();
                }
                // The reader is closed so that cmd2 can run on the same connection.
                dr.Close();

                string str2 = "select className_" + language + " from d_class where id=?";
                OleDbCommand cmd2 = new OleDbCommand(str2, conn);
                cmd2.Parameters.AddWithValue("@id", lb_class1.Text);
                // lb_class1 was filled by the reader loop above, so this lookup depends on that
                // order. A missing class gives null, which Convert.ToString turns into an empty
                // string.
                String className = Convert.ToString(cmd2.ExecuteScalar());
                conn.Close();
                HyperLink1.Text = className;
                HyperLink1.NavigateUrl = "Show_Download.aspx?class1=" + lb_class1.Text + "&name=" + className;
            }
        }
    }
}

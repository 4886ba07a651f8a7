/*
 * Shows one product's details on first load. It reads the product id from the query string and
 * selects that product's row, using the language suffix from Opreat.returnLanguage to pick the
 * columns, then fills the labels. It then looks up the category name in p_class using the class1
 * value just read. Both queries share one connection, opened before the first and closed after the
 * category lookup. The product and category values then feed two links: one back to the category
 * listing and one to the inquiry page.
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
public partial class Proc_List : System.Web.UI.Page
{
    protected Label lb_id;
    protected Label Lb_bh;
    protected Label lb_mc;
    protected Label lb_gg;
    protected Label lb_dw;
    protected Label lb_bz;
    protected Label lb_content;
    protected Label lb_addtime;
    protected Label lb_class1;
    protected HyperLink HyperLink1;
    protected HyperLink HyperLink2;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            // The value is null when id is absent from the query string, so the next test checks
            // for both empty and null.
            lb_id.Text = Request.QueryString["id"];
            if (lb_id.Text != "" && lb_id.Text != null)
            {
                string lan = Opreat.returnLanguage();
                // Only the language suffix is concatenated; the id goes through the positional ?
                // parameter. For a suffix of c, the columns read are mc_c, gg_c and so on, aliased
                // back to mc, gg.
                string sql = @"select bh,mc_"+lan+" as mc,gg_"+lan+" as gg,dw_"+lan+" as dw,bz_"+lan+" as bz,content_"+lan+" as content,addtime,class1 from procduct where id=?";
                OleDbConnection thisCon = DB.CreatCon();
                thisCon.Open();
                OleDbCommand thisOleDbCommand = new OleDbCommand(sql, thisCon);
                thisOleDbCommand.Parameters.AddWithValue("@id", lb_id.Text);
                OleDbDataReader reader = thisOleDbCommand.ExecuteReader();
                // If several rows match, each one overwrites the labels and the last wins. If none
                // match, the labels keep their existing text, and the category lookup uses that.
                while (reader.Read())
                {
                    Lb_bh.Text = reader.GetValue(0).ToString();
                    lb_mc.Text = reader.GetValue(1).ToString();
                    lb_gg.Text = reader.GetValue(2).ToString();
                    lb_dw.Text = reader.GetValue(3).ToString();
                    lb_bz.Text = reader.GetValue(4).ToString();
                    lb_content.Text = reader.GetValue(5).ToString();
                    lb_addtime.Text = reader.GetValue(6).ToString();
                    lb_class1.Text = reader.GetValue(7).ToString();
                }
                // The reader has to be closed before the same connection can run the second
                // command.
                reader.Close();
                OleDbCommand cmd = new OleDbCommand(@"select className_"+lan+" from p_class where id=?", thisCon);
                cmd.Parameters.AddWithValue("@id", lb_class1.Text);
                // Convert.ToString returns an empty string for a null or DBNull scalar, so a
                // missing category gives blank link text instead of an exception.
                string clname = Convert.ToString(cmd.ExecuteScalar());
                thisCon.Close();
                HyperLink1.Text = clname;
                // Uses the same class1 and name query keys that show_Proc.aspx reads on first
                // load.
                HyperLink1.NavigateUrl = "show_Proc.aspx?class1=" + lb_class1.Text + "&name=" + clname;
                // Passes the localized product name as mc and the product number as bh.
                HyperLink2.NavigateUrl = "ask.aspx?mc=" + lb_mc.Text+"&bh="+Lb_bh.Text;
                
            }
        }
    }
}

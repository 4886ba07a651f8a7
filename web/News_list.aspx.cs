/*
 * Shows one news article picked by the id query parameter in the current language. It counts the
 * view by raising the article's hit column, then links back to the article's first-level category
 * on Show_news.aspx. Three commands run in order on a single connection.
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
public class News_list : System.Web.UI.Page
{
    protected LoginBox LoginBox1;
    protected HyperLink HyperLink1;
    protected Label lb_title;
    protected Label lb_id;
    protected Label lb_class1;
    protected Label lb_class2;
    protected Label lbaddtime;
    protected Label lb_addname;
    protected Label lbhit;
    protected Label lbcontent;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            lb_id.Text = Request.QueryString["id"];
            if (lb_id.Text != "" && lb_id.Text != null)
            {
                string language = Opreat.returnLanguage();
                String strQuery = "select title_" + language + " as title,content_" + language + " as content,addname,addtime,class1,class2,hit from news where id=?";
                OleDbConnection conn = DB.CreatCon();
                conn.Open();
                OleDbCommand cmd = new OleDbCommand(strQuery, conn);
                cmd.Parameters.AddWithValue("@id", lb_id.Text);
                OleDbDataReader dr = cmd.ExecuteReader();
                // When no row matches, the labels stay blank, but the later steps still run.
                while (dr.Read())
                {
                    lb_title.Text = dr.GetValue(0).ToString();
                    lbcontent.Text = dr.GetValue(1).ToString();
                    lb_addname.Text = dr.GetValue(2).ToString();
                    lbaddtime.Text = dr.GetValue(3).ToString();
                    lb_class1.Text = dr.GetValue(4).ToString();
                    lb_class2.Text = dr.GetValue(5).ToString();
                    // lbhit shows the count read before the increment below. For example, a first
                    // view of an article with hit 0 shows 0, while the stored value becomes 1.
                    lbhit.Text = dr.GetValue(6).ToString();
                }
                dr.Close();
                // The increment runs only on a first load, never on a postback, and only when an
                // id is given. If no row matched, it updates nothing.
                string str1 = "update news set hit=hit+1 where id=?";
                OleDbCommand cmd1 = new OleDbCommand(str1, conn);
                cmd1.Parameters.AddWithValue("@id", lb_id.Text);
                cmd1.ExecuteNonQuery();
                // The class name is looked up by lb_class1, which the reader loop set; a missing
                // class leaves the link text empty.
                string str2 = "select className_" + language + " from N_class where id=?";
                OleDbCommand cmd2 = new OleDbCommand(str2, conn);
                cmd2.Parameters.AddWithValue("@id", lb_class1.Text);
                String className = Convert.ToString(cmd2.ExecuteScalar());
                conn.Close();
                HyperLink1.Text = className;
                HyperLink1.NavigateUrl = "Show_news.aspx?class1=" + lb_class1.Text + "&name=" + className;                
            }
        }  
        
    }
}

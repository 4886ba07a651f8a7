/*
 * Lists job postings from the language-specific job_ table, ten per page, with a search on job
 * name. The full SELECT text is stored in lb_sql, so getdata can rerun it unchanged on each paging
 * postback. The search handler rebuilds that text and resets to page 1. On first load, the contact
 * address comes from the third field of the pipe-separated value returned by DB.App_Value("info").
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
    public partial class Talent : System.Web.UI.Page
    {
    protected Label lb_email;
    protected Label Label2;
    protected Label lb_where;
    protected Label lb_sql;
    protected Label lb_page;
    protected Label lb_pagecount;
    protected ImageButton ImageButton3;
    protected ImageButton ImageButton4;
    protected DataList DataList1;
    protected TextBox TextBox1;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                    string info = DB.App_Value("info");
                    string[] str = info.Split('|');          
                    // Only a five-field value is used; e.g. a|b|x|d|e puts x into lb_email.
                    // Otherwise the label keeps its existing text.
                    if( str.Length ==5)
                   {
                        lb_email.Text=str[2].ToString();
                   }
                   // The @ before lb_email only marks a verbatim identifier and has no effect
                   // here. The message is built after the email check, so it uses whatever
                   // lb_email holds.
                   Label2.Text = "应聘者请将个人简历发送到" + @lb_email.Text + ",并注明应聘的岗位";
                    string lan = Opreat.returnLanguage();
                    lb_where.Text = "id <> -1";
                    // Page_Load and the search handler build the same query text, and getdata runs
                    // whatever lb_sql contains.
                    lb_sql.Text = "select * from job_" + lan + " where " + lb_where.Text + " order by id desc";
                    getdata();
            }

        }

        /// <summary>
        /// Turns plain text into HTML for display: each run of three spaces becomes one &amp;nbsp;,
        /// angle brackets are escaped, and newlines become &lt;br/&gt;. The brackets are escaped
        /// before the tag is inserted, so the new &lt;br/&gt; is kept; e.g. "a   b\n&lt;c&gt;"
        /// gives "a&amp;nbsp;b&lt;br/&gt;&amp;lt;c&amp;gt;".
        /// </summary>
        public string formatString(string str)
        {
            str = str.Replace("   ", "&nbsp;");
            str = str.Replace("<", "&lt;");
            str = str.Replace(">", "&gt;");
            str = str.Replace("\n", "<br/>");
            return str;
        }

        protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
        {
            // Steps back one page and reruns the stored query.
            lb_page.Text = Convert.ToString(Convert.ToInt32(lb_page.Text) - 1);
            getdata();
        }
        protected void ImageButton2_Click(object sender, ImageClickEventArgs e)
        {
            lb_page.Text = Convert.ToString(Convert.ToInt32(lb_page.Text) + 1);
            getdata();
        }

        /// <summary>
        /// Runs the stored query and then pages the full result in memory, so every call reads all
        /// matching rows.
        /// </summary>
        public void getdata()
        {
            OleDbConnection conn = DB.CreatCon();
            OleDbDataAdapter da = new OleDbDataAdapter(lb_sql.Text, conn);
            DataSet ds = new DataSet();
            da.Fill(ds, "t");

            PagedDataSource objPds = new PagedDataSource();
            objPds.DataSource = ds.Tables[0].DefaultView;
            objPds.AllowPaging = true; objPds.PageSize = 10;
            // lb_page is one-based; lb_page 1 gives index 0, which is the first ten rows.
            objPds.CurrentPageIndex = Convert.ToInt32(lb_page.Text) - 1;
            lb_pagecount.Text = objPds.PageCount.ToString();
            ImageButton3.Enabled = true; ImageButton4.Enabled = true;
            // Disabling the buttons at either end keeps the handlers from moving past the
            // available pages.
            if (objPds.IsFirstPage)
            {
                ImageButton3.Enabled = false;
            }
            if (objPds.IsLastPage)
            {
                ImageButton4.Enabled = false;
            }
            DataList1.DataSource = objPds;
            DataList1.DataBind();
        }
        /// <summary>
        /// Rebuilds the query from scratch, so an empty search box brings back the full list. A
        /// non-empty one adds a jobname filter with its quotes doubled, and the results start again
        /// at page 1.
        /// </summary>
        protected void ImageButton1_Click1(object sender, ImageClickEventArgs e)
        {
            string lan = Opreat.returnLanguage();
            lb_where.Text = "id <> -1";
            lb_sql.Text = "select * from job_" + lan + " where " + lb_where.Text + " order by id desc";
            if (TextBox1.Text != string.Empty)
            {
                lb_where.Text = lb_where.Text + " and jobname like '%" + TextBox1.Text.Replace("'", "''") + "%'";
                lb_sql.Text = "select * from job_" + lan + " where " + lb_where.Text + " order by id desc";
            }
            lb_page.Text = "1";
            getdata();
        }
        
    }

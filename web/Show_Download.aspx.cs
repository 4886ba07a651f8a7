/*
 * Lists downloads ten per page, filtered by a first- and second-level category from d_class and by
 * an optional name search. The WHERE clause is kept as text in the lb_where label, so it survives
 * postbacks in view state. GetData reads lb_where and lb_page to fill a PagedDataSource, and the
 * page buttons only change lb_page and call GetData again. gettype fills the category controls
 * from a single d_class query, dr1_SelectedIndexChanged refills the second-level list when the
 * first-level choice changes, and hk updates the breadcrumb links to match the dropdowns.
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

    public partial class Show_Download : System.Web.UI.Page
    {
    protected Label lb_where;
    protected Label lb_page;
    protected Label lb_pagecount;
    protected ImageButton ImageButton3;
    protected ImageButton ImageButton4;
    protected DataList DataList1;
    protected DropDownList dr1;
    protected DropDownList dr2;
    protected TextBox TextBox3;
    protected Label lb_class1;
    protected Label lbname;
    protected Label lb_class2;
    protected HyperLink HyperLink1;
    protected HyperLink HyperLink2;
    protected DataList DataList2;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // A seed condition, so every later filter can be appended with " and ".
                lb_where.Text = "id <> -1";
                lb_class1.Text = Request.QueryString["class1"];
                lbname.Text = Request.QueryString["name"];
                lb_class2.Text = Request.QueryString["class2"];

                HyperLink1.Visible = true; HyperLink2.Visible = true;
                if (lb_class1.Text != "")
                {
                    // SqlNumber reduces the query value to an integer, so class1=abc becomes
                    // class1=0.
                    lb_where.Text = lb_where.Text + " and class1=" + SqlNumber(lb_class1.Text);
                    // The name comes straight from the query string, so it is HTML-encoded before
                    // it is shown.
                    HyperLink1.Text = ">>" + Server.HtmlEncode(lbname.Text);
                }
                else
                { HyperLink1.Visible = false; }

                // A class2 of 0 means no second-level filter, matching the value of the leading
                // dr2 item.
                if (lb_class2.Text !="0" && lb_class2.Text!="")
                {
                    lb_where.Text = lb_where.Text + " and class2=" + SqlNumber(lb_class2.Text);   
                }
                else
                { HyperLink2.Visible = false; }
                gettype();
                GetData();
            }
        }

        /// <summary>
        /// Returns the canonical text of the parsed int, or 0 on failure; e.g. " 12" gives 12,
        /// while "3;x" and null both give 0.
        /// </summary>
        private static string SqlNumber(string value)
        {
            int number;
            return int.TryParse(value, out number) ? number.ToString() : "0";
        }

        /// <summary>
        /// Loads every d_class row once, binds the whole set to DataList2, binds the top-level rows
        /// (parentid=0) to dr1, and then binds the children of dr1's selected item to dr2.
        /// </summary>
        public void gettype()
        {
            string lan = Opreat.returnLanguage();
            DataSet ds = DB.Return_ds(@"select id,className_" + lan + " as className,parentID from d_class");
            DataView dv = ds.Tables[0].DefaultView;
            // DefaultView returns the same view object both times, so dv and dv2 share one
            // RowFilter. DataList2 is bound before any filter is set. dr1 is bound while
            // parentid=0 is active, and the later assignment through dv2 replaces that filter only
            // afterwards.
            DataView dv2 = ds.Tables[0].DefaultView;
            dv.RowFilter = @"parentid=0";
            this.DataList2.DataSource = dv2;
            this.DataList2.DataBind();

            dr1.Items.Clear();
            dr1.DataSource = dv;
            dr1.DataTextField = "className";
            dr1.DataValueField = "id";
            dr1.DataBind();

            // Right after binding, with no selection made, SelectedValue is the id of the first
            // top-level item.
            dv2.RowFilter = @"parentid=" + dr1.SelectedValue + "";
            if (dv2.Table.Rows.Count > 0)
            {
                dr2.DataSource = dv2;
                dr2.DataTextField = "className";
                dr2.DataValueField = "id";
                dr2.DataBind();
                // Index 0 is a leading item with value 0, which Page_Load and Button1_Click treat
                // as no second-level filter.
                dr2.Items.Insert(0, new ListItem("不指定2级分类", "0"));
            }
        }
        /// <summary>
        /// Runs on a postback after dr1 changes. It queries d_class again because the earlier
        /// DataSet is not kept across requests, rebinds dr2 to the children of the new selection,
        /// then updates the links.
        /// </summary>
        protected void dr1_SelectedIndexChanged(object sender, EventArgs e)
        {
            string lan = Opreat.returnLanguage();
            DataSet ds = DB.Return_ds(@"select id,className_" + lan + " as classname,parentID from d_class");
            DataView dv2 = ds.Tables[0].DefaultView;
            dv2.RowFilter = @"parentid=" + dr1.SelectedValue + "";
            if (dv2.Table.Rows.Count > 0)
            {
                dr2.Items.Clear();
                dr2.DataSource = dv2;
                dr2.DataTextField = "className";
                dr2.DataValueField = "id";
                dr2.DataBind();
                dr2.Items.Insert(0, new ListItem("不指定2级分类", "0"));
                hk();
            }
        }
        /// <summary>
        /// Shows both breadcrumb links and takes their text from the current dropdown selections.
        /// Only the first link gets a URL, which points back to this page with class1 and name.
        /// </summary>
        public void hk()
        {
            HyperLink1.Visible = true; HyperLink2.Visible = true;
            HyperLink1.Text = ">>" + dr1.SelectedItem.Text;
            HyperLink1.NavigateUrl = "show_Download.aspx?class1=" + dr1.SelectedValue + "&name=" + dr1.SelectedItem.Text;
            HyperLink2.Text = ">>" + dr2.SelectedItem.Text;
        }

        /// <summary>
        /// Fills a DataSet with every row matching lb_where, newest first, and pages it in memory,
        /// so each request reads the full result before one page is shown.
        /// </summary>
        public void GetData()
        {
            string lan = Opreat.returnLanguage();
            OleDbConnection conn = DB.CreatCon();
            string sql = @"select id,name_" + lan + " as [name],[lenth],[pt],[url],addtime from Download where " + lb_where.Text + " order by id desc";
            OleDbDataAdapter da = new OleDbDataAdapter(sql, conn);
            DataSet ds = new DataSet();
            da.Fill(ds, "t");

            PagedDataSource objPds = new PagedDataSource();
            objPds.DataSource = ds.Tables[0].DefaultView;
            objPds.AllowPaging = true; objPds.PageSize = 10;
            // lb_page is one-based and CurrentPageIndex is zero-based; for lb_page 3 the index is
            // 2, which shows rows 21 to 30.
            objPds.CurrentPageIndex = Convert.ToInt32(lb_page.Text) - 1;
            lb_pagecount.Text = objPds.PageCount.ToString();
            ImageButton3.Enabled = true; ImageButton4.Enabled = true;
            // Disabling the buttons at either end stops the page handlers from stepping outside
            // the available pages.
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
        protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
        {
            // Changes only the stored page number; lb_where is untouched, so the current filter
            // carries over to the new page.
            lb_page.Text = Convert.ToString(Convert.ToInt32(lb_page.Text) - 1);
            GetData();
        }
        protected void ImageButton2_Click(object sender, ImageClickEventArgs e)
        {
            lb_page.Text = Convert.ToString(Convert.ToInt32(lb_page.Text) + 1);
            GetData();
        }
        /// <summary>
        /// Rebuilds the filter from the dropdowns and the search box, replacing the seed condition.
        /// Every search is therefore limited to the chosen first-level category.
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
            string lan = Opreat.returnLanguage();
            string class1 = SqlNumber(dr1.SelectedValue);
            lb_where.Text = "class1= " + class1 + "";
            string class2 = SqlNumber(dr2.SelectedValue);
            if (class2 != "0")
            {
                lb_where.Text = lb_where.Text + " and class2=" + class2 + "";
            }
            if (TextBox3.Text!="")
            {
                // Quotes in the search text are doubled so they stay inside the SQL literal; e.g.
                // O'Neil becomes like '%O''Neil%'.
                lb_where.Text = lb_where.Text + " and name_" + lan + " like '%" + TextBox3.Text.Replace("'", "''") + "%'";
            }
            hk();
            // GetData runs with whatever page number lb_page already holds.
            GetData();
        }
        
    }

/*
 * Lists news titles twenty per page, filtered by first- and second-level category and by title
 * text. The filter is kept as a SQL where-clause fragment in the lb_where label so it survives
 * postbacks. Page_Load and Button1_Click build that fragment, and GetData appends it to the query
 * and pages the result. gettype fills the category list and both drop-downs from N_class, where
 * parentID 0 marks a top-level class and any other value names the parent class.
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
public class Show_News : System.Web.UI.Page
{
    protected LoginBox LoginBox1;
    protected DataList DataList2;
    protected DropDownList dr1;
    protected DropDownList dr2;
    protected TextBox TextBox3;
    protected Button Button1;
    protected HyperLink HyperLink1;
    protected HyperLink HyperLink2;
    protected Label lb_class1;
    protected Label lb_class2;
    protected Label lb_where;
    protected Label lbname;
    protected DataList DataList1;
    protected Label lb_pagecount;
    protected Label lb_pagesize;
    protected Label lb_page;
    protected ImageButton ImageButton3;
    protected ImageButton ImageButton4;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            // This starting condition lets each later filter be added with a plain " and ...".
            lb_where.Text = "id <> -1";
            lb_class1.Text = Request.QueryString["class1"];
            lbname.Text = Request.QueryString["name"];
            lb_class2.Text = Request.QueryString["class2"];
            HyperLink1.Visible = true;
            HyperLink2.Visible = true;
            if (lb_class1.Text != "")
            {
                int class1;
                // TryParse leaves 0 when the text isn't numeric, so only a number reaches the
                // clause. For example, "abc" gives "id <> -1 and class1=0".
                int.TryParse(lb_class1.Text, out class1);
                lb_where.Text = lb_where.Text + " and class1=" + class1;
                HyperLink1.Text = ">>" + Server.HtmlEncode(lbname.Text);
            }
            else
            {
                HyperLink1.Visible = false;
            }
            // The value "0" means no second-level class, which matches the value of the
            // drop-down's leading item.
            if (lb_class2.Text != "0" && lb_class2.Text != "")
            {
                int class2;
                int.TryParse(lb_class2.Text, out class2);
                lb_where.Text = lb_where.Text + " and class2=" + class2;
            }
            else
            {
                HyperLink2.Visible = false;
            }

            gettype();
            GetData();
            
        }
    }

    public void gettype()
    {
        string language = Opreat.returnLanguage();
        DataSet ds2 = DB.Return_ds("select id,className_" + language + " as className,parentID from N_class");

        DataView DV1 = ds2.Tables[0].DefaultView;
        DataList2.DataSource = DV1;
        // DataList2 is bound before any RowFilter is set, so it receives every class.
        DataList2.DataBind();
        // DefaultView returns the same view object each time, so DV2 and DV1 are one view. dr1 is
        // bound before DV2's filter replaces the parentid=0 filter.
        DataView DV2 = ds2.Tables[0].DefaultView;

        DV1.RowFilter = "parentid=0";
        dr1.Items.Clear();
        dr1.DataSource = DV1;
        dr1.DataTextField = "className";
        dr1.DataValueField = "id";
        dr1.DataBind();

        // Right after binding, dr1.SelectedValue is the first top-level id, so dr2 starts with
        // that class's children.
        DV2.RowFilter = "parentid=" + dr1.SelectedValue + "";
        if (DV2.Table.Rows.Count > 0)
        {
            dr2.DataSource = DV2;
            dr2.DataTextField = "className";
            dr2.DataValueField = "id";
            dr2.DataBind();
            // The item is inserted after DataBind so it stays at the top. Its value "0" is what
            // Button1_Click reads as "no second-level filter".
            dr2.Items.Insert(0, new ListItem("不指定2级分类", "0"));
        }
    }
    protected void dr1_SelectedIndexChanged(object sender, EventArgs e)
    {
        string language = Opreat.returnLanguage();
        DataSet ds = DB.Return_ds("select id,className_" + language + " as classname,parentID from N_class");
        DataView DV = ds.Tables[0].DefaultView;
        DV.RowFilter = "parentid=" + dr1.SelectedValue + "";
        if (DV.Table.Rows.Count > 0)
        {
            dr2.Items.Clear();
            dr2.DataSource = DV;
            dr2.DataTextField = "className";
            dr2.DataValueField = "id";
            dr2.DataBind();
            dr2.Items.Insert(0, new ListItem("不指定2级分类", "0"));
            // This runs only when the list was rebuilt, so the links follow the new first-level
            // choice.
            hk();
        }
    }
    /// <summary>
    /// Rebuilds the breadcrumb links from the current drop-down choices. It needs dr2 to have a
    /// selected item, which the leading item inserted with dr2 provides.
    /// </summary>
    public void hk()
    {
        HyperLink1.Visible = true;
        HyperLink2.Visible = true;
        HyperLink1.Text = ">>" + dr1.SelectedItem.Text;
        HyperLink1.NavigateUrl = "show_News.aspx?class1=" + dr1.SelectedValue + "&name=" + dr1.SelectedItem.Text;
        HyperLink2.Text = ">>" + dr2.SelectedItem.Text;
    }

    public void GetData()
    {
        string language = Opreat.returnLanguage();
        OleDbConnection conn = DB.CreatCon();
        // lb_where is added as raw SQL text; it holds only numbers from TryParse and the title
        // search text with its quotes doubled. "order by id desc" puts the highest ids first.
        String strQuery = "select id,title_" + language + " as title,addtime,addname,hit from News where " + lb_where.Text + " order by id desc";
        OleDbDataAdapter oda = new OleDbDataAdapter(strQuery, conn);
        DataSet ds = new DataSet();
        oda.Fill(ds, "t");
        PagedDataSource pds = new PagedDataSource();
        pds.DataSource = ds.Tables[0].DefaultView;
        pds.AllowPaging = true;
        pds.PageSize = 20;
        pds.CurrentPageIndex = Convert.ToInt32(lb_page.Text) - 1;
        lb_pagecount.Text = pds.PageCount.ToString();
        ImageButton3.Enabled = true;
        ImageButton4.Enabled = true;
        if (pds.IsFirstPage)
        {
            ImageButton3.Enabled = false;
        }
        if (pds.IsLastPage)
        {
            ImageButton4.Enabled = false;
        }
        DataList1.DataSource = pds;
        DataList1.DataBind();
    }
    /// <summary>
    /// Moves back one page and queries again with the stored filter.
    /// </summary>
    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
        lb_page.Text = Convert.ToString(Convert.ToInt32(lb_page.Text) - 1);
        GetData();
    }
    protected void ImageButton2_Click(object sender, ImageClickEventArgs e)
    {
        lb_page.Text = Convert.ToString(Convert.ToInt32(lb_page.Text) + 1);
        GetData();
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        string language = Opreat.returnLanguage();
        String str = dr1.SelectedValue;
        int class1;
        int.TryParse(str, out class1);
        // This replaces the whole clause, dropping the "id <> -1" start and any filter that came
        // from the query string. A non-numeric choice gives class1=0.
        lb_where.Text = "class1= " + class1 + "";
        String str1 = dr2.SelectedValue;
        if (str1 != "0")
        {
            int class2;
            int.TryParse(str1, out class2);
            lb_where.Text = lb_where.Text + " and class2=" + class2 + "";
        }
        if (TextBox3.Text != "")
        {
            // Doubling single quotes keeps the search text inside the SQL literal; for example,
            // O'Neil becomes like '%O''Neil%'.
            lb_where.Text = lb_where.Text + " and title_" + language + " like '%" + TextBox3.Text.Replace("'", "''") + "%'";
        }

        hk();
        GetData();
    }
}

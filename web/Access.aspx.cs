/*
 * Lists the rows of the success table in a DataList, eight per page, with previous and next image
 * buttons. The 1-based current page is held in the lb_page label, whose view state carries it
 * across postbacks. The click handlers move it by one and call getdata, which queries the whole
 * table again and lets PagedDataSource choose the slice and switch the buttons.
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

public class Access : System.Web.UI.Page
{
    protected AboutUs AboutUs1;
    protected connect Connect1;
    protected DataList DataList1;
    protected Label lb_pagecount;
    protected Label lb_page;
    protected ImageButton ImageButton1;
    protected ImageButton ImageButton2;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            getdata();
        }
    }
    public void getdata()
    {
        DataSet ds = DB.Return_ds("select id,[success_c],[image] from [success]");
        PagedDataSource pds = new PagedDataSource();
        pds.DataSource = ds.Tables[0].DefaultView;
        pds.AllowPaging = true;
        pds.PageSize = 8;
        // PagedDataSource counts pages from zero and lb_page from one, so page 1 becomes index 0;
        // lb_page must hold an integer or Convert throws.
        pds.CurrentPageIndex = Convert.ToInt32(lb_page.Text) - 1;
        lb_pagecount.Text = pds.PageCount.ToString();
        // Both buttons are enabled again first, so a button disabled on an earlier page comes back
        // before the first and last checks. With a single page, both end up disabled.
        ImageButton1.Enabled = true;
        ImageButton2.Enabled = true;
        if (pds.IsFirstPage)
        {
            ImageButton1.Enabled = false;
        }
        if (pds.IsLastPage)
        {
            ImageButton2.Enabled = false;
        }
        DataList1.DataSource = pds;
        DataList1.DataBind();
    }

    /// <summary>
    /// Nothing here caps the page number; going past the end is prevented only by getdata disabling
    /// this button on the last page.
    /// </summary>
    protected void ImageButton2_Click(object sender, ImageClickEventArgs e)
    {
        lb_page.Text = Convert.ToString(Convert.ToInt32(lb_page.Text) + 1);
        getdata();
    }
    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
        lb_page.Text = Convert.ToString(Convert.ToInt32(lb_page.Text) - 1);
        getdata();
    }
}

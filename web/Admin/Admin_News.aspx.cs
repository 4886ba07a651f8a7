/*
 * Lists news for the admin, 20 per page, using the same lb_sql query and 1-based lb_page label
 * pair that getdata rebuilds from. Search filters by title text and by a two-level category taken
 * from N_class. dr1 lists the top classes (parentid 0), and dr2 lists the children of the chosen
 * one, headed by a "0" entry meaning any subclass. Changing dr1 reloads dr2, and Button1 turns
 * both lists and the title into the new query.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class Admin_News : System.Web.UI.Page
{
    protected DropDownList dr1;
    protected DropDownList dr2;
    protected Label lb_sql;
    protected TextBox t_title;
    protected Label lb_page;
    protected Label lb_pagecount;
    protected ImageButton ImageButton1;
    protected ImageButton ImageButton2;
    protected DataList DataList1;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {

            lb_sql.Text = "select id,title_c,addtime from news order by id desc";
            getdata();
            Get_type();
        }
    }

    public void getdata()
    {
        System.Data.OleDb.OleDbConnection conn = DB.CreatCon();
        conn.Open();
        System.Data.OleDb.OleDbDataAdapter dad = new System.Data.OleDb.OleDbDataAdapter(lb_sql.Text, conn);
        DataSet ds = new DataSet();
        dad.Fill(ds, "t1");
        conn.Close();
        //PagedDataSource，是控件DataGrid分页时用的类...
        PagedDataSource myPage = new PagedDataSource();
        myPage.DataSource = ds.Tables[0].DefaultView;
        myPage.AllowPaging = true;
        // 20 per page: 45 rows give 3 pages.
        myPage.PageSize = 20;
        //转成整数
        myPage.CurrentPageIndex = Convert.ToInt32(lb_page.Text) - 1;
        lb_pagecount.Text = myPage.PageCount.ToString();
        //分页按扭
        ImageButton1.Enabled = true;
        ImageButton2.Enabled = true;

        // Disabling prev on the first page and next on the last keeps lb_page in range.
        if (myPage.IsFirstPage)
            ImageButton1.Enabled = false;

        if (myPage.IsLastPage)
            ImageButton2.Enabled = false;

        DataList1.DataSource = myPage;
        DataList1.DataBind();

    }


    /// <summary>
    /// The arrows shift lb_page by one and rebuild the list.
    /// </summary>
    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
        lb_page.Text = Convert.ToString(Convert.ToInt32(lb_page.Text) - 1);
        getdata();
    }
    protected void ImageButton2_Click(object sender, ImageClickEventArgs e)
    {
        lb_page.Text = Convert.ToString(Convert.ToInt32(lb_page.Text) + 1);
        getdata();
    }
    protected void DataList1_ItemCommand(object source, DataListCommandEventArgs e)
    {
        if (e.CommandName == "Delete")
        {
            string Id = DataList1.DataKeys[e.Item.ItemIndex].ToString();
            // Deletes by the row key, then reloads the page by script.
            string SqlStr = "delete from news where id=" + Id;
            System.Data.OleDb.OleDbConnection conn = DB.CreatCon();
            conn.Open();
            System.Data.OleDb.OleDbCommand comm = new System.Data.OleDb.OleDbCommand(SqlStr, conn);
            comm.ExecuteNonQuery();
            conn.Close();
            Jscript.JavaScriptLocationHref("admin_News.aspx");
        }

    }
    public void Get_type()
    {
        DataSet ds = DB.Return_ds("select id,className_c,parentID from N_class");

        DataView dv = ds.Tables[0].DefaultView;
        // DefaultView returns one shared view, so dv2's filter replaces dv's; dr1 is bound before
        // the filter changes, which is why this order matters.
        DataView dv2 = ds.Tables[0].DefaultView;
        dv.RowFilter = "parentid=0";
        dr1.Items.Clear();
        dr1.DataSource = dv;
        dr1.DataTextField = "className_c";
        dr1.DataValueField = "id";
        dr1.DataBind();

        // Right after binding, dr1.SelectedValue is the first top class.
        dv2.RowFilter = "parentid=" + dr1.SelectedValue + "";
        // The count is of the whole table, not the filtered view, so whenever N_class has rows dr2
        // is bound and gets its "0" entry, even if the chosen class has no children.
        if (dv2.Table.Rows.Count > 0)
        {
            dr2.DataSource = dv2;
            dr2.DataTextField = "className_c";
            dr2.DataValueField = "id";
            dr2.DataBind();
            dr2.Items.Insert(0, new ListItem("不指定2级分类", "0"));
        }
    }
    protected void dr1_SelectedIndexChanged(object sender, EventArgs e)
    {
        DataSet ds = DB.Return_ds("select id,className_c,parentID from N_class");


        DataView dv = ds.Tables[0].DefaultView;
        dv.RowFilter = "parentid=" + dr1.SelectedValue + "";
        if (dv.Table.Rows.Count > 0)
        {
            // Cleared first so old children and earlier "0" entries don't pile up.
            dr2.Items.Clear();
            dr2.DataSource = dv;
            dr2.DataTextField = "className_c";
            dr2.DataValueField = "id";
            dr2.DataBind();
            dr2.Items.Insert(0, new ListItem("不指定2级分类", "0"));
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        lb_sql.Text = "select id,title_c,addtime from news order by id desc";
        string where_sql = "where id <> -1";
        if (t_title.Text != "")
        {
            where_sql = where_sql + " and title_c like '%" + t_title.Text.Replace("'", "''") + "%'";
        }

        // "0" means no subclass filter.
        if (dr2.SelectedValue != "0")
        {
            where_sql = where_sql + " and class2=" + Convert.ToInt32(dr2.SelectedValue) + "";
        }
            // class1 is always filtered by dr1's value.
            where_sql = where_sql + " and class1=" + Convert.ToInt32(dr1.SelectedValue) + "";
        lb_sql.Text = "select id,title_c,addtime from news " + where_sql + " order by id desc";
        // Back to page 1, since the new result may have fewer pages.
        lb_page.Text = "1";
        getdata();
    }
}

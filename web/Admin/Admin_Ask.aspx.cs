/*
 * Lists inquiries for the admin, 10 per page, with search, delete and bulk "mark as handled". The
 * current query lives in lb_sql and the 1-based page in lb_page; both are label texts kept in view
 * state across postbacks. getdata rebuilds the list from them on every action. Search rewrites
 * lb_sql and resets the page, the arrows move lb_page, a row command deletes, and Button2 marks
 * the ticked rows. Return_type and Return_check format the type and check columns during binding.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class Admin_Ask : System.Web.UI.Page
{
    protected DataList DataList1;
    protected TextBox TextBox1;
    protected DropDownList DropDownList1;
    protected Label lb_sql;
    protected Label lb_page;
    protected Label lb_pagecount;
    protected ImageButton ImageButton1;
    protected ImageButton ImageButton2;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            // lb_page must already hold a number here, because getdata parses it.
            lb_sql.Text = "select id,[p_bh],[type],p_name,addtime,[check] from askbuy order by id desc";
            getdata();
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
        myPage.PageSize = 10;
        //转成整数
        myPage.CurrentPageIndex = Convert.ToInt32(lb_page.Text) - 1;
        // The page count is rows over 10 rounded up: 11 rows give 2.
        lb_pagecount.Text = myPage.PageCount.ToString();
        //分页按扭
        ImageButton1.Enabled = true;
        ImageButton2.Enabled = true;

        // Prev is disabled on the first page and next on the last; a single page disables both,
        // which keeps lb_page in range.
        if (myPage.IsFirstPage)
            ImageButton1.Enabled = false;

        if (myPage.IsLastPage)
            ImageButton2.Enabled = false;

        DataList1.DataSource = myPage;
        DataList1.DataBind();

    }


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
            // DataKeys is indexed by item position and holds each row's id.
            string Id = DataList1.DataKeys[e.Item.ItemIndex].ToString();
            string SqlStr = "delete from AskBuy where id=" + Id;
            System.Data.OleDb.OleDbConnection conn = DB.CreatCon();
            conn.Open();
            System.Data.OleDb.OleDbCommand comm = new System.Data.OleDb.OleDbCommand(SqlStr, conn);
            comm.ExecuteNonQuery();
            Jscript.JavaScriptLocationHref("admin_Ask.aspx");
        }
    }
    protected void DataList1_ItemCreated(object sender, DataListItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            LinkButton btn = (LinkButton)e.Item.FindControl("LinkButton1");
            // The delete link asks for confirmation first; a false return from confirm cancels the
            // postback.
            btn.Attributes.Add("onclick", "return confirm(\"确定删除吗？\");");
        }
    }

    /// <summary>
    /// 0 becomes the inquiry label; any other value becomes the order label.
    /// </summary>
    public string Return_type(object obj)
    {
        int i = Convert.ToInt32(obj);
        if (i == 0)
        { return "询价"; }
        return "订购";
    }
    /// <summary>
    /// 0 shows the red "not handled" text; anything else shows "handled".
    /// </summary>
    public string Return_check(object obj)
    {
        int i = Convert.ToInt32(obj);
        if (i == 0)
        { return "<font color=#FF0000>还没处理</font>"; }
        return "已处理";
    }
    //返回全选项的id,用”，”隔开
    public string return_id()
    {
        // Builds the id list from a leading comma: ticking rows 3 and 7 gives ",3,7," and trimming
        // both ends gives "3,7"; with nothing ticked it returns "-1".
        string id_s = ",";
        for (int y = 0; y < DataList1.Items.Count; y++)
        {
            if (((CheckBox)DataList1.Items[y].FindControl("a")).Checked)
            {
                // Parsing with ToInt32 keeps only numbers in the IN list that Button2 builds.
                id_s = id_s + Convert.ToInt32(((Label)DataList1.Items[y].FindControl("lb_id")).Text) + ",";
            }
        }
        if (id_s != ",")
        {
            id_s = id_s.Substring(0, id_s.Length - 1).Substring(1);
            return id_s;
        }
        return id_s = "-1";

    }

    protected void Button2_Click(object sender, EventArgs e)
    {
        string id = return_id();
        if (id == "-1")
        {
            Jscript.Alert("请选择要操作的项!");
            return;
        }
        System.Data.OleDb.OleDbConnection con = DB.CreatCon();
        con.Open();
        // Sets check to 1 for every chosen id in one statement.
        string sql = "update AskBuy set [check]=1 where id in (" + id + ")";
        System.Data.OleDb.OleDbCommand com = new System.Data.OleDb.OleDbCommand(sql, con);
        com.ExecuteNonQuery();
        Jscript.AlertAndRedirect("操作成功!", "Admin_Ask.aspx");
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // The always-true base lets each filter be appended with " and ".
        string where_sql = "id <> -1";
        if (TextBox1.Text != "")
        {
            where_sql = where_sql + " and p_name like '%" + TextBox1.Text.Replace("'", "''") + "%'";
        }

        // "2" means all types; otherwise the value (0 or 1) is parsed and matched against type.
        if (DropDownList1.SelectedValue != "2")
        {
            where_sql = where_sql + " and [type]=" + Convert.ToInt32(DropDownList1.SelectedValue) + "";
        }
        lb_sql.Text = "select id,[p_bh],[type],p_name,addtime,[check] from askbuy where " + where_sql + " order by id desc";
        // Back to page 1, since the new result may have fewer pages.
        lb_page.Text = "1";
        getdata();
    }
}

/*
 * Lists download records ten per page, lets the admin filter them by title and by a two-level
 * category, and deletes single records. The current query text lives in lb_sql and the 1-based
 * page number in lb_page, so both survive postbacks. The paging buttons and the search button
 * change one of them and then call getdata, which re-runs lb_sql and rebinds the list. Get_type
 * fills the top-level category list and its child list, and dr1_SelectedIndexChanged refills the
 * children when the parent changes.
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
using System.Data.SqlClient;
using System.Data.OleDb;


public partial class Admin_Download : System.Web.UI.Page
{
    protected DropDownList dr2;
    protected DropDownList dr1;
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
            lb_sql.Text = "select id,name_c,url,addtime from Download order by id desc";
            getdata();
            Get_type(); //取得分类
        }
    }

    public void getdata()
    {
        OleDbConnection conn = DB.CreatCon();
        conn.Open();
        OleDbDataAdapter sda = new OleDbDataAdapter(lb_sql.Text, conn);
        DataSet ds = new DataSet();
        sda.Fill(ds, "t1");
        conn.Close();

        PagedDataSource ps = new PagedDataSource();
        ps.DataSource = ds.Tables[0].DefaultView;
        ps.AllowPaging = true;
        ps.PageSize = 10;
        // lb_page holds a 1-based number while PagedDataSource wants a 0-based index. With 25 rows
        // PageCount is 3, and page "3" maps to index 2.
        ps.CurrentPageIndex = Convert.ToInt32(lb_page.Text) - 1;

        lb_pagecount.Text = ps.PageCount.ToString();

        // Both buttons are re-enabled first and then switched off at the ends, so stepping below
        // page 1 or past the last page is not offered.
        ImageButton1.Enabled = true;
        ImageButton2.Enabled = true;
        if (ps.IsFirstPage)
        {
            ImageButton1.Enabled = false;
        }
        if (ps.IsLastPage)
        {
            ImageButton2.Enabled = false;
        }
        this.DataList1.DataSource = ps;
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
            string id = DataList1.DataKeys[e.Item.ItemIndex].ToString();
            string sql = "delete from Download where id="+id;
            OleDbConnection conn = DB.CreatCon();
            conn.Open();
            OleDbCommand cmd = new OleDbCommand(sql, conn);
            cmd.ExecuteNonQuery();
            conn.Close();
            Jscript.JavaScriptLocationHref("admin_DownLoad.aspx");
        }
    }

    //取得分类
    public void Get_type()
    {
        DataSet ds = DB.Return_ds("select id,className_c,parentID from d_class");
        DataView dv_1 = ds.Tables[0].DefaultView;
        // Both views are the same DefaultView instance, so setting the child filter below also
        // changes dv_1. dr1 therefore has to be bound first, because DataBind copies the top-level
        // items into the list.
        DataView dv_2 = ds.Tables[0].DefaultView;
        dv_1.RowFilter = "parentid=0";
        dr1.Items.Clear();
        dr1.DataSource = dv_1;
        dr1.DataTextField = "className_c";
        dr1.DataValueField = "id";
        dr1.DataBind();

        // After binding, dr1.SelectedValue is the first top-level id, so the child list starts
        // with that category's children.
        dv_2.RowFilter = "parentid=" + dr1.SelectedValue + "";
        if (dv_2.Table.Rows.Count > 0)
        {
            dr2.DataSource = dv_2;
            dr2.DataTextField = "className_c";
            dr2.DataValueField = "id";
            dr2.DataBind();
            // The "0" entry means no second-level category, which Button1_Click treats as no
            // class2 filter.
            dr2.Items.Insert(0, new ListItem("不指定2级分类", "0"));
        }
    }
    protected void dr1_SelectedIndexChanged(object sender, EventArgs e)
    {
        DataSet ds = DB.Return_ds("select id,className_c,parentID from d_class");
        DataView dv_1 = ds.Tables[0].DefaultView;
        dv_1.RowFilter = "parentid=" + dr1.SelectedValue + "";
        if (dv_1.Table.Rows.Count > 0)
        {
            dr2.Items.Clear();
            dr2.DataSource = dv_1;
            dr2.DataTextField = "className_c";
            dr2.DataValueField = "id";
            dr2.DataBind();
            dr2.Items.Insert(0, new ListItem("不指定2级分类", "0"));
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        lb_sql.Text = "select id,name_c,url,addtime from Download order by id desc";
        // The always-true id <> -1 start lets every later condition be appended with " and".
        string strWhere = "where id <> -1";
        if (t_title.Text != "")
        {
            strWhere+=" and name_c like '%" + t_title.Text.Replace("'", "''") + "%'";
        }
        if (dr2.SelectedValue != "0")
        {
            // Convert.ToInt32 makes a non-numeric value throw instead of entering the query text.
            // class1 is always filtered, but class2 only when a child category is chosen.
            strWhere +=" and class2="+Convert.ToInt32(dr2.SelectedValue).ToString()+"";
        }
            strWhere+=" and class1="+Convert.ToInt32(dr1.SelectedValue).ToString()+"";


        lb_sql.Text = "select id,name_c,url,addtime from Download "+strWhere+" order by id desc";
        // A new search starts again at page 1, since the old page number may not exist in the
        // filtered result.
        lb_page.Text = "1";
        getdata();
    }
    protected void DataList1_ItemCreated(object sender, DataListItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            LinkButton lb = (LinkButton)e.Item.FindControl("LinkButton1");
            // The browser confirm runs before the postback. Cancelling it returns false, and the
            // Delete command is never raised.
            lb.Attributes.Add("onclick", "return confirm(\"确定删除吗？\");");
        }
    }

    //返回下载地址
    public static string DownLoad(object obj)
    {
        string lp = obj.ToString();
        if (lp.Length > 3)
        {
            string bb = lp.Trim().Substring(0, 4);
            if (bb.ToUpper() == "HTTP" || bb.Substring(0, 3).ToUpper() == "FTP")
            {
                return lp;
            }
            else
            {
                return "../" + lp;
            }
        }
        return lp;
    }
}

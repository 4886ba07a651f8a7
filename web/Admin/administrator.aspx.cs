/*
 * Lists administrator accounts ten per page, adds new ones and deletes single ones. Paging keeps
 * the 1-based page in lb_page and rebinds through getdata. Adding and deleting each finish with
 * Jscript.AlertAndRedirect back to administrator.aspx.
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

public partial class administrator : System.Web.UI.Page
{
    protected TextBox t_user;
    protected TextBox t_pwd1;
    protected Label lb_page;
    protected Label lb_pagecount;
    protected ImageButton ImageButton1;
    protected ImageButton ImageButton2;
    protected DataList DataList1;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            getdata();
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
            OleDbConnection conn = DB.CreatCon();
            conn.Open();
            // OleDb ignores the parameter names and binds the two "?" placeholders in order, so
            // username must be added before pwd.
            string sql = "insert into admin(username,pwd) Values(?,?)";
            OleDbCommand cmd = new OleDbCommand(sql, conn);
            cmd.Parameters.AddWithValue("@username", t_user.Text);
            cmd.Parameters.AddWithValue("@pwd", t_pwd1.Text);
            cmd.ExecuteNonQuery();
            conn.Close();
            Jscript.AlertAndRedirect("添加成功!", "administrator.aspx");
    }

    public void getdata()
    {
        OleDbConnection conn = DB.CreatCon();
        conn.Open();
        OleDbDataAdapter sda = new OleDbDataAdapter("select * from Admin", conn);
        DataSet ds = new DataSet();
        sda.Fill(ds, "t1");
        conn.Close();

        PagedDataSource ps = new PagedDataSource();
        ps.DataSource = ds.Tables[0].DefaultView;
        ps.AllowPaging = true;
        ps.PageSize = 10;
        // The page label is 1-based while CurrentPageIndex is 0-based. With 11 accounts there are
        // 2 pages, and page "2" shows only the eleventh.
        ps.CurrentPageIndex = Convert.ToInt32(lb_page.Text) - 1;

        lb_pagecount.Text = ps.PageCount.ToString();

        // Resetting both buttons before the end checks keeps a button disabled only while the
        // current page is the first or the last.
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
    protected void DataList1_ItemDataBound(object sender, DataListItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            LinkButton lb = (LinkButton)e.Item.FindControl("LinkButton1");
            // The confirm is added as each item is bound, so a cancelled dialog stops the
            // postback. DataList1_ItemCommand1 then sees Delete only after the admin agrees.
            lb.Attributes.Add("onclick", "return confirm(\"确定删除吗？\");");
        }
    }
    protected void DataList1_ItemCommand1(object source, DataListCommandEventArgs e)
    {
        if (e.CommandName == "Delete")
        {
            // DataKeys holds the id of each bound row, looked up by the clicked row's index.
            string id = DataList1.DataKeys[e.Item.ItemIndex].ToString();
            string sql = "delete from Admin where id=" + id;
            OleDbConnection conn = DB.CreatCon();
            conn.Open();
            OleDbCommand cmd = new OleDbCommand(sql, conn);
            cmd.ExecuteNonQuery();
            conn.Close();
            Jscript.AlertAndRedirect("删除成功!", "administrator.aspx");
        }
    }
}

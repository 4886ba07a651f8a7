/*
 * Manages vote titles. Button1_Click1 inserts a new title. getdata loads the whole vote table,
 * newest first, and binds ten rows per page to DataList1. The 1-based page number lives in
 * lb_page, and two image buttons move it back or forward. The DataList command handlers set
 * EditItemIndex and rebind for inline editing. Updates and deletes write to the table and then
 * redirect.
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
public partial class Admin_vote : System.Web.UI.Page
{
    protected DataList DataList1;
    protected RadioButton RadioButton2;
    protected TextBox t_titlec;
    protected Label lb_page;
    protected Label lb_pagecount;
    protected ImageButton ImageButton1;
    protected ImageButton ImageButton2;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!this.Page.IsPostBack)
        {
            getdata();
        }
    }
    protected void Button1_Click1(object sender, EventArgs e)
    {
        string voteType="";
        // RadioButton2 checked gives voteType "0"; any other choice gives "1".
        if (RadioButton2.Checked)
        {
            voteType = "0";
        }
        else
        {
            voteType = "1";
        }
        OleDbConnection con = DB.CreatCon();
        con.Open();
        String sql = "";
        // Only the title is a bound parameter; voteType is always "0" or "1" and goes into the
        // text.
        sql = "insert into vote(vote_c,voteType) values(?,"
            + voteType + ")";

        OleDbCommand cmd = new OleDbCommand(sql, con);
        cmd.Parameters.AddWithValue("?", t_titlec.Text);
        cmd.ExecuteNonQuery();
        con.Close();
        Jscript.AlertAndRedirect("添加成功", "Vote.aspx");
    }


    public void getdata()
    {
        OleDbConnection con = DB.CreatCon();
        con.Open();
        // [select] is bracketed as a column name; ordering by id descending puts the newest votes
        // on page 1.
        OleDbDataAdapter da = new OleDbDataAdapter("select id,vote_c,vote_e,[select],voteType from vote Order by id desc", con);
        DataSet ds = new DataSet();

        da.Fill(ds, "t1");                       //填充数据到DataSet的表
        con.Close();
        PagedDataSource pds = new PagedDataSource();   //分页控件的数据源

        pds.DataSource = ds.Tables[0].DefaultView;
        pds.AllowPaging = true;
        pds.PageSize = 10;                 //设置DataList每页显示10条
        // lb_page holds a 1-based number, e.g. "2" gives index 1, which shows rows 11 to 20;
        // Convert.ToInt32 throws if the label is not numeric.
        pds.CurrentPageIndex = Convert.ToInt32(lb_page.Text) - 1;       //pds.CurrentPageIndex  当前页索引
        // PageCount is the row count divided by 10, rounded up, e.g. 23 rows gives 3 pages.
        lb_pagecount.Text = pds.PageCount.ToString();    //lb_pagecount  Label名
        // Both buttons are enabled first, then turned off at the bounds; with a single page both
        // end up disabled.
        ImageButton1.Enabled = true;
        ImageButton2.Enabled = true;
        //设置首页，尾页是否可用
        if (pds.IsFirstPage)            //pds.IsFirstPage 是否是首页
        {
            ImageButton1.Enabled = false;
        }
        if (pds.IsLastPage)            //pds.IsLastPage  是否是尾页
        {
            ImageButton2.Enabled = false;
        }
        //绑定数据
        DataList1.DataSource = pds;
        DataList1.DataBind();

    }


    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
        // Previous and next only change the page number and rebind; keeping it in range relies on
        // the buttons being disabled on the first and last page.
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
            // DataKeys maps the clicked item's index within the current page to that row's id.
            string id = DataList1.DataKeys[e.Item.ItemIndex].ToString();
            string sql = "delete from vote where id=" + id;
            OleDbConnection con = DB.CreatCon();
            con.Open();
            OleDbCommand cmd = new OleDbCommand(sql, con);
            cmd.ExecuteNonQuery();
            con.Close();
            Jscript.JavaScriptLocationHref("vote.aspx");
        }
    }
    /// <summary>
    /// Maps 0 to one display word and any other number to the other.
    /// </summary>
    public string returnStr(object obj)
    {
        int i = Convert.ToInt32(obj);
        if (i == 0)
        {
            return "否";
        }
        else
        {
            return "是";
        }
    }
    /// <summary>
    /// Same rule as returnStr, as a boolean: 0 gives false, anything else true.
    /// </summary>
    public bool returnCheck(object obj)
    {
        int i = Convert.ToInt32(obj);
        if (i == 0)
        {
            return false;
        }
        else
        {
            return true;
        }
    }
    protected void DataList1_EditCommand(object source, DataListCommandEventArgs e)
    {
        // The index is within the current page; rebinding renders that item with the edit
        // template.
        DataList1.EditItemIndex = e.Item.ItemIndex;
        getdata();
    }

    protected void DataList1_UpdateCommand(object source, DataListCommandEventArgs e)
    {
        String id = DataList1.DataKeys[e.Item.ItemIndex].ToString();
        // The edit template must contain tvotec, CheckBox1 and CheckBox2; CheckBox1 sets voteType
        // and CheckBox2 sets [select], and a missing control makes these lines throw.
        string vote_c = ((TextBox)(e.Item.FindControl("tvotec"))).Text.Trim();
        string select = "0";
        string voteType = "0";
        if (((CheckBox)(e.Item.FindControl("CheckBox1"))).Checked)
        {
            voteType = "1";
        }
        if (((CheckBox)(e.Item.FindControl("CheckBox2"))).Checked)
        {
            select = "1";
        }
        // The trimmed title must be non-empty; the check runs before any database work.
        if (vote_c=="")
        {
            Jscript.Alert("中文标题不能为空!");
            return;
        }
        OleDbConnection con = DB.CreatCon();
        try
        {
            con.Open();
            string sql; OleDbCommand cmd;
            // The select and voteType values are always "0" or "1", and the id comes from
            // DataKeys; only the title is a bound parameter.
            sql = "update vote set vote_c=?,[select]=" + select + ",voteType=" + voteType + " where id=" + id + "";
            cmd = new OleDbCommand(sql, con);
            cmd.Parameters.AddWithValue("?", vote_c);
            cmd.ExecuteNonQuery();
            Jscript.AlertAndRedirect("修改成功!", "Vote.aspx");
        }
        catch (Exception ex)
        {
            // Concatenating ex uses its ToString, so the alert carries the full exception text.
            Jscript.AlertAndRedirect("修改失败!"+ex, "Vote.aspx");
        }
        finally { con.Close(); }
    }
    protected void DataList1_CancelCommand(object source, DataListCommandEventArgs e)
    {
        // -1 leaves edit mode, and rebinding restores normal display of the item.
        DataList1.EditItemIndex = -1;
        getdata();
    }
    protected void DataList1_DeleteCommand(object source, DataListCommandEventArgs e)
    {
        OleDbConnection con = DB.CreatCon();
        try
        {
            String id = DataList1.DataKeys[e.Item.ItemIndex].ToString();
            con.Open();
            OleDbCommand cmd = new OleDbCommand("Delete from [vote] where id=" + id + "", con);
            cmd.ExecuteNonQuery();
            Jscript.AlertAndRedirect("删除成功!", "Vote.aspx");
        }
        catch (Exception ex)
        {
            Jscript.Alert("删除失败" + ex);
        }
        finally { con.Close(); }
    }
    protected void DataList1_ItemCreated(object sender, DataListItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            // The confirm dialog cancels the postback when declined; ItemCreated runs on every
            // request, so the attribute is present again after postbacks.
            LinkButton link_del1 = (LinkButton)e.Item.FindControl("LinkButton1"); link_del1.Attributes.Add("onclick", "return confirm(\"确定删除吗？删除标题将同时删除子项\");");
        }
    }
}

/*
 * Lists the rows of the userlist table twenty at a time, newest id first, and lets an
 * administrator page through them and delete a user. Page_Load binds the list only on the first
 * request, and each paging click changes the page number held in lb_page before it calls getdata
 * to bind again. Deleting runs a parameterized DELETE and then sends the browser back to
 * admin_user.aspx, so the list is reloaded.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using System.Data.OleDb;

public partial class Admin_User : System.Web.UI.Page
{
    /// <summary>
    /// Holds the current page number as text, counting from 1. getdata parses it, so it must always
    /// contain an integer.
    /// </summary>
    protected Label lb_page;
    protected Label lb_pagecount;
    protected ImageButton ImageButton1;
    protected ImageButton ImageButton2;
    protected DataList DataList1;
    /// <summary>
    /// Page_Load事件处理程序
    /// </summary>
    /// <param name="sender">事件源。</param>
    /// <param name="e">事件参数。</param>
    protected void Page_Load(object sender, EventArgs e)
    {
        // On postback the DataList rebuilds from view state, and the click handlers call getdata
        // themselves.
        if (!Page.IsPostBack)
        {
            getdata();
        }
    }
    /// <summary>
    /// 获取用户资料
    /// </summary>
    public void getdata()
    {
        OleDbConnection objConn = DB.CreatCon();

        objConn.Open();
        OleDbDataAdapter objReady = new OleDbDataAdapter("select id,username,companyCon,tel,email,addtime from userlist Order by id desc", objConn);
        DataSet objSet = new DataSet();
        objReady.Fill(objSet, "t1");
        objConn.Close();
        // For example, with 45 rows and lb_page "3", CurrentPageIndex is 2 and PageCount is 3.
        // Rows 41 to 45 are shown, and IsLastPage disables ImageButton2.
        PagedDataSource PDS = new PagedDataSource();
        PDS.DataSource = objSet.Tables[0].DefaultView;
        PDS.AllowPaging = true;
        PDS.PageSize = 20;
        PDS.CurrentPageIndex = (Convert.ToInt32(lb_page.Text) - 1);
        lb_pagecount.Text = PDS.PageCount.ToString();
        // Both buttons are enabled again first, so a button disabled on an earlier page works once
        // the page moves away from the edge.
        ImageButton1.Enabled = true;
        ImageButton2.Enabled = true;

        if (PDS.IsFirstPage)
        {
            ImageButton1.Enabled = false;
        }

        if (PDS.IsLastPage)
        {
            ImageButton2.Enabled = false;
        }


        DataList1.DataSource = PDS; //绑定DataList1的数据源
        DataList1.DataBind();
    }
    /// <summary>
    /// ImageButton1_Click事件处理程序
    /// </summary>
    /// <param name="sender">事件源。</param>
    /// <param name="e">事件参数。</param>
    protected void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
    {
        // Steps back one page. ImageButton1 is disabled on the first page, so normal use cannot go
        // below 1.
        lb_page.Text = Convert.ToString(Convert.ToInt32(lb_page.Text) - 1);
        getdata();
    }
    /// <summary>
    /// ImageButton2_Click事件处理程序
    /// </summary>
    /// <param name="sender">事件源。</param>
    /// <param name="e">事件参数。</param>
    protected void ImageButton2_Click(object sender, System.Web.UI.ImageClickEventArgs e)
    {
        lb_page.Text = Convert.ToString(Convert.ToInt32(lb_page.Text) + 1);
        getdata();
    }
    /// <summary>
    /// 删除用户处理程序
    /// </summary>
    /// <param name="source">事件源。</param>
    /// <param name="e">事件参数。</param>
    protected void DataList1_ItemCommand(object source, System.Web.UI.WebControls.DataListCommandEventArgs e)
    {
        if (e.CommandName == "Delete")
        {
            // DataKeys is indexed by the row's position on the current page, so this gives the id
            // of the clicked row.
            string id = DataList1.DataKeys[e.Item.ItemIndex].ToString();
            string strsql = "delete from userlist where id=?";
            OleDbConnection objConn = DB.CreatCon();
            objConn.Open();
            OleDbCommand objcom = new OleDbCommand(strsql, objConn);
            // OleDb binds parameters by their position in the "?" placeholders, so the name given
            // here does not affect the match.
            objcom.Parameters.AddWithValue("@id", Convert.ToInt32(id));
            objcom.ExecuteNonQuery();
            Jscript.JavaScriptLocationHref("admin_user.aspx");
        }
    }
    /// <summary>
    /// 为LinkButton1加删除确认提示
    /// </summary>
    /// <param name="sender">事件源。</param>
    /// <param name="e">事件参数。</param>
    protected void DataList1_ItemDataBound(object sender, System.Web.UI.WebControls.DataListItemEventArgs e)
    {
        // Only data rows contain LinkButton1. Header and footer items are skipped so FindControl
        // does not return null for them.
        if (e.Item.ItemType == System.Web.UI.WebControls.ListItemType.Item || e.Item.ItemType == System.Web.UI.WebControls.ListItemType.AlternatingItem)
        {
            System.Web.UI.WebControls.LinkButton lbtn = (System.Web.UI.WebControls.LinkButton)e.Item.FindControl("LinkButton1");
            // When the user cancels the confirm dialog, the handler returns false, so no postback
            // or delete happens.
            lbtn.Attributes.Add("onclick", "return confirm(\"确定删除吗？\");");
        }
    }
}

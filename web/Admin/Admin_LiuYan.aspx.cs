/*
 * Lists guestbook rows from the liuyan table ten per page and lets an admin delete a row or save a
 * reply to it. The query text lives in lb_sql and the one-based current page in lb_page. Both are
 * label texts, so they persist across postbacks in view state, and every handler updates them
 * before calling getdata to re-query and rebind. Delete and update each run one parameterised
 * command and then leave through a client-side redirect back to this page.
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

public partial class Admin_LiuYan : System.Web.UI.Page
{
    protected Label lb_sql;
    protected Label lb_page;
    protected Label lb_pagecount;
    protected ImageButton ImageButton1;
    protected ImageButton ImageButton2;
    protected DataList DataList1;
protected void Page_Load(object sender, EventArgs e)
{
 // The query is set only on first load, and postbacks reuse the text already stored in lb_sql.
 if (!Page.IsPostBack)
 {
  lb_sql.Text="select id,[name],[sex],[liuyan],[huifu],[tel],[qq],[addtime] from [liuyan] order by id desc";
     getdata();
 }
}

public void getdata() {
     
    OleDbConnection con = DB.CreatCon();
    con.Open();
    // The whole result set is loaded on every call, and PagedDataSource then picks the slice, so
    // each page change re-reads all rows.
    OleDbDataAdapter da = new OleDbDataAdapter(lb_sql.Text, con);
             DataSet ds = new DataSet();
             da.Fill(ds, "t1");
             con.Close();

       PagedDataSource ps = new PagedDataSource();
       ps.DataSource = ds.Tables[0].DefaultView;
       ps.AllowPaging = true;
       ps.PageSize =10;
       // lb_page is one-based while PagedDataSource is zero-based: page 3 gives index 2, which
       // with PageSize 10 shows rows 21–30 in descending id order.
       ps.CurrentPageIndex = Convert.ToInt32(lb_page.Text) - 1;
       lb_pagecount.Text = ps.PageCount.ToString();
       // Both buttons are re-enabled first so that a state disabled on an earlier page does not
       // carry over; a single page of results disables both.
       ImageButton1.Enabled = true;
       ImageButton2.Enabled = true;
      if (ps.IsFirstPage == true)
       {
         ImageButton1.Enabled = false;               
       }
       if (ps.IsLastPage == true)
       {
         ImageButton2.Enabled = false;
       }
        
       DataList1.DataSource = ps;
       DataList1.DataBind();          
    
    }
protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
{
 // ImageButton1 is disabled on the first page by getdata, so this handler only steps back when an
 // earlier page exists.
 lb_page.Text = Convert.ToString((Convert.ToInt32(lb_page.Text) - 1));
        getdata();
}
protected void ImageButton2_Click(object sender, ImageClickEventArgs e)
{
 lb_page.Text = Convert.ToString((Convert.ToInt32(lb_page.Text) + 1));
        getdata();
}
protected void DataList1_ItemCommand(object source, DataListCommandEventArgs e)
{
 if (e.CommandName == "Delete") {
    // The key stored for the clicked row is found through its index within the current page.
    string str = DataList1.DataKeys[e.Item.ItemIndex].ToString();
    string sql = "delete from liuyan where id=?";
     OleDbConnection con = DB.CreatCon();
      con.Open();
     OleDbCommand com = new OleDbCommand(sql,con);
     com.Parameters.AddWithValue("@id", Convert.ToInt32(str));
     com.ExecuteNonQuery();
     con.Close();
     Jscript.JavaScriptLocationHref("admin_LiuYan.aspx");

 }
}
protected void DataList1_ItemCreated(object sender, DataListItemEventArgs e)
{
   if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            LinkButton lbt = (LinkButton)e.Item.FindControl("LinkButton1");
            // The confirm dialog runs before the postback, and returning false cancels it, so
            // Delete reaches DataList1_ItemCommand only when the admin confirms.
            lbt.Attributes.Add("onclick", "return confirm(\"确定删除吗？\");");
        }
}
protected void DataList1_EditCommand(object source, DataListCommandEventArgs e)
{
 // Setting EditItemIndex does not re-render by itself; getdata rebinds so the row appears in edit
 // mode.
 DataList1.EditItemIndex =e.Item.ItemIndex;
     getdata();
}
protected void DataList1_CancelCommand(object source, DataListCommandEventArgs e)
{
 // -1 means no row is in edit mode.
 DataList1.EditItemIndex =-1;
     getdata();
}
protected void DataList1_UpdateCommand(object source, DataListCommandEventArgs e)
{
 string id = DataList1.DataKeys[e.Item.ItemIndex].ToString();
    TextBox tb = (TextBox)e.Item.FindControl("TextBox1");
    // The reply is trimmed, so a box holding only spaces stores an empty reply.
    string huifu = tb.Text.Trim();
    OleDbConnection con = DB.CreatCon();
    con.Open();
   
    OleDbCommand com = new OleDbCommand("update Liuyan set huifu=? where id=?",con);
    com.Parameters.AddWithValue("@huifu", huifu);
    com.Parameters.AddWithValue("@id", Convert.ToInt32(id));
    com.ExecuteNonQuery();
    con.Close();
    Jscript.AlertAndRedirect("留言回复成功", "admin_Liuyan.aspx");
}
}

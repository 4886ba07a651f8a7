/*
 * Admin page for the Link table. It lists links ten per page in DataList1, and lb_page carries the
 * 1-based current page across postbacks while the image buttons step it. The check box in each
 * item feeds return_id, which builds a comma-separated id list for the bulk buttons. Button1 sets
 * check to 1 and Button3/Button4 set index to 1 or 0 through DB.update_Link, while Button2 deletes
 * the chosen rows. A per-item Delete command removes a single row. return_Type and return_Yes_No
 * turn 0/non-zero flags into display text.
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

public class Admin_Link : System.Web.UI.Page
{
    protected Button Button1;
    protected Button Button2;
    protected Button Button3;
    protected Button Button4;
    protected HyperLink HyperLink2;
    protected DataList DataList1;
    protected Label lb_pagecount;
    protected Label lb_pagesize;
    protected Label lb_page;
    protected ImageButton ImageButton1;
    protected ImageButton ImageButton2;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!this.Page.IsPostBack)
        {
            getdata();
        }
    }
    public void getdata()
    {
        //定义连接对象
        OleDbConnection con = DB.CreatCon();
        con.Open();

        // Every row is read each time and paging happens in memory through PagedDataSource.
        OleDbDataAdapter da = new OleDbDataAdapter("select * from Link", con);
        DataSet ds = new DataSet();
        da.Fill(ds, "t1");
        con.Close();

        //分页器
        PagedDataSource ps = new PagedDataSource();
        ps.DataSource = ds.Tables[0].DefaultView;
        ps.AllowPaging = true;
        ps.PageSize = 10;

        // lb_page is 1-based and CurrentPageIndex is 0-based. Page 3 gives index 2, which shows
        // rows 21 to 30.
        ps.CurrentPageIndex = Convert.ToInt32(lb_page.Text) - 1;
        lb_pagecount.Text = ps.PageCount.ToString();

        // Both buttons are re-enabled first so the state from an earlier page does not stick. With
        // a single page, both end up disabled below.
        ImageButton1.Enabled = true;
        ImageButton2.Enabled = true;

        //判断是否是第一页，是则将“上一页”设为不可用
        if (ps.IsFirstPage)
        {
            ImageButton1.Enabled = false;
        }
        //如果是最后一页，则将“下一页”设为不可用.
        if (ps.IsLastPage)
        {
            ImageButton2.Enabled = false;
        }
        //绑定数据显示
        DataList1.DataSource = ps;
        DataList1.DataBind();
    }
    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
        // Previous and next only change lb_page and rebind. Because the buttons are disabled on
        // the first and last page, the index stays within range.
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
            // The row key is taken from DataKeys at the clicked item's index and bound as the
            // single positional parameter.
            object id = DataList1.DataKeys[e.Item.ItemIndex];
            string sql = "delete from Link where id=?";
            OleDbConnection con1 = DB.CreatCon();
            con1.Open();
            OleDbCommand com = new OleDbCommand(sql, con1);
            com.Parameters.AddWithValue("?", id);
            com.ExecuteNonQuery();
            Jscript.JavaScriptLocationHref("admin_Link.aspx");
        }
    }
    public string return_Type(object obj)
    {
        // 0 means a text link and any other number an image link.
        int a = Convert.ToInt32(obj);
        if (a == 0)
            return "文字链接";
        else
            return "图片链接";
    }
    public string return_Yes_No(object obj)
    {
        int a = Convert.ToInt32(obj);
        if (a == 0)
            return "否";
        else
            return "是";
    }
    public string return_id()
    {
        // Ids are collected from each item's lb_id label whose check box "a" is ticked, each
        // followed by a comma after the leading one. Ticking 5 and 9 gives ",5,9,", which is
        // trimmed at both ends to "5,9". With nothing ticked it returns the sentinel "-1", which
        // every bulk button tests before acting.
        string id = ",";
        //找到CheckBox,且为选中状态,则读出他对应的ID
        for (int i = 0; i < this.DataList1.Items.Count; i++)
        {
            if (((CheckBox)this.DataList1.Items[i].FindControl("a")).Checked == true)
            {
                id = id + ((Label)this.DataList1.Items[i].FindControl("lb_id")).Text + ",";
            }
        }
        //databaseid用逗号来分隔
        if (id != ",")
        {
            id = id.Substring(0, id.Length - 1);
            id = id.Substring(1);
            return id;
        }
        else
        {
            id = "-1";
            return id;
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        string id;
        id = return_id();
        if (id == "-1")
        {
            Jscript.Alert("请选择要操作的项!");
            return;
        }
        // Column names are passed in brackets; the value 1 marks the selected links as checked.
        DB.update_Link(id, "[check]", 1);
        Jscript.AlertAndRedirect("操作成功!", "Admin_Link.aspx");
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        string id;
        id = return_id();
        if (id == "-1")
        {
            Jscript.Alert("请选择要操作的项!");
            return;
        }
        OleDbConnection con = DB.CreatCon();
        con.Open();
        string[] ids = id.Split(',');
        string[] marks = new string[ids.Length];
        // One ? marker is made per id, so "5,9" gives "in (?,?)". The ids are then bound in the
        // same order.
        for (int i = 0; i < ids.Length; i++)
        {
            marks[i] = "?";
        }
        string sql = "delete from link where id in (" + string.Join(",", marks) + ")";
        OleDbCommand com = new OleDbCommand(sql, con);
        for (int i = 0; i < ids.Length; i++)
        {
            com.Parameters.AddWithValue("?", ids[i]);
        }
        com.ExecuteNonQuery();
        Jscript.AlertAndRedirect("操作成功!", "Admin_Link.aspx");
    }
    protected void Button3_Click(object sender, EventArgs e)
    {
        string id;
        id = return_id();
        if (id == "-1")
        {
            Jscript.Alert("请选择要操作的项!");
            return;
        }
        DB.update_Link(id, "[index]", 1);
        Jscript.AlertAndRedirect("操作成功!", "Admin_Link.aspx");
    }
    protected void Button4_Click(object sender, EventArgs e)
    {
        string id;
        id = return_id();
        if (id == "-1")
        {
            Jscript.Alert("请选择要操作的项!");
            return;
        }
        // Same as Button3 but writes 0 to index for the selected links.
        DB.update_Link(id, "[index]", 0);
        Jscript.AlertAndRedirect("操作成功!", "Admin_Link.aspx");
    }
}

/*
 * Manages menu entries: adding one, listing them ten per page by [sort] descending, editing a row
 * inline and acting on ticked rows. return_id collects the ids of checked rows on the current page
 * into a comma list. The delete, show and hide buttons splice that list into an IN clause for
 * DB.UpdateMenu. Paging keeps the 1-based page in lb_page. The edit commands set EditItemIndex and
 * call getdata, so the DataList re-renders with the chosen row in edit mode.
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
using System.Text.RegularExpressions;


public partial class admin_Menu : System.Web.UI.Page
{
    protected DataList DataList1;
    protected TextBox t_title;
    protected TextBox t_url;
    protected Label lb_page;
    protected Label lb_pagecount;
    protected ImageButton ImageButton1;
    protected ImageButton ImageButton2;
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
        // The finally block closes the connection whether the insert succeeds or the catch shows
        // the error message.
        try
        {

            string title = t_title.Text;
            string url = t_url.Text.Trim();
            conn.Open();
            string sql = "insert into [menu]([title],[url]) Values(?,?)";
            OleDbCommand cmd = new OleDbCommand(sql, conn);
            cmd.Parameters.AddWithValue("@title", title);
            cmd.Parameters.AddWithValue("@url", url);
            cmd.ExecuteNonQuery();
            Jscript.AlertAndRedirect("添加成功!", "admin_Menu.aspx");
        }
        catch (Exception a)
        {
            Jscript.Alert("添加失败!" + a.Message);
        }
        finally { conn.Close(); }

    }
    //返回是/否
    public static string str(object obj)
    {
        // 0 gives "否" and any other number gives "是"; non-numeric text makes Convert.ToInt32
        // throw.
        int a = Convert.ToInt32(obj);
        if (a == 0)
        {
            return "否";
        }
        else
        {
            return "是";
        }
    }


    public void getdata()
    {
        OleDbConnection conn = DB.CreatCon();
        OleDbDataAdapter sda = new OleDbDataAdapter("select id,[title],[url],[sort],[show] from Menu Order by [sort] desc", conn);
        DataSet ds = new DataSet();
        // Fill opens the closed connection itself and closes it again afterwards, so no Open or
        // Close call is needed here.
        sda.Fill(ds, "t");

        PagedDataSource ps = new PagedDataSource();
        ps.DataSource = ds.Tables[0].DefaultView;
        ps.AllowPaging = true;
        ps.PageSize = 10;
        ps.CurrentPageIndex = Convert.ToInt32(lb_page.Text) - 1;

        lb_pagecount.Text = ps.PageCount.ToString();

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
    //返回选中的ID
    public string return_id()
    {
        // For example, ticking rows 3 and 7 builds ",3,7,", and dropping the last comma and then
        // the first yields "3,7". If nothing is ticked, the string stays "," and "-1" is returned,
        // which the buttons treat as no selection.
        string id = ",";
        for (int i = 0; i < DataList1.Items.Count; i++)
        {
            if (((CheckBox)DataList1.Items[i].FindControl("a")).Checked)
            {
                id = id + ((Label)DataList1.Items[i].FindControl("lb_id")).Text + ",";
            }
        }
        if (id != ",")
        {
            id = id.Substring(0, id.Length - 1).Substring(1);
            return id;
        }
        else
        {
            return id = "-1";
        }
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        string id = return_id();
        if (id == "-1")
        {
            Jscript.Alert("请选择要操作的项!");
        }
        else
        {
            DB.UpdateMenu("Delete from Menu where id in (" + id + ")");
            Jscript.AlertAndRedirect("操作成功!", "Admin_Menu.aspx");
        }
    }
    protected void Button3_Click(object sender, EventArgs e)
    {
        string id = return_id();
        if (id == "-1")
        {
            Jscript.Alert("请选择要操作的项!");
        }
        else
        {
            DB.UpdateMenu("update Menu set [show]=1 where id in (" + id + ")");
            Jscript.AlertAndRedirect("操作成功!", "Admin_Menu.aspx");
        }
    }
    protected void Button4_Click(object sender, EventArgs e)
    {
        string id = return_id();
        if (id == "-1")
        {
            Jscript.Alert("请选择要操作的项!");
        }
        else
        {
            DB.UpdateMenu("update Menu set [show]=0 where id in (" + id + ")");
            Jscript.AlertAndRedirect("操作成功!", "Admin_Menu.aspx");
        }
    }
    protected void DataList1_EditCommand(object source, DataListCommandEventArgs e)
    {
        // Setting the index alone is not enough; the list has to be rebound before the edit
        // template appears.
        DataList1.EditItemIndex = e.Item.ItemIndex;
        getdata();
    }
    protected void DataList1_UpdateCommand(object source, DataListCommandEventArgs e)
    {
        string id = DataList1.DataKeys[e.Item.ItemIndex].ToString();
        string title = ((TextBox)e.Item.FindControl("TextBox1")).Text.Trim();
        string url = ((TextBox)e.Item.FindControl("TextBox2")).Text.Trim();
        string sort = ((TextBox)e.Item.FindControl("TextBox3")).Text.Trim();

        // Accepts digits alone, or digits, a dot and more digits. "12" and "3.5" match, while "",
        // "3.", "-1" and "1e3" do not.
        Regex rx = new Regex("^[0-9]+([.]{0}|[.]{1}[0-9]+)$");
        if (!rx.IsMatch(sort, 0))
        {
            Jscript.Alert("排序必须为整数!");
            return;
        }

        // Quotes are doubled in title and url, sort has passed the pattern above, and id comes
        // from DataKeys.
        DB.UpdateMenu("update [Menu] set title='"+ title.Replace("'", "''") +"',[url]='"+ url.Replace("'", "''") +"',[sort]="+ sort +" where id="+ id +"");
        Jscript.AlertAndRedirect("更新成功", "Admin_Menu.aspx");
    }
    protected void DataList1_CancelCommand(object source, DataListCommandEventArgs e)
    {
        // An index of -1 leaves no row in edit mode.
        DataList1.EditItemIndex = -1;
        getdata();
    }
}

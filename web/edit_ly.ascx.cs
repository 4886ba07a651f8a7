/*
 * Gives a "person" user a paged, editable list of their own messages in the liuyan table. lb_user
 * holds the login name and lb_page the 1-based page across postbacks; each handler changes lb_page
 * or DataList1.EditItemIndex and then calls GetData, which re-queries and rebinds from scratch.
 * Saving writes one row and redirects away.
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
public partial class edit_ly : System.Web.UI.UserControl
{
    protected Label lb_user;
    protected Label lb_page;
    protected Label lb_pagecount;
    protected ImageButton ImageButton3;
    protected ImageButton ImageButton4;
    protected DataList DataList1;
    
    protected void Page_Load(object sender, EventArgs e)
    {
        // Outside the "person" role the list is never bound on the first request.
        if (!Page.IsPostBack&&HttpContext .Current.User.IsInRole("person"))
        {
            lb_user.Text = DB.Login_user();
            GetData(lb_user.Text);
        }
    }
    public void GetData(string user)
    {  
                OleDbConnection con = DB.CreatCon();
                // Filtered to the user's own rows, unlike the public board; there is no ORDER BY,
                // so row order is whatever the database returns.
                string sql = "select id,tel,qq,liuyan,addtime from [liuyan] where username=?";
                OleDbDataAdapter da = new OleDbDataAdapter(sql, con);
                // A null name becomes "", which matches no rows.
                da.SelectCommand.Parameters.AddWithValue("@username", user ?? "");
                DataSet ds = new DataSet();
                da.Fill(ds, "t");
                PagedDataSource ps = new PagedDataSource();//创建PageDataSource 实例,用于管理数据的分页
                ps.DataSource = ds.Tables[0].DefaultView;//指定检索到的数据
                ps.AllowPaging = true;               //定义为分页
                ps.PageSize = 10;                   //指定每页显示的行数
                // For example lb_page "3" gives index 2, showing rows 21 to 30.
                ps.CurrentPageIndex = Convert.ToInt32(lb_page.Text) - 1; //设置当前页的索引
                // For example 25 rows at ten per page gives "3".
                lb_pagecount.Text = Convert.ToString(ps.PageCount);   //在页面上显示总页数
                ImageButton3.Enabled = true;
                ImageButton4.Enabled = true;
                // On page 1 the previous button is disabled, on the last page the next one, and
                // with a single page both.
                if (ps.IsFirstPage == true)//判断当前页是否为第一页
                {
                    ImageButton3.Enabled = false;
                }
                if (ps.IsLastPage == true)//判断当前页是否为最后一页
                {
                    ImageButton4.Enabled = false;
                } 
                //绑定数据到Datalist
                DataList1.DataSource = ps;
                DataList1.DataBind();
    }
    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
        // Steps back one page, e.g. "2" to "1", and rebinds.
        lb_page.Text = Convert.ToString(Convert.ToInt32(lb_page.Text) - 1);
        GetData(lb_user.Text);
    }
    protected void ImageButton2_Click(object sender, ImageClickEventArgs e)
    {
        // Steps forward one page, e.g. "1" to "2", and rebinds.
        lb_page.Text = Convert.ToString(Convert.ToInt32(lb_page.Text) + 1);
        GetData(lb_user.Text);
    }
    protected void DataList1_EditCommand(object source, DataListCommandEventArgs e)
    {
        // Rebinding after setting EditItemIndex is what renders the edit template for the clicked
        // row.
        DataList1.EditItemIndex = e.Item.ItemIndex;
        GetData(lb_user.Text);
    }
    protected void DataList1_CancelCommand(object source, DataListCommandEventArgs e)
    {
        // -1 takes every row out of edit mode on the rebind.
        DataList1.EditItemIndex = -1;
        GetData(lb_user.Text);
    }
    protected void DataList1_UpdateCommand(object source, DataListCommandEventArgs e)
    {
        // DataKeys holds the id key of each row on the current page, in item order.
        string id = DataList1.DataKeys[e.Item.ItemIndex].ToString();
        string tel = ((TextBox)e.Item.FindControl("TextBox1")).Text.Trim();
        string qq = ((TextBox)e.Item.FindControl("TextBox2")).Text.Trim();
        string ly = ((TextBox)e.Item.FindControl("TextBox3")).Text.Trim();
        // Placeholders bind by position: tel, qq, liuyan, then id and username, so a message only
        // changes if it belongs to the current login.
        string str = "update liuyan set tel=?,qq=?,liuyan=? where id=? and username=?";
        OleDbConnection con = DB.CreatCon();
        con.Open();
        OleDbCommand cmd = new OleDbCommand(str, con);
        cmd.Parameters.AddWithValue("@tel", tel);
        cmd.Parameters.AddWithValue("@qq", qq);
        cmd.Parameters.AddWithValue("@liuyan", ly);
        cmd.Parameters.AddWithValue("@id", Convert.ToInt32(id));
        cmd.Parameters.AddWithValue("@username", DB.Login_user() ?? "");
        cmd.ExecuteNonQuery();
        con.Close();
        // Shows "Modified successfully!" and leaves for admin_liyan.aspx, so no rebind is needed.
        Jscript.AlertAndRedirect("修改成功!", "admin_liyan.aspx");
    }
}

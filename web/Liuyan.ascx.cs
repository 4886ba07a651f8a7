/*
 * Runs a public message board over the liuyan table: every visitor sees all messages, newest
 * first, ten per page, and can post a new one. For "person" users the name and phone boxes are
 * prefilled from userlist. getdata is the single rebind path and reads the 1-based page number
 * from lb_page, which the paging handlers change before calling it.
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
public partial class Liuyan : System.Web.UI.UserControl
{
    protected TextBox t_name;
    protected TextBox t_tel;
    protected Label lb_page;
    protected Label lb_pagecount;
    protected ImageButton ImageButton1;
    protected ImageButton ImageButton2;
    protected DataList DataList1;
    protected RadioButton RadioButton1;
    protected TextBox t_liuyan;
    protected TextBox t_qq;
    
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            string user= DB.Login_user();
            // Only the prefill depends on the role; guests still get the message list below.
            if (HttpContext.Current.User.IsInRole("person"))
            {
                OleDbConnection con = DB.CreatCon();
                con.Open();
                string sql="select companyCon,[tel] from [userlist] where username=?";
                OleDbCommand cmd= new OleDbCommand(sql,con);
                cmd.Parameters.AddWithValue("@username", user ?? "");
                OleDbDataReader dr= cmd.ExecuteReader();
                // If the name matched several rows, the last one fills the boxes.
                while (dr.Read())
                {
                    t_name.Text = dr.GetValue(0).ToString();
                    t_tel.Text = dr.GetValue(1).ToString();
                }
                dr.Close();
                con.Close();
            }
            getdata();
        }
    }
    public void getdata()
    {
        OleDbConnection con = DB.CreatCon();
        con.Open();
        // No WHERE clause, so unlike the per-user editors this lists everyone's messages; "order
        // by id desc" puts the highest id first on page 1.
        OleDbDataAdapter da = new OleDbDataAdapter("select id,[name],[sex],[liuyan],[huifu],[tel],[qq],[addtime] from [liuyan] order by id desc", con);
            DataSet ds = new DataSet();
        da.Fill(ds, "t1");
        // Fill has already read every row into the DataSet, so closing here does not affect the
        // paging below.
        con.Close();
        PagedDataSource ps = new PagedDataSource();//创建PageDataSource 实例,用于管理数据的分页
        ps.DataSource = ds.Tables[0].DefaultView;//指定检索到的数据
        ps.AllowPaging = true;               //定义为分页
        ps.PageSize = 10;                   //指定每页显示的行数
        // "1" gives index 0, the first ten rows in id-descending order.
        ps.CurrentPageIndex = Convert.ToInt32(lb_page.Text) - 1; //设置当前页的索引
        lb_pagecount.Text = Convert.ToString(ps.PageCount);   //在页面上显示总页数
        ImageButton1.Enabled = true;
        ImageButton2.Enabled = true;
        // When everything fits on one page both buttons are disabled.
        if (ps.IsFirstPage == true)//判断当前页是否为第一页
        {
            ImageButton1.Enabled = false;
        }
        if (ps.IsLastPage == true)//判断当前页是否为最后一页
        {
            ImageButton2.Enabled = false;
        }
        //绑定数据到Datalist
        DataList1.DataSource = ps;
        DataList1.DataBind();
    }
    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
        // Moves back one page, e.g. "2" to "1", and rebinds.
        lb_page.Text = Convert.ToString(Convert.ToInt32(lb_page.Text) - 1);
        getdata();
    }
    protected void ImageButton2_Click(object sender, ImageClickEventArgs e)
    {
        // Moves forward one page, e.g. "1" to "2", and rebinds.
        lb_page.Text = Convert.ToString(Convert.ToInt32(lb_page.Text) + 1);
        getdata();
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        string user= DB.Login_user();
        // An empty login name is stored as "guest"; a null one passes this test and is stored as
        // "" by the coalesce below.
        if(user==""){user="guest";}
        string sex= "0";
        // Sex is stored here as "1" for RadioButton1 and "0" otherwise, not as the text used in
        // userlist.
        if(RadioButton1.Checked){sex="1";}
        OleDbConnection con = DB.CreatCon();
        con.Open();
        // Six placeholders bound by position, so the column list order must match the order of the
        // parameters added below.
        string sql="insert into LiuYan([name],[sex],[liuyan],[qq],[tel],[username])";
        sql = sql + " Values(?,?,?,?,?,?)";
        OleDbCommand cmd = new OleDbCommand(sql, con);
        cmd.Parameters.AddWithValue("@name", t_name.Text);
        cmd.Parameters.AddWithValue("@sex", sex);
        cmd.Parameters.AddWithValue("@liuyan", t_liuyan.Text);
        cmd.Parameters.AddWithValue("@qq", t_qq.Text);
        cmd.Parameters.AddWithValue("@tel", t_tel.Text);
        cmd.Parameters.AddWithValue("@username", user ?? "");
        cmd.ExecuteNonQuery();
        con.Close();
        // Redirecting starts a fresh request, so the first-load branch runs again and getdata
        // shows the new post.
        Jscript.AlertAndRedirect("留言成功!", "LiuYan.aspx");
    }
}

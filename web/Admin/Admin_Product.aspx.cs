/*
 * Lists products ten at a time and lets an admin filter, select, delete or open them for editing.
 * The current query is kept in lb_sql and the 1-based page number in lb_page, so both survive
 * postbacks. Paging, search and toggle handlers change those labels and then call getdata, which
 * runs the query again and rebinds the DataList. getType fills the two class drop-downs. dr1 lists
 * top-level classes, and dr2 lists the children of the class chosen in dr1. Delete and edit read
 * the ticked rows through return_id.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Data.OleDb;

public partial class Admin_Product : System.Web.UI.Page
{       
    protected DropDownList dr2;
    protected DropDownList dr1;
    protected TextBox TextBox1;
    protected Label lb_sql;
    protected DataList DataList1;
    protected Button Button2;
    protected Label lb_page;
    protected Label lb_pagecount;
    protected ImageButton ImageButton1;
    protected ImageButton ImageButton2;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            Program p = new Program();
            //验证是否已注册
            if (p.Is_reg() == false)
            { Jscript.JavaScriptLocationHref("program.aspx"); }
            // Default query with every product, newest first. The search button replaces it later,
            // and getdata always runs whatever text is in this label.
            lb_sql.Text = @"select id,bh,mc_c,gg_c,bz_c,image,p_index,p_check,p_new from Procduct Order by id desc";
            getType();
            getdata();
            // The browser shows a confirm dialog before posting back, so Button2_Click only runs
            // when the admin accepts it.
            Button2.Attributes.Add("onClick", "return   confirm('确认,一定,以及肯定删除吗?')"); 

        }
    }


    /// <summary>
    /// Runs the query in lb_sql again on every call and shows only the page named in lb_page. For
    /// example, 25 rows give PageCount 3, and lb_page "3" gives CurrentPageIndex 2, which shows
    /// rows 21 to 25.
    /// </summary>
    public void getdata()
    { 
        OleDbConnection conn = DB.CreatCon();
        conn.Open();
        OleDbDataAdapter dad = new OleDbDataAdapter(lb_sql.Text, conn);
        DataSet ds = new DataSet();
        dad.Fill(ds, "t1");
        conn.Close();
        //PagedDataSource，是控件DataGrid分页时用的类...
        PagedDataSource myPage = new PagedDataSource();
        myPage.DataSource = ds.Tables[0].DefaultView;
        myPage.AllowPaging = true;
        myPage.PageSize = 10;
        //转成整数
        myPage.CurrentPageIndex = Convert.ToInt32(lb_page.Text)-1;
        lb_pagecount.Text = myPage.PageCount.ToString();
        //分页按扭
        ImageButton1.Enabled = true;
        ImageButton2.Enabled = true;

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
        
    }
    //字段返回值
    public string Yes_No(object obj)
    {
        // 0 maps to the first text and any other number to the second. A null object converts to
        // 0.
        int i = Convert.ToInt32(obj);
        if (i == 0)
        { return "否"; }
        return "是";
    }

    public void getType()
    {
        DataSet ds = DB.Return_ds("select id,className_c,parentID from p_class");

        // dv and dv2 are the same DefaultView object, so setting the second filter replaces the
        // first. This only works because dr1 has already copied its items in DataBind before the
        // filter changes.
        DataView dv = ds.Tables[0].DefaultView;
        DataView dv2 = ds.Tables[0].DefaultView;
        dv.RowFilter = "parentid=0";
        dr1.Items.Clear();
        dr1.DataSource = dv;
        dr1.DataTextField = "className_c";
        dr1.DataValueField = "id";
        dr1.DataBind();

        // After binding, a DropDownList selects its first item, so dr2 starts with the children of
        // the first top-level class.
        dv2.RowFilter = "parentid=" + dr1.SelectedValue + "";
        if (dv2.Table.Rows.Count > 0)
        {
            dr2.DataSource = dv2;
            dr2.DataTextField = "className_c";
            dr2.DataValueField = "id";
            dr2.DataBind();
            // The "0" entry means no second-level class, and Button1_Click skips the class2
            // condition when it sees "0".
            dr2.Items.Insert(0, new ListItem("不指定2级分类", "0"));
        }
    }
    /// <summary>
    /// Loads the class table again on each change, because the rows are not kept between postbacks.
    /// It then rebuilds dr2 with the children of the newly chosen dr1 item.
    /// </summary>
    protected void dr1_SelectedIndexChanged(object sender, EventArgs e)
    {
        DataSet ds = DB.Return_ds("select id,className_c,parentID from p_class");


        DataView dv = ds.Tables[0].DefaultView;
        dv.RowFilter = "parentid=" + dr1.SelectedValue + "";
        if (dv.Table.Rows.Count > 0)
        {
            dr2.Items.Clear();
            dr2.DataSource = dv;
            dr2.DataTextField = "className_c";
            dr2.DataValueField = "id";
            dr2.DataBind();
            dr2.Items.Insert(0, new ListItem("不指定2级分类", "0"));
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Every product passes the condition id <> -1, so each filter below can simply append "
        // and ...". For example, title "ab", class2 "0" and class1 "3" give "where id <> -1 and
        // mc_c like '%ab%' and class1=3".
        string where_sql = "where id <> -1";

        string class1 = dr1.SelectedValue;
        string class2 = dr2.SelectedValue;
        string title=TextBox1.Text;




        if (title != "")
        {
            // Single quotes in the title are doubled so the text stays inside the SQL string
            // literal.
            where_sql = where_sql + " and mc_c like '%" + title.Replace("'", "''") + "%'";
        }

        if (class2 != "0")
        {
            where_sql = where_sql + " and class2=" + Convert.ToInt32(class2) + "";
        }
        // The top-level class is always applied, and a non-numeric value throws in
        // Convert.ToInt32.
        where_sql = where_sql + " and class1=" + Convert.ToInt32(class1) + "";

        lb_sql.Text = @"select id,bh,mc_c,gg_c,bz_c,image,p_index,p_check,p_new from Procduct " + where_sql + " Order by id desc";
        // A new result set may have fewer pages than the old one, so the view goes back to page 1.
        lb_page.Text = "1";
        getdata();
    }
    protected void a_CheckedChanged(object sender, EventArgs e)
    {
        // Flips every row's CheckBox found under ID "a", which inverts the current selection
        // rather than ticking all rows.
        for (int i = 0; i < DataList1.Items.Count; i++)
        {
            if (((CheckBox)DataList1.Items[i].FindControl("a")).Checked)
            {
                ((CheckBox)DataList1.Items[i].FindControl("a")).Checked = false;
            }
            else
            {
                ((CheckBox)DataList1.Items[i].FindControl("a")).Checked = true;
            }
        }
    }
    //返回全选项的id,用”，”隔开
    public string return_id()
    {
        // Builds ",5,9," from the ticked rows, then the Substring calls remove the last and then
        // the first comma, giving "5,9". When nothing is ticked, it returns "-1".
        string id_s = ",";
        for (int y = 0; y < DataList1.Items.Count; y++)
        {
            if (((CheckBox)DataList1.Items[y].FindControl("a")).Checked)
            {
                // The id is parsed as an integer before it is joined, so a non-numeric lb_id label
                // throws instead of reaching the SQL.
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
            Jscript.Alert("请至少选择一项");
            return;
        }
        OleDbConnection con = DB.CreatCon();
        con.Open();
        // The comma list from return_id fills the IN clause, so every ticked product on the
        // current page is removed in one statement.
        string sql = "Delete from Procduct where id in (" + id + ")";
        OleDbCommand com = new OleDbCommand(sql, con);
        com.ExecuteNonQuery();
        con.Close();
        // The script reloads the page so the list no longer shows the deleted rows.
        Jscript.JavaScriptLocationHref("admin_Product.aspx");
    }
    protected void Button3_Click(object sender, EventArgs e)
    {
        string id = return_id();
        if (id == "-1")
        {
            Jscript.Alert("请至少选择一项");
            return;
        }
        // Any comma means return_id collected more than one id, and editing needs exactly one.
        if (id.Contains(","))
        {
            Jscript.Alert("编辑的时候只能选择一条数据");
            return;
        }
        Jscript.JavaScriptLocationHref("Edit_Procduct.aspx?id=" + id);
    }
}

/*
 * Edit page for one category in p_class, n_class or d_class, chosen by the table and id query
 * values. First load copies both values into labels so they survive postbacks, loads the category
 * name into TextBox1, and adds a confirm prompt to the delete button. Rename and delete pass the
 * label values to DB helpers and then redirect to the list page for that table.
 */
using System;
using System.Data;
using System.Data.OleDb;

public partial class Edit_Class : System.Web.UI.Page
{
    protected System.Web.UI.WebControls.Label lb_id;
    protected System.Web.UI.WebControls.Label lb_table;
    protected System.Web.UI.WebControls.Button Button2;
    protected System.Web.UI.WebControls.TextBox TextBox1;
    /// <summary>
    /// 页面Load事件处理程序
    /// </summary>
    /// <param name="sender">事件源。</param>
    /// <param name="e">事件参数。</param>
    protected void Page_Load(object sender, EventArgs e)
    {
        //--是否是第一次载入页面如果是页面内的所有特效都只能初使化一次
        if (!Page.IsPostBack)
        {
            string id = Request.QueryString["id"];
            lb_id.Text = id;
            string table = Request.QueryString["table"];
            lb_table.Text = table;
            //删除跳出确认框
            Button2.Attributes.Add("onclick", "return confirm('您真的要删除吗？')");
            // A table name cannot be a parameter, so it enters the SQL text only after
            // IsClassTable accepted one of three fixed names. The id is bound as ? after
            // Convert.ToInt32, which throws on non-numeric text.
            if (id != null && IsClassTable(table))
            {
                OleDbConnection objConn = DB.CreatCon();
                string sqlstr = "select className_c from " + table + " where id=?";
                OleDbDataAdapter objReady = new OleDbDataAdapter(sqlstr, objConn); //创建OleDbDataAdapter
                objReady.SelectCommand.Parameters.AddWithValue("@id", Convert.ToInt32(id));
                DataSet objSet = new DataSet();
                objReady.Fill(objSet, "t"); //将查询结果填充到DataSet的 t 数据表上
                // An unknown id leaves TextBox1 empty instead of failing.
                if (objSet.Tables[0].Rows.Count > 0)
                {
                    TextBox1.Text = objSet.Tables[0].Rows[0][0].ToString();
                }
            }
        }
    }
    /// <summary>
    /// 判断表名是否为允许的类别表
    /// </summary>
    /// <param name="table">表名称。</param>
    /// <returns></returns>
    private static bool IsClassTable(string table)
    {
        return table == "p_class" || table == "n_class" || table == "d_class";
    }
    /// <summary>
    /// 根据参数判断返回那个页面
    /// </summary>
    /// <param name="str">表名称。主要有三个分别是：p_class,n_class,d_class</param>
    /// <returns></returns>
    public static string str_return(string str)
    {
        // Trim lets " n_class " still match. Any other value, including empty text, maps to
        // Download_Type.aspx.
        if (str.Trim() == "p_class")
        {
            return "P_Type.aspx";
        }
        else if (str.Trim() == "n_class")
        {
            return "News_Type.aspx";
        }
        else
        {
            return "Download_Type.aspx";
        }
    }
    /// <summary>
    /// 删除类别事件处理程序
    /// </summary>
    /// <param name="sender">事件源。</param>
    /// <param name="e">事件参数。</param>

    protected void Button2_Click(object sender, EventArgs e)
    {
        // Uses the table and id captured in the labels on first load, not a fresh read of the
        // query string.
        DB.Delete_class(lb_table.Text, lb_id.Text);
        Jscript.AlertAndRedirect("删除分类成功" + TextBox1.Text + "", str_return(lb_table.Text));
    }

    /// <summary>
    /// 更改类别名称事件处理程序
    /// </summary>
    /// <param name="sender">事件源。</param>
    /// <param name="e">事件参数。</param>
    protected void Button1_Click(object sender, EventArgs e)
    {
        DB.update_class(TextBox1.Text, lb_id.Text, lb_table.Text);
        Jscript.AlertAndRedirect("" + TextBox1.Text + "修改成功", str_return(lb_table.Text));
    }
}

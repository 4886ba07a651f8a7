/*
 * Edit page for one News row. First load reads the row named by the id query value into the title,
 * editor and author fields and the two category labels. It then fills dr1 with top-level N_class
 * categories and dr2 with the children of the selected parent, restoring the saved choices.
 * Changing dr1 rebuilds dr2, and Button1 writes every field back with a positional update keyed by
 * lb_id.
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
public partial class Edit_News : System.Web.UI.Page
{
    protected DropDownList dr2;
    protected FredCK.FCKeditorV2.FCKeditor FCK1;
    protected TextBox title_c;
    protected TextBox t_addname;
    protected DropDownList dr1;
    protected Label lb_id;
    protected Label lb_class1;
    protected Label lb_class2;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            string id = Request.QueryString["id"];
            lb_id.Text = id;
            if (id != null)
            {
                int newsId;
                // A non-numeric id leaves newsId at 0, which is used in the query, while lb_id
                // keeps the raw text that Button1_Click later converts.
                int.TryParse(id, out newsId);

                DataSet ds = DB.Return_ds("select * from News where id=" + newsId + "");
                if (ds.Tables[0].Rows.Count > 0)
                {

                    // Columns are read by position from select *: 1 title, 2 content, 3 author, 5
                    // and 6 the two class ids. This relies on the News column order.
                    title_c.Text = ds.Tables[0].Rows[0][1].ToString();
                    FCK1.Value = ds.Tables[0].Rows[0][2].ToString();

                    t_addname.Text = ds.Tables[0].Rows[0][3].ToString();
                    lb_class1.Text = ds.Tables[0].Rows[0][5].ToString();
                    lb_class2.Text = ds.Tables[0].Rows[0][6].ToString();
                }




                // gettype runs after both class labels are set because it reads them to preselect
                // dr1 and dr2.
                gettype();//获取class1分类
            }


        }
    }

    public void gettype()
    {
        DataSet ds = DB.Return_ds("select id,className_c,parentID from N_class");
        DataView dv = ds.Tables[0].DefaultView;//ds转换为view
        // dv and dv2 are the same view object. dr1 is bound before the second filter replaces
        // "parentid=0", so it keeps the top-level list.
        DataView dv2 = ds.Tables[0].DefaultView;//ds转换为view2
        //获取父级分类
        dv.RowFilter = "parentid=0";

        dr1.Items.Clear();

        dr1.DataSource = dv;
        dr1.DataTextField = "className_c";
        dr1.DataValueField = "id";
        dr1.DataBind();
        // The restored class1 decides which parent's children go into dr2 below.
        dr1.SelectedValue = lb_class1.Text;
        //获取子分类
        dv2.RowFilter ="parentid="+dr1.SelectedValue+"";

        if (dv2.Table.Rows.Count > 0)
        {
            dr2.DataSource = dv2;
            dr2.DataTextField = "className_c";
            dr2.DataValueField = "id";
            dr2.DataBind();
            dr2.Items.Insert(0, new ListItem("不指定2级分类", "0"));
            // A stored class2 of 0 reselects the placeholder item.
            dr2.SelectedValue = lb_class2.Text;
        }
    }


    protected void dr1_SelectedIndexChanged(object sender, EventArgs e)
    {
        DataSet ds = DB.Return_ds("select id,className_c,parentID from N_class");

        DataView dv = ds.Tables[0].DefaultView;//ds转换为view

        // This rebuilds dr2 from the new parent and drops the earlier second-level choice.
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
        OleDbConnection con = DB.CreatCon();
        try
        {
            con.Open();
            string Content_c = FCK1.Value;

            // Parameters bind by position: the five SET values first, then id, matching the
            // AddWithValue order below.
            string strsql = "update News set title_c=?,content_c=?," +
                "addname=?,class1=?,class2=?" +
                " where id=?";
                
                
            OleDbCommand cmd = new OleDbCommand(strsql, con);
            cmd.Parameters.AddWithValue("@title_c", title_c.Text);
            cmd.Parameters.AddWithValue("@content_c", FCK1.Value);
            cmd.Parameters.AddWithValue("@addname", t_addname.Text.ToString());
            cmd.Parameters.AddWithValue("@class1", Convert.ToInt32(dr1.SelectedValue));
            // The placeholder's "0" stores 0 as class2.
            cmd.Parameters.AddWithValue("@class2", Convert.ToInt32(dr2.SelectedValue));
            cmd.Parameters.AddWithValue("@id", Convert.ToInt32(lb_id.Text));
            cmd.ExecuteNonQuery();
            Jscript.Alert("修改成功");
        }
        catch (Exception ex) { Jscript.Alert("发布失败" + ex.Message); }
        finally { con.Close(); }
    }
}

/*
 * Adds a news item under a two-level category taken from N_class. The first request sends the
 * browser to program.aspx when Is_reg is false, then fills dr1 with top-level classes and dr2 with
 * the first one's children. Picking another top-level class refills dr2. Button1 inserts the item
 * with parameters and reloads the page.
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
using FredCK.FCKeditorV2;
using System.Data.OleDb;
public partial class Add_News : System.Web.UI.Page
{
    protected DropDownList dr1;
    protected DropDownList dr2;
    protected FredCK.FCKeditorV2.FCKeditor FCK1;
    protected TextBox title_c;
    protected TextBox t_addname;
protected void Page_Load(object sender, EventArgs e)
{
 if (!Page.IsPostBack)
 {
  Program p = new Program();
  if (!p.Is_reg())
  {
   Jscript.JavaScriptLocationHref("program.aspx");
  }
 getdata();
 }
}

public void getdata()
{
 DataSet ds = DB.Return_ds("select id,className_c,parentID from N_class");
 DataView dv = ds.Tables[0].DefaultView;

 // dv and dv2 are the same DefaultView, so setting dv2's filter replaces dv's; dr1 has to bind
 // before that change.
 DataView dv2 = ds.Tables[0].DefaultView;
 dv.RowFilter = "parentid=0";
 dr1.Items.Clear();
 dr1.DataSource = dv;
 dr1.DataTextField = "className_c";
 dr1.DataValueField = "id";
 dr1.DataBind();
 dv2.RowFilter = "parentid=" + dr1.SelectedValue + "";
 // Table.Rows counts every class, not only those passing the filter, so this is true whenever
 // N_class has any row.
 if (dv2.Table.Rows.Count > 0)
 {
  dr2.DataSource = dv2;
  dr2.DataTextField = "className_c";
  dr2.DataValueField = "id";
  dr2.DataBind();
  // Value "0" stands for no second-level class and is what gets saved as class2 when left
  // selected.
  dr2.Items.Insert(0, new ListItem("不指定2级分类", "0"));
 }
}

protected void dr1_SelectedIndexChanged(object sender, EventArgs e)
{
 DataSet ds = DB.Return_ds("select id,className_c,parentID from N_class");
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
  OleDbConnection con = DB.CreatCon();
  try
  {
  con.Open();
     string str_fck = FCK1.Value;
  
     // OleDb binds the ? markers by position, so the AddWithValue calls must follow this column
     // order.
     string sql = "insert into News(title_c,content_c,addname,class1,class2) Values(?,?,?,?,?)";
     OleDbCommand com = new OleDbCommand(sql, con);
     com.Parameters.AddWithValue("@title_c", title_c.Text);
     com.Parameters.AddWithValue("@content_c", str_fck ?? "");
     com.Parameters.AddWithValue("@addname", t_addname.Text);
     // An empty SelectedValue, as when a list has no items, makes Convert.ToInt32 throw, and the
     // catch below shows the message.
     com.Parameters.AddWithValue("@class1", Convert.ToInt32(dr1.SelectedValue));
     com.Parameters.AddWithValue("@class2", Convert.ToInt32(dr2.SelectedValue));
     com.ExecuteNonQuery();
     Jscript.AlertAndRedirect("发布成功!", "Add_News.aspx");
  }
  catch (Exception ex)
  {
   Jscript.Alert("发布失败" + ex.Message);
  }
  finally { con.Close(); }
}
}

/*
 * Edits one product row chosen by the id query value. The first load fills the form and two linked
 * category lists from p_class, the upload handler saves an image file, and the save handler writes
 * everything back. The image path reaches the save handler only through lb_url, and the category
 * ids only through dr1 and dr2.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class Edit_Procduct : System.Web.UI.Page
{
    protected Label lb_url;
    protected Label lb_id;
    protected System.Web.UI.HtmlControls.HtmlInputFile File1;
    protected Label Label1;
    protected Image Image1;
    protected Button Button2;
    protected DropDownList dr1;
    protected DropDownList dr2;
    protected TextBox t_bh;
    protected TextBox t_mc_c;
    protected TextBox t_gg_c;
    protected TextBox t_dw_c;
    protected TextBox t_bz_c;
    protected FredCK.FCKeditorV2.FCKeditor FCK1;
    protected CheckBox CheckBox1;
    protected CheckBox CheckBox2;
    protected CheckBox CheckBox3;
    protected Label lb_c1;
    protected Label lb_c2;
  protected void Page_Load(object sender, EventArgs e)
{
if(!IsPostBack)
  {
  
  lb_id.Text=Request.QueryString["id"];
  
   // Without an id the fields stay empty and gettype is never called.
   if (!lb_id.Text.Trim().Equals(""))
   {
   OleDbConnection myConn=DB.CreatCon();
    myConn.Open();
	string str_sql="select * from procduct where id=?";
	OleDbCommand myCom=new OleDbCommand(str_sql,myConn);
    myCom.Parameters.AddWithValue("@id",Convert.ToInt32(lb_id.Text));
    OleDbDataReader dr=myCom.ExecuteReader();
    // Columns are read by position, so this must follow the procduct column order; columns 7 to 9
    // are flags and 11 and 12 are the category ids.
    while(dr.Read())
    {
    t_bh.Text=dr.GetValue(1).ToString();
    t_mc_c.Text=dr.GetValue(2).ToString();
    t_gg_c.Text=dr.GetValue(3).ToString();
    t_dw_c.Text=dr.GetValue(4).ToString();
    t_bz_c.Text=dr.GetValue(5).ToString();
    FCK1.Value=dr.GetValue(6).ToString();
    CheckBox1.Checked=returnbool(dr.GetValue(7));
    CheckBox2.Checked=returnbool(dr.GetValue(8));
    CheckBox3.Checked=returnbool(dr.GetValue(9));
    lb_url.Text=dr.GetValue(10).ToString();
    Image1.ImageUrl="~/"+lb_url.Text;
    lb_c1.Text=dr.GetValue(11).ToString();
    lb_c2.Text=dr.GetValue(12).ToString();
    }
    dr.Close();
dr.Dispose();
myConn.Close();
gettype();
   }
   
  }
}
public void gettype()
{
DataSet ds = DB.Return_ds("select id,className_c,parentID from p_class");
DataView myview1 = ds.Tables[0].DefaultView;
// DefaultView returns the same view object both times, so dr1 has to be bound before the filter is
// switched to the child rows below.
DataView myview2 = ds.Tables[0].DefaultView;
myview1.RowFilter = "parentid=0";
dr1.Items.Clear();
dr1.DataSource=myview1;
dr1.DataTextField="className_c";
dr1.DataValueField="id";
dr1.DataBind();
dr1.SelectedValue=lb_c1.Text;
myview2.RowFilter = "parentid="+dr1.SelectedValue+"";

if(myview2.Table.Rows.Count>0)
{
dr2.DataSource= myview2;
dr2.DataTextField="className_c";
dr2.DataValueField="id";
dr2.DataBind();
// Value 0 stands for no second-level class and is stored as class2 when chosen.
dr2.Items.Insert(0,new ListItem("不指定2级分类","0"));
dr2.SelectedValue=lb_c2.Text;
}
}

  protected void Button1_Click(object sender, EventArgs e)
{
string d1 = dr1.SelectedValue;
string d2 = dr2.SelectedValue;
string c="0";
string c2="0";
string c3="0";
if(CheckBox1.Checked==true)
{c="1";}
if (CheckBox3.Checked == true)
{ c2 = "1"; }
if (CheckBox2.Checked == true)
{ c3 = "1"; }
// The three flags are written as a literal 0 or 1: CheckBox1 to p_check, CheckBox2 to p_index and
// CheckBox3 to p_new.
string str_sql="update [procduct]"+
                " set [bh]=?,[mc_c]=?,[gg_c]=?,"+
				"[dw_c]=?,[bz_c]=?,[content_c]=?"+
                ",[image]=?,[p_check]="+c+",[p_index]="+c3+",[p_new]="+c2+",[class1]=?,[class2]=? where id=?";
OleDbConnection myConn=DB.CreatCon();
myConn.Open();
OleDbCommand myCom=new OleDbCommand(str_sql,myConn);
// OleDb binds ? placeholders by position, not by name, so these calls must follow the order of the
// ? marks in the statement, ending with id.
myCom.Parameters.AddWithValue("@bh",t_bh.Text);
myCom.Parameters.AddWithValue("@mc_c",t_mc_c.Text);
myCom.Parameters.AddWithValue("@gg_c",t_gg_c.Text);
myCom.Parameters.AddWithValue("@dw_c",t_dw_c.Text);
myCom.Parameters.AddWithValue("@bz_c",t_bz_c.Text);
myCom.Parameters.AddWithValue("@content_c",FCK1.Value);
myCom.Parameters.AddWithValue("@image",lb_url.Text);
myCom.Parameters.AddWithValue("@class1",Convert.ToInt32(d1));
myCom.Parameters.AddWithValue("@class2",Convert.ToInt32(d2));
myCom.Parameters.AddWithValue("@id",Convert.ToInt32(lb_id.Text));
myCom.ExecuteNonQuery(); 
myConn.Close();
Jscript.AlertAndRedirect("产品信息修改成功","Admin_Product.aspx");
}
protected void Button2_Click(object sender, EventArgs e)
{
  string url;
  string Source=File1.PostedFile.FileName;
  Source=System.IO.Path.GetFileName(Source.Substring(Source.LastIndexOf("\\")+1));
  string Source_type=Source.Substring(Source.LastIndexOf(".")+1);
  string k=DB.App_Value("file_k");
  // ContentLength is in bytes, so file_k acts as a byte limit; a limit of 204800 rejects a
  // 300000-byte file.
  if(File1.PostedFile.ContentLength>Convert.ToInt32(k))
  {Jscript.Alert("图片必须小于"+k);
  return ;}
  string type=DB.App_Value("file_type");
  string app=DB.App_Value("update_url");
    // file_type is split on any run of non-alphanumeric characters, so "jpg|gif, png" gives jpg,
    // gif and png. The extension must match one of them exactly, case included, so photo.JPG does
    // not match jpg.
    if(Source.Contains(".") && Array.IndexOf(System.Text.RegularExpressions.Regex.Split(type,"[^0-9A-Za-z]+"),Source_type)>=0 && Source_type!="")
    {
     string path=Server.MapPath("~")+"\\"+app+"\\Procduct\\";
	 if(!System.IO.Directory.Exists(path))
	 {System.IO.Directory.CreateDirectory(path);}	
	 if(System.IO.File.Exists(path+Source)) {Source=DateTime.Now.ToString("yyyyMMddHHmmssfff")+Source;}//同名不覆盖
     File1.PostedFile.SaveAs(path+"\\"+Source);
	 url=app+"\\Procduct\\"+Source;
	 this.lb_url.Text=url;
	 Label1.Text="图片上传成功!"+lb_url.Text;
	 Image1.ImageUrl="~/"+lb_url.Text;
	 this.Button2.Enabled=false;
	}
	else
	{
	Response.Write("<script>alert('图片格式不正确！');</SCRIPT>");
	}
	
}
public bool returnbool(object obj)
{
// Any nonzero value, such as a boolean true or -1, counts as true.
int k=Convert.ToInt32(obj);
if(k==0)
{return false;}
return true;
}
protected void dr1_SelectedIndexChanged(object sender, EventArgs e)
{
DataSet ds = DB.Return_ds("select id,className_c,parentID from p_class");
DataView myview2 = ds.Tables[0].DefaultView;
myview2.RowFilter = "parentid="+dr1.SelectedValue+"";

// This tests the whole table's row count, not the filtered view's, so dr2 is rebound whenever
// p_class has rows and keeps just the 0 item for a class without children.
if(myview2.Table.Rows.Count>0)
{
dr2.Items.Clear();
dr2.DataSource= myview2;
dr2.DataTextField="className_c";
dr2.DataValueField="id";
dr2.DataBind();
dr2.Items.Insert(0,new ListItem("不指定2级分类","0"));
}
}
}

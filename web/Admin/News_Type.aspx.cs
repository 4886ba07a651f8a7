/*
 * Manages the two-level news category tree in n_class, where parentID 0 marks a first-level class.
 * First-level rows are listed in DataList1 and offered in dr_class as parents, and each row's
 * nested DataList2 shows its children. Adds, updates and deletes reload the page, and every first
 * load drops the cached n_class copy so the nested lists reflect the change.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Caching;

public partial class News_Type : System.Web.UI.Page
{
    protected DataList DataList1;
    protected TextBox className_c;
    protected TextBox t_c;
    protected DropDownList dr_class;
    protected Label Label4;
   protected void Page_Load(object sender, EventArgs e)
{ 
   if(!IsPostBack)
   {
   Delete_Cache();
   getdata();
   }
	
}
public void getdata()
{
  DataSet ds=DB.Return_ds("select id,ClassName_c,parentID from n_class");
  // The table is looked up by the name t1 here but by index elsewhere, so the DataSet returned for
  // this query must name its first table t1.
  DataView myview=ds.Tables["t1"].DefaultView;
  myview.RowFilter="parentID=0";
  DataList1.DataSource=myview;
  DataList1.DataBind();
  dr_class.DataSource=myview;
  dr_class.DataTextField="className_c";
  dr_class.DataValueField="id";
  dr_class.DataBind();
  }
protected void DataList1_ItemDataBound(object sender, DataListItemEventArgs e)

   {
      if( e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
  {
     string id=DataList1.DataKeys[e.Item.ItemIndex].ToString();
     DataList d=(DataList)e.Item.FindControl("DataList2");
	 // All rows share one cached DataSet for five minutes with no sliding expiration, so binding N
	 // rows costs at most one query. Label4 shows whether the last row came from the database or
	 // from the cache.
	 object o=Cache["n_class"];
	 DataSet ds1;
	 if(o==null)
	{
	 ds1=DB.Return_ds("select id,ClassName_c,parentID from n_class");
	 Cache.Insert("n_class",ds1,null,DateTime.Now.AddMinutes(5),TimeSpan.Zero);
	Label4.Text="数据库";
	}
	else
	{
	ds1=(DataSet)o;
	Label4.Text="缓存";
	}
	DataView dv1= ds1.Tables[0].DefaultView;
	dv1.RowFilter="parentID="+id+"";
	   if(dv1.Count>0)
	   {
	  
	   d.DataSource= dv1;
	  
       d.DataBind();
	   }
  }

   }
    protected void DataList1_EditCommand(object source, DataListCommandEventArgs e)
   {
   // DataList only switches to the edit template when it is rebound, so getdata follows every
   // change of EditItemIndex.
   DataList1.EditItemIndex=e.Item.ItemIndex;
   getdata();
   }

    protected void DataList1_UpdateCommand(object source, DataListCommandEventArgs e)
    {
	string id=DataList1.DataKeys[e.Item.ItemIndex].ToString();
	string cname =((TextBox)e.Item.FindControl("TextBox1")).Text.Trim();
   if(DB.update_class(cname, id, "n_class"))
	{
	 Jscript.AlertAndRedirect("更新成功", "News_Type.aspx");
	
	}
   else{
    Jscript.Alert("更新失败!");
    }
    }

   protected void DataList1_DeleteCommand(object source, DataListCommandEventArgs e)
   {
   string id=DataList1.DataKeys[e.Item.ItemIndex].ToString();
   if(DB.Delete_class("n_class",id))
   {
   DataList1.EditItemIndex=-1;
    Jscript.JavaScriptLocationHref("News_Type.aspx");
    }
	else{
	Jscript.Alert("删除失败!");}
   }
protected void DataList1_ItemCreated(object sender, DataListItemEventArgs e)
  {

   if( e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
   {
    LinkButton delbutton  = (LinkButton)e.Item.FindControl( "LinkButton1" );
	// The confirmation text warns that deleting a first-level class also deletes all of its
	// second-level classes.
	delbutton.Attributes.Add("onclick", "return confirm(\"确定删除吗？删除一级分类将删除该分类的所有2级分类\");");
}
  }
   protected void DataList1_CancelCommand1(object source, DataListCommandEventArgs e)
  {
    DataList1.EditItemIndex=-1;
	getdata();
  }
  protected void Button1_Click(object sender, EventArgs e)
{
  // Parent 0 makes the new class first-level; Button2_Click takes the parent from dr_class
  // instead.
  if(DB.Insert_class("n_class",className_c.Text,"0"))
  {
  Jscript.AlertAndRedirect("一级分类添加成功","News_Type.aspx");
  }
  else
  {
  Jscript.Alert("一级分类添加失败");
  }
}
 
 protected void Button2_Click(object sender, EventArgs e)
{
 if(DB.Insert_class("n_class",t_c.Text,dr_class.SelectedValue.Trim()))
  {
  Jscript.AlertAndRedirect("二级分类添加成功","News_Type.aspx");
  }
  else
  {
  Jscript.Alert("二级分类添加失败");
  }
}

public void Delete_Cache()
{
object o=Cache["n_class"];

if(o!=null)
{
Cache.Remove("n_class");
}
}

}

/*
 * Manages the options of one poll. The poll's id and display name arrive in the query string and
 * are kept in labels. Adding, editing and deleting options all write to vote2. Afterwards the page
 * redirects to itself with the same id and name, so it reloads with fresh data. The name is
 * HtmlEncoded into lb_name, then HtmlDecoded and UrlEncoded when the redirect URL is built, so the
 * original text survives each round trip.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
public partial class Admin_vote2 : System.Web.UI.Page
{
    protected Label lb_name;
    protected Label lb_id;
    protected DataList DataList1;
    protected TextBox t_votename_c;
    protected TextBox t_sum;
protected void Page_Load(object sender, EventArgs e)
{
if(!Page.IsPostBack)
   {
     lb_name.Text=Server.HtmlEncode(Request.QueryString["name"]);
     lb_id.Text=Request.QueryString["id"];
	if(lb_id.Text!="")
	{
	getdata();
	}
	}
}
   public void getdata()
   {
     OleDbConnection myConn=DB.CreatCon();
     myConn.Open();
     // Only options of this poll are listed, newest first. OleDb fills ? parameters by position,
     // and the parameter name is ignored.
     string str="select id,voteName_c,sum from vote2 where voteid=? Order by id desc";
   OleDbDataAdapter da=new OleDbDataAdapter(str,myConn);
   da.SelectCommand.Parameters.AddWithValue("@voteid",Convert.ToInt32(lb_id.Text));
   DataSet ds=new DataSet();
   da.Fill(ds,"t1");
   myConn.Close();
   DataList1.DataSource=ds.Tables[0].DefaultView;
   DataList1.DataBind();
	}
protected void Button1_Click(object sender, EventArgs e)
{
if(lb_id.Text!="")
{
OleDbConnection myConn=DB.CreatCon();
myConn.Open();
string str="insert into vote2(voteid,voteName_c,[sum]) Values(?,?,?)";
OleDbCommand myCom=new OleDbCommand(str,myConn);
// The three values fill the three ? marks in order. They are passed as the raw text box strings.
myCom.Parameters.AddWithValue("@voteid",lb_id.Text);
myCom.Parameters.AddWithValue("@voteName_c",t_votename_c.Text);
myCom.Parameters.AddWithValue("@sum",t_sum.Text);
myCom.ExecuteNonQuery();
myConn.Close();
// Redirecting instead of rebinding stops a browser refresh from posting the insert again.
Jscript.AlertAndRedirect("添加成功","vote2.aspx?&name="+Server.UrlEncode(Server.HtmlDecode(lb_name.Text))+"&id="+lb_id.Text);
}
else
{
// Without a poll id there is nothing to attach the option to, so the admin is sent back to
// vote.aspx.
Jscript.AlertAndRedirect("参数失败","vote.aspx");
}
}
 protected void DataList1_DeleteCommand(object source, DataListCommandEventArgs e)
   {
    // DataKeys holds the key of each bound row, and the clicked row's ItemIndex selects it.
    string id=DataList1.DataKeys[e.Item.ItemIndex].ToString();
	string str="delete from vote2 where id="+id+"";
	OleDbConnection myConn=DB.CreatCon();
	myConn.Open();
	OleDbCommand myCom=new OleDbCommand(str, myConn);
	myCom.ExecuteNonQuery();
	myConn.Close();
	 Jscript.AlertAndRedirect("删除成功","vote2.aspx?&name="+Server.UrlEncode(Server.HtmlDecode(lb_name.Text))+"&id="+lb_id.Text);

   }
    protected void DataList1_UpdateCommand(object source, DataListCommandEventArgs e)
   {
       string id=DataList1.DataKeys[e.Item.ItemIndex].ToString();
       // TextBox1 and TextBox3 belong to the edit template. They exist only on the item currently
       // in edit mode.
       string cname =((TextBox)e.Item.FindControl("TextBox1")).Text.Trim();
	   string sum =((TextBox)e.Item.FindControl("TextBox3")).Text.Trim();
       if(cname=="")
       {
         Jscript.Alert("中文投票项不能为空!");
         return;
       }

OleDbConnection myConn=DB.CreatCon();
try
{
myConn.Open();
// The name and count are passed as positional parameters in the order of the ? marks.
string str="update vote2 set voteName_c=?,[sum]=? where id="+id+"";
OleDbCommand myCom=new OleDbCommand(str,myConn);
myCom.Parameters.AddWithValue("@voteName_c",cname);
myCom.Parameters.AddWithValue("@sum",sum);
myCom.ExecuteNonQuery();
Jscript.AlertAndRedirect("修改成功","vote2.aspx?&name="+Server.UrlEncode(Server.HtmlDecode(lb_name.Text))+"&id="+lb_id.Text);
}
catch(Exception ex)
{
// On failure, the alert shows the exception text and the page stays in edit mode. The finally
// block closes the connection on both paths.
Jscript.Alert("更新失败"+ex);
}
finally { myConn.Close(); }
    
   }
   protected void DataList1_EditCommand(object source, DataListCommandEventArgs e)
   {
   // A DataList only switches templates when it binds, so the data is bound again after
   // EditItemIndex changes.
   DataList1.EditItemIndex=e.Item.ItemIndex;
   getdata();
   }
protected void DataList1_CancelCommand(object source, DataListCommandEventArgs e)
{
    // -1 means no row is in edit mode.
    DataList1.EditItemIndex=-1;
	getdata();
}
protected void DataList1_ItemCreated(object sender, DataListItemEventArgs e)
   {
   
   // Only normal and alternating rows carry LinkButton1. Header, footer and edit items are skipped
   // so FindControl doesn't return null here.
   if( e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
   {
    LinkButton delbutton  = (LinkButton)e.Item.FindControl( "LinkButton1" );
	delbutton.Attributes.Add("onclick", "return confirm(\"确定删除吗？\");");
   }
}}

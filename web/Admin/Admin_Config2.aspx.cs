/*
 * Loads site settings into text boxes on first load and saves them on click. Three keys (check,
 * info, send_mail) each hold one pipe-delimited string, and three plain keys hold the upload
 * settings. Page_Load splits each string and fills its boxes only when the piece count is exactly
 * right. btn_Click rebuilds the strings in the same field order, so the two methods must stay in
 * step.
 */
using System;
using System.Data.OleDb;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class Admin_Config2 : System.Web.UI.Page
{
    protected TextBox t2;
    protected TextBox t3;
    protected TextBox t4;
    protected TextBox t_tel;
    protected TextBox t_qq;
    protected TextBox t_email;
    protected TextBox t_address;
    protected TextBox t_zip;
    protected TextBox t_smtpserver;
    protected TextBox t_mailuser;
    protected TextBox t_mailpwd;
    protected TextBox t_updatefile;
    protected TextBox t_updatetype;
    protected TextBox t_sumUpdate;
  protected void Page_Load(object sender, EventArgs e)
{
  if(!Page.IsPostBack)
  {
  string info = DB.App_Value("info");
  string info1=DB.App_Value("check");
  char[] delim = new char[]{'|'};
      string[] str1,str2;
	 // If a value has the wrong number of pieces, such as a text field that itself contains a
	 // pipe, these boxes are left unfilled rather than filled with shifted values.
	 str1= info1.Split(delim);
	 if(str1.Length==3)
     {
	   t2.Text=str1[0].ToString();
	   t3.Text=str1[1].ToString();
	   t4.Text=str1[2].ToString();
	   }
	 
	 str2= info.Split(delim);
	 if(str2.Length==5)
     {
	   t_tel.Text=str2[0].ToString();
	   t_qq.Text=str2[1].ToString();
	   t_email.Text=str2[2].ToString();
	   // Single quotes are removed from the address only for display; the stored value is left
	   // unchanged.
	   t_address.Text=str2[3].ToString().Replace("'","");
	   t_zip.Text=str2[4].ToString();
	   }
	   string info2=DB.App_Value("send_mail");
   string[] str3;
	 str3= info2.Split(delim);
	 if(str3.Length==3)
     {
	   t_smtpserver.Text=str3[0].ToString();
	   t_mailuser.Text=str3[1].ToString();
	   t_mailpwd.Text=str3[2].ToString();
	   }	  
   t_updatefile.Text=DB.App_Value("update_url");
   t_updatetype.Text=DB.App_Value("file_type");
   t_sumUpdate.Text=DB.App_Value("file_k");
   }
	  
}  

protected void btn_Click(object sender, EventArgs e)
{
   string v2=t_tel.Text+"|"+t_qq.Text+"|"+t_email.Text+"|"+t_address.Text+"|"+t_zip.Text;
	  
   DB.SetValue("info",v2);
   string v3 = t2.Text + "|"+t3.Text+"|" +t4.Text;
   DB.SetValue("check",v3);
   DB.SetValue("file_k",t_sumUpdate.Text);
   DB.SetValue("file_type",t_updatetype.Text);
   DB.SetValue("update_url",t_updatefile.Text);
   string v4 = t_smtpserver.Text + "|"+t_mailuser.Text+"|" +t_mailpwd.Text;
   DB.SetValue("send_mail",v4);
   Jscript.Alert("修改成功!");
}
}

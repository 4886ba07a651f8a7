/*
 * Handles the job-posting form. On a valid submit, Button1_Click reads the region pickers
 * province3, city3 and area3 straight from the posted form and joins them into one address string.
 * It then combines the control values into display strings and inserts one row into job_c with
 * positional OleDb parameters. CustomValidator1_ServerValidate runs before the click handler
 * checks Page.IsValid, so an empty area3 blocks the insert.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.OleDb;

public partial class Add_talent : System.Web.UI.Page
{
    protected TextBox t_jobname;
    protected TextBox t_nub;
    protected DropDownList dr_joblx;
    protected DropDownList dr_hunyin;
    protected DropDownList dr_money;
    protected DropDownList dr_jy;
    protected DropDownList dr1;
    protected DropDownList dr2;
    protected DropDownList dr_xl;
    protected DropDownList dr_zy;
    protected DropDownList dr_sex;
    protected HtmlInputText starttime2;
    protected TextBox t_qita;
protected void Page_Load(object sender, EventArgs e)
{
}
protected void Button1_Click(object sender, EventArgs e)
{
    // When validation fails, nothing is read or written and the page simply re-renders.
    if (Page.IsValid)
    {
     String province = Request.Form["province3"];
     String city = Request.Form["city3"];
     String area = Request.Form["area3"];
     // The three parts are joined with no separator, and a null part (a field that was not posted)
     // counts as empty, e.g. null + "B" + "C" gives "BC".
     String yixiang = province + city + area;
     
     String jobname = t_jobname.Text;
     String jobnub = t_nub.Text;
     
     //方法二list控件
     String   joblx = dr_joblx.SelectedValue;
     //方法1。2下拉菜单控件
     String hunyin = dr_hunyin.SelectedValue;
     String money = dr_money.SelectedValue;
     String jy = dr_jy.SelectedValue;
     
     //方式二下拉菜单控件
     String nl = dr1.SelectedValue+"岁到"+dr2.SelectedValue+"之间";
            
     // Like nl above, xueli is stored as a phrase built from the selection rather than the raw
     // value, e.g. dr1 = 20 and dr2 = 30 give nl "20岁到30之间".
     String xueli = dr_xl.SelectedValue+"或以上";
     //方法一下拉菜单控件
     String zhuanye = dr_zy.SelectedItem.Text;
     //方法一下拉菜单控件
     String sex = dr_sex.SelectedValue;
     //方法二普通的表单元素
     String endtime = starttime2.Value;
     String qita = t_qita.Text;
     OleDbConnection con = DB.CreatCon();
     try
     {
       con.Open();
       
       // OleDb binds by position and ignores parameter names, so the AddWithValue calls below must
       // keep the same order as these thirteen columns.
       String str = "insert into [job_c]([jobname],[address],[renshu],[jobType],[hy],[money],[gzjy],[nlyq],[xl],[zy],[sex],[end_time],[qita])";
       str += " Values(?,?,?,?,?,?,?,?,?,?,?,?,?)";
       OleDbCommand com = new OleDbCommand(str,con);
       // Every value is passed as a string, and ?? "" turns a null into empty text.
       com.Parameters.AddWithValue("@jobname", jobname ?? "");
       com.Parameters.AddWithValue("@address", yixiang ?? "");
       com.Parameters.AddWithValue("@renshu", jobnub ?? "");
       com.Parameters.AddWithValue("@jobType", joblx ?? "");
       com.Parameters.AddWithValue("@hy", hunyin ?? "");
       com.Parameters.AddWithValue("@money", money ?? "");
       com.Parameters.AddWithValue("@gzjy", jy ?? "");
       com.Parameters.AddWithValue("@nlyq", nl ?? "");
       com.Parameters.AddWithValue("@xl", xueli ?? "");
       com.Parameters.AddWithValue("@zy", zhuanye ?? "");
       com.Parameters.AddWithValue("@sex", sex ?? "");
       com.Parameters.AddWithValue("@end_time", endtime ?? "");
       com.Parameters.AddWithValue("@qita", qita ?? "");
       com.ExecuteNonQuery();
       Jscript.Alert("发布招聘信息成功!");
     }
     catch(Exception ex)
     {
     // Any failure inside the try, including opening the connection, is reported through the alert
     // with the exception message, and finally closes the connection either way.
     Jscript.Alert("发布招聘信息失败"+ex.Message);
     }
     finally { con.Close(); }
     
    }
}
protected void CustomValidator1_ServerValidate(object source, ServerValidateEventArgs args)
{
 String area= Request.Form["area3"];
   // Only an exact empty string fails; if area3 is missing from the post, area is null and the
   // check passes.
   if (area == "")
   {
     args.IsValid = false;
     return;
   } 
   else 
   {
     args.IsValid = true;
   }
}
}

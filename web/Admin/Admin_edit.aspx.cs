/*
 * Edits one download record chosen by the id query value, and can upload a replacement file. On
 * the first request the text fields and editor are filled from the record, then the two category
 * lists are built from the d_class table with the saved parent and child selected. Button1_Click
 * saves an uploaded file and writes its relative path into the URL box. Button2_Click then writes
 * every field, including that path and both category ids, back with one parameterized update. The
 * saved category ids pass between the two load steps through lb_class1 and lb_class2.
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
//修改产品
public partial class Admin_edit : System.Web.UI.Page
{
    protected DropDownList dr2;
    protected Label lb_class2;
    protected TextBox Tnamec;
    protected TextBox TextBox2;
    protected TextBox t_pt;
    protected TextBox TextBox4;
    protected FredCK.FCKeditorV2.FCKeditor FCK1;
    protected DropDownList dr1;
    protected Label lb_id;
    protected HtmlInputFile File1;
    protected Label Label1;
    protected Button Button1;
    protected Label lb_class1;
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs only on the first request, so postbacks keep the user's edits instead of reloading
        // the record. getDownload must run before getdata, because getdata selects the list
        // entries using the category ids that getDownload stores in lb_class1 and lb_class2.
        if (!Page.IsPostBack)
        {
            lb_id.Text = Request.QueryString["id"];
            if (lb_id.Text != "")
            {
                getDownload();//给控件赋值
                getdata();//获取父级子级分类
            }
            
        }

    }
    //根据id给控件赋值
    public void getDownload()
    {
        int downloadId;
        // A non-numeric id leaves downloadId at 0, so the query then looks up id 0.
        int.TryParse(lb_id.Text, out downloadId);
        string sql = "select * from Download where id=?";

        OleDbConnection con = DB.CreatCon();
        con.Open();
        OleDbCommand cmd = new OleDbCommand(sql, con);
        cmd.Parameters.AddWithValue("@id", downloadId);
        OleDbDataReader dr = cmd.ExecuteReader();
        // Columns are read by position, so their order in the Download table matters. If no row
        // matches, the fields stay empty.
        while (dr.Read())
        {
            Tnamec.Text = dr.GetValue(1).ToString();
            TextBox2.Text = dr.GetValue(2).ToString();
            t_pt.Text = dr.GetValue(3).ToString();
            TextBox4.Text = dr.GetValue(4).ToString();
            FCK1.Value=dr.GetValue(5).ToString();
            lb_class1.Text = dr.GetValue(7).ToString();
            lb_class2.Text = dr.GetValue(8).ToString();
        }
        dr.Close();
        con.Close();
    }
    protected void dr1_SelectedIndexChanged(object sender, EventArgs e)
    {
        DataSet ds = DB.Return_ds("select id,className_c,parentID from d_class");

        DataView dv = ds.Tables[0].DefaultView;//ds转换为view

        // Keeps only categories whose parent is the chosen top-level id.
        dv.RowFilter = "parentid=" + dr1.SelectedValue + "";
        if (dv.Table.Rows.Count > 0)
        {
            dr2.Items.Clear();
            dr2.DataSource = dv;
            dr2.DataTextField = "className_c";
            dr2.DataValueField = "id";
            dr2.DataBind();
            // The extra first entry has value 0 and lets the user leave the second-level category
            // unset. Button2_Click stores that 0 as class2.
            dr2.Items.Insert(0, new ListItem("不指定2级分类", "0"));
        }
    }
    public void getdata()
    {
        DataSet ds = DB.Return_ds("select id,className_c,parentID from d_class");
        // Both variables refer to the table's one default view. That is why dr1 has to be bound
        // before the filter is switched to child rows below.
        DataView dv = ds.Tables[0].DefaultView;//ds转换为view
        DataView dv2 = ds.Tables[0].DefaultView;//ds转换为view2
        //获取父级分类
        dv.RowFilter = "parentid=0";

        dr1.Items.Clear();

        dr1.DataSource = dv;
        dr1.DataTextField = "className_c";
        dr1.DataValueField = "id";
        dr1.DataBind();
        dr1.SelectedValue = lb_class1.Text;//显示当前的父类
        //获取子分类
        dv2.RowFilter = "parentid=" + dr1.SelectedValue + "";//查找对应当前父类的子类
        
        if (dv2.Table.Rows.Count > 0)
        {
            dr2.DataSource = dv2;
            dr2.DataTextField = "className_c";
            dr2.DataValueField = "id";
            dr2.DataBind();
            dr2.Items.Insert(0, new ListItem("不指定2级分类", "0"));
            dr2.SelectedValue = lb_class2.Text;
        }
    }

    
    
    protected void Button2_Click(object sender, EventArgs e)
    {
        OleDbConnection con = DB.CreatCon();
        try
        {
            string strname = Tnamec.Text;
            string strlength = TextBox2.Text;
            string strpt = t_pt.Text;
            string struRL = TextBox4.Text;
            string strCom = FCK1.Value;
            string strclass1 = dr1.SelectedValue;
            string strclass2 = dr2.SelectedValue;
            con.Open();
            // OleDb binds ? placeholders by position, not by name. The parameters must therefore
            // be added in the same order as the columns here, with id last.
            string sql1 = "update [downLoad] set [name_c]=?,[lenth]=?,pt=?"
                +",[url]=?,content_c=?,class1=?,class2=? where id=?";
            OleDbCommand cmd = new OleDbCommand(sql1, con);
            cmd.Parameters.AddWithValue("@name_c", strname);
            cmd.Parameters.AddWithValue("@lenth", strlength);
            cmd.Parameters.AddWithValue("@pt", strpt);
            cmd.Parameters.AddWithValue("@url", struRL);
            cmd.Parameters.AddWithValue("@content_c", strCom);
            // Convert.ToInt32 throws on a non-numeric value, and the catch below then shows the
            // failure message with the exception text.
            cmd.Parameters.AddWithValue("@class1", Convert.ToInt32(strclass1));
            cmd.Parameters.AddWithValue("@class2", Convert.ToInt32(strclass2));
            cmd.Parameters.AddWithValue("@id", Convert.ToInt32(lb_id.Text));
            cmd.ExecuteNonQuery();
            Jscript.AlertAndRedirect("下载修改成功!","admin_DownLoad.aspx");


        }
        catch (Exception ex) { Jscript.Alert("修改失败"+ex); }
        finally { con.Close(); }
    }
    private static bool IsAllowedType(string types, string ext)
    {
        if (string.IsNullOrEmpty(types) || string.IsNullOrEmpty(ext)) return false;
        // Every character of the configured list that is not a letter or digit is treated as a
        // separator. For "jpg|gif,png" the separators are '|' and ',', and the allowed entries are
        // jpg, gif and png. The match is exact and case-sensitive, so "PNG" is rejected.
        char[] separators = types.Where(ch => !char.IsLetterOrDigit(ch)).Distinct().ToArray();
        return types.Split(separators, StringSplitOptions.RemoveEmptyEntries).Contains(ext);
    }
    protected void Button1_Click(object sender, EventArgs e)
    {//文件上传
        //获取文件名
        string stringname = File1.PostedFile.FileName;
        //从文件名中分离出文件名，取得最后一个“\”出现的位置后一位到结束
        stringname = System.IO.Path.GetFileName(stringname.Substring(stringname.LastIndexOf("\\") + 1));

        //获取文件扩展名，取得最后一个“.”出现的位置后一位到结束
        string kzm = stringname.Substring(stringname.LastIndexOf(".") + 1);
        // The configured limit is compared directly with ContentLength, which counts bytes.
        string s_k = DB.App_Value("file_k");
        if (File1.PostedFile.ContentLength > Convert.ToInt32(s_k))
        {
            Jscript.Alert("文件必须小于" + s_k);//大于指定KB,退出
            return;
        }
        string types = DB.App_Value("file_type");//从配置表中读取文件格式

        string url = DB.App_Value("update_url");
        // Requiring a dot rejects names without an extension, where kzm would otherwise be the
        // whole name.
        if (stringname.Contains(".") && IsAllowedType(types, kzm))
        {
            //--构建物理路径
            string savePath = Server.MapPath("~") + "\\" + url + "\\Download\\";


            //----完成构建
            //判定文件夹是否存在
            if (!System.IO.Directory.Exists(savePath)) System.IO.Directory.CreateDirectory(savePath);//创建文件夹
            // An existing file of the same name is kept. The new one gets a 17-digit
            // yyyyMMddHHmmssfff timestamp prefix in front of its name, for example "a.zip" becomes
            // that timestamp followed by "a.zip".
            if (System.IO.File.Exists(savePath + stringname)) stringname = DateTime.Now.ToString("yyyyMMddHHmmssfff") + stringname;//同名不覆盖
            File1.PostedFile.SaveAs(savePath + "\\" + stringname);//保存文件

            // The path only goes into the URL box here, so it reaches the database only when
            // Button2_Click saves the form.
            TextBox4.Text = url + "\\Download\\" + stringname;
            Label1.Text = "上传成功!";
            // Disabling the button stops a second upload on this page view.
            Button1.Enabled = false;

        }
        else
        {
            Response.Write("<script>alert('图片格式不正确！');</SCRIPT>");
        }
    }
}

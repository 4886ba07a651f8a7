/*
 * Adds one product record. Page_Load sends unregistered visitors to program.aspx and, on first
 * load only, fills two linked category lists from p_class. Button2_Click saves the uploaded image
 * under the configured upload folder. It then writes the image's relative path into lb_url and
 * replaces Label1's text. Button1_Click refuses to insert until that upload has happened. It then
 * combines the form fields, flags, categories and lb_url into one insert on the procduct table.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;

public partial class Add_Product : System.Web.UI.Page
{
    protected HtmlInputFile File1;
    protected Label lb_url;
    protected Label Label1;
    protected Button Button2;
    protected DropDownList dr1;
    protected DropDownList dr2;
    protected CheckBox CheckBox1;
    protected CheckBox CheckBox3;
    protected CheckBox CheckBox2;
    protected TextBox t_bh;
    protected TextBox t_mc_c;
    protected TextBox t_gg_c;
    protected TextBox t_dw_c;
    protected TextBox t_bz_c;
    protected FredCK.FCKeditorV2.FCKeditor FCK1;
    protected void Page_Load(object sender, EventArgs e)
    {
        Program program = new Program();
        if (!program.Is_reg())
        {
            Jscript.JavaScriptLocationHref("program.aspx");
        }
        // Binding only on the first request keeps the user's dropdown choices across postbacks;
        // rebinding here would reset dr1 to its first item before the button handlers read
        // SelectedValue.
        if (!this.Page.IsPostBack)
        {
            getdata();
        }
    }
    public void getdata()
    {
        DataSet ds = DB.Return_ds("select id,className_c,parentID from p_class"); //取得数据
        //第一条绑定数据代码
        DataView dv = ds.Tables[0].DefaultView;
        // DefaultView returns the same DataView instance each time, so dv and dv2 are one object;
        // dr1 must be bound before dv2's filter is changed, or it would show the child rows
        // instead.
        DataView dv2 = ds.Tables[0].DefaultView;
        dv.RowFilter = "parentid=0";                   //取出所有一级分类。ParentID=0为一级分类
        dr1.Items.Clear();
        dr1.DataSource = dv;              //第一个DropDownList绑定数据
        dr1.DataTextField = "className_c";        //第一个DropDownList显示得内容
        dr1.DataValueField = "id";                //第一个DropDownList取到的值
        dr1.DataBind();                     //绑定数据
        //为第二次绑定数据做准备
        dv2.RowFilter = "parentid=" + dr1.SelectedValue + "";
        // This counts rows of the whole p_class table, not of the filtered view, so dr2 is bound
        // whenever any category exists; if the selected category has no children, dr2 holds only
        // the "0" entry.
        if (dv2.Table.Rows.Count > 0)
        {
            dr2.DataSource = dv2;             //第二个DropDownList绑定数据
            dr2.DataTextField = "className_c";        //第二个DropDownList显示得内容
            dr2.DataValueField = "id";                //第二个DropDownList取到的值
            dr2.DataBind();                     //绑定数据
            // The entry with value "0" sits first and is selected by default; it is later stored
            // as class2 = 0, meaning no second-level category.
            dr2.Items.Insert(0, new ListItem("不指定2级分类", "0"));
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        // Label1 keeps a fixed marker text until a successful upload in Button2_Click replaces it,
        // so matching the marker means no image has been uploaded yet.
        if (Label1.Text.Trim() == "等待上传")
        {
            Jscript.Alert("请先上传图片!");
            return;
        }
        else
        {
            string class1 = dr1.SelectedValue;
            string class2 = dr2.SelectedValue;
            string img = lb_url.Text;
            // Each flag is "1" when its box is checked, else "0"; note CheckBox3 feeds p_new and
            // CheckBox2 feeds p_index.
            string p_check="0";string p_new="0";string p_index="0";
            if (CheckBox1.Checked)
            {
                p_check = "1";
            }
            if (CheckBox3.Checked)
            {
                p_new = "1";
            }
            if (CheckBox2.Checked)
            {
                p_index = "1";
            }
            // OleDb binds "?" placeholders by position, not by name, so the seven AddWithValue
            // calls below must stay in column order bh, mc_c, gg_c, dw_c, bz_c, content_c, image;
            // the flags and category ids are written into the statement text.
            string sql = "insert into [procduct]([bh],[mc_c],[gg_c],[dw_c],[bz_c],[content_c],[image],[p_check],[p_index],[p_new],[class1],[class2])"
                + " Values(?,?,?,?,?,"
                +"?,?,"+p_check+"," +p_index +","+p_new+","+class1+","+class2+")";

            OleDbConnection conn = DB.CreatCon();
            conn.Open();
            OleDbCommand cmd = new OleDbCommand(sql, conn);
            cmd.Parameters.AddWithValue("?", t_bh.Text);
            cmd.Parameters.AddWithValue("?", t_mc_c.Text);
            cmd.Parameters.AddWithValue("?", t_gg_c.Text);
            cmd.Parameters.AddWithValue("?", t_dw_c.Text);
            cmd.Parameters.AddWithValue("?", t_bz_c.Text);
            cmd.Parameters.AddWithValue("?", FCK1.Value);
            cmd.Parameters.AddWithValue("?", img);
            cmd.ExecuteNonQuery();
            conn.Close();
            Jscript.Alert("添加新产品成功!");
        }
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        string f_name = File1.PostedFile.FileName;  //上传文件名//E:\\photo.jpg
        // The name is cut after the last backslash and then passed to GetFileName, so
        // "E:\photo.jpg" and "dir/photo.jpg" both become "photo.jpg".
        f_name = System.IO.Path.GetFileName(f_name.Substring(f_name.LastIndexOf("\\") + 1)); //获取上传图片名称photo.jpg
        // The extension is everything after the last dot, case kept: "photo.JPG" gives "JPG"; a
        // name with no dot gives -1 + 1 = 0, so the whole name becomes the extension.
        string f_lx = f_name.Substring((f_name.LastIndexOf(".") + 1)); //获取上传图片扩展名jpg
        //----------------------------大小限制
        String f_k = DB.App_Value("file_k");
        // ContentLength is in bytes, so the file_k setting is read as a byte count;
        // Convert.ToInt32 throws if that setting is not numeric.
        if (File1.PostedFile.ContentLength > Convert.ToInt32(f_k))
        {
            Jscript.Alert("图片必须小于"+f_k);
            return;
        }
       // ---------------------------限制图片格式
        string f_type = DB.App_Value("file_type");
        string upload_url = DB.App_Value("update_url");
        if (IsAllowedType(f_type, f_lx))
        {
            // The target is site root + update_url setting + "\Procduct\"; the folder is created
            // on the first upload if it is absent.
            string FilePath = Server.MapPath("~")+"\\"+upload_url+"\\Procduct\\";
            if (!System.IO.Directory.Exists(FilePath))
            {
                System.IO.Directory.CreateDirectory(FilePath);
            }
            // An existing name gets a 17-digit timestamp prefix, to the millisecond, so an earlier
            // file is not overwritten.
            if (System.IO.File.Exists(FilePath + f_name)) f_name = DateTime.Now.ToString("yyyyMMddHHmmssfff") + f_name;//同名不覆盖
            File1.PostedFile.SaveAs(FilePath + "\\" + f_name); //保存图片的物理路径
            // lb_url holds the path relative to the site root, and Button1_Click stores it in the
            // image column; disabling Button2 allows one upload per page visit.
            lb_url.Text = upload_url+ "\\Procduct\\" + f_name;
            Label1.Text = "图片上传成功!" + lb_url.Text;//-----设置标签的文本为上传图片的路径
            Button2.Enabled = false; 
        }
        else
        {
            Response.Write("<script>alert('图片格式不正确！');</SCRIPT>");
        }
    }
    /// <summary>
    /// Splits the configured list on runs of non-alphanumeric characters, e.g. "jpg|gif, png" gives
    /// jpg, gif, png, and requires an exact, case-sensitive match; a null or empty list or
    /// extension returns false.
    /// </summary>
    private static bool IsAllowedType(string types, string ext)
    {
        if (string.IsNullOrEmpty(types) || string.IsNullOrEmpty(ext))
        {
            return false;
        }
        foreach (string t in System.Text.RegularExpressions.Regex.Split(types, "[^0-9A-Za-z]+"))
        {
            if (t.Length > 0 && t == ext)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Re-reads every category on each change and rebinds dr2 with the new parent's children; dr2
    /// is cleared only under the same whole-table row check used in getdata.
    /// </summary>
    protected void dr1_SelectedIndexChanged(object sender, EventArgs e)
    {
        DataSet ds = DB.Return_ds("select id,className_c,parentID from p_class"); //取得数据
        DataView dv2 = ds.Tables[0].DefaultView;
        dv2.RowFilter = "parentid=" + dr1.SelectedValue + "";
        if (dv2.Table.Rows.Count > 0)
        {
            dr2.Items.Clear();
            dr2.DataSource = dv2;
            dr2.DataTextField = "className_c";
            dr2.DataValueField = "id";
            dr2.DataBind();
            dr2.Items.Insert(0, new ListItem("不指定2级分类", "0"));
        }
    }
}

/*
 * Admin page for adding a download record. On first load it checks registration and fills two
 * linked category lists from d_class: dr1 holds top-level rows (parentid 0) and dr2 holds the
 * children of dr1's selection. Button1 saves the posted file under the configured update_url
 * folder's Download subfolder and writes that relative path into TextBox4. Button2 inserts name,
 * size, pt, TextBox4's text, the FCK1 content and both category ids into downLoad. Button2 reads
 * whatever TextBox4 holds, so uploading first is optional.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class Add_Download : System.Web.UI.Page
{
    protected HtmlInputFile File1;
    protected TextBox TextBox4;
    protected Label Label1;
    protected Button Button1;
    protected DropDownList dr1;
    protected DropDownList dr2;
    protected TextBox Tnamec;
    protected TextBox TextBox2;
    protected TextBox t_pt;
    protected FredCK.FCKeditorV2.FCKeditor FCK1;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            Program Program = new Program();
            // When Is_reg returns false, Jscript is asked to send the browser to program.aspx, but
            // getdata still runs for this response.
            if (!Program.Is_reg())
            {
                Jscript.JavaScriptLocationHref("program.aspx");
            }    
            getdata();
            
        }
    }
    protected void dr1_SelectedIndexChanged(object sender, EventArgs e)
    {
        DataSet ds = DB.Return_ds("select id,className_c,parentID from d_class");
        DataView dvr1 = ds.Tables[0].DefaultView;
        dvr1.RowFilter = "parentid=" + dr1.SelectedValue + "";
        // The test counts every row of the underlying table, not the filtered view. dr2 is
        // therefore rebound whenever d_class has any row, and a parent with no children leaves
        // only the placeholder item.
        if (dvr1.Table.Rows.Count > 0)
        {
            dr2.Items.Clear();            
            dr2.DataSource = dvr1;
            dr2.DataTextField = "className_c";
            dr2.DataValueField = "id";
            dr2.DataBind();
            // The placeholder's value "0" is what gets stored as class2 when no second-level
            // category is chosen.
            dr2.Items.Insert(0, new ListItem("不指定2级分类", "0"));
            
        }

    }

    public void getdata()
    {

        DataSet ds = DB.Return_ds("select id,className_c,parentID from d_class");
        DataView dvr = ds.Tables[0].DefaultView;
        // dvr and dvr1 are the same DefaultView object, so the filter set below replaces
        // "parentid=0". dr1 has already copied its items by then and keeps the top-level list.
        DataView dvr1 = ds.Tables[0].DefaultView;
        dvr.RowFilter = "parentid=0";
        dr1.Items.Clear();
        dr1.DataSource = dvr;
        dr1.DataTextField = "className_c";
        dr1.DataValueField = "id";
        dr1.DataBind();
        // Right after DataBind, dr1.SelectedValue is its first item's id, so dr2 starts with that
        // parent's children.
        dvr1.RowFilter = "parentid=" + dr1.SelectedValue + "";
        if (dvr1.Table.Rows.Count > 0)
        {
            dr2.DataSource = dvr1;
            dr2.DataTextField = "className_c";
            dr2.DataValueField = "id";
            dr2.DataBind();
            dr2.Items.Insert(0, new ListItem("不指定2级分类", "0"));
            
        }
        
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        try
        {
            string name_c = Tnamec.Text;
            string lenth_c = TextBox2.Text;
            string p_t = t_pt.Text;
            string url_c = TextBox4.Text;
            string about_c = FCK1.Value;
            string class1 = dr1.SelectedValue;
            string class2 = dr2.SelectedValue;
            // OleDb binds parameters by position, so the seven AddWithValue calls must follow the
            // column order of the insert; the @names are only labels.
            System.Data.OleDb.OleDbConnection cnns = DB.CreatCon();

            cnns.Open();
            string stry = "insert into [downLoad]([name_c],[lenth],pt,[url],[content_c],class1,class2)";
            stry += " Values(?,?,?,?,?,?,?)";
            System.Data.OleDb.OleDbCommand cmds = new System.Data.OleDb.OleDbCommand(stry, cnns);
            cmds.Parameters.AddWithValue("@name_c", name_c);
            cmds.Parameters.AddWithValue("@lenth", lenth_c);
            cmds.Parameters.AddWithValue("@pt", p_t);
            cmds.Parameters.AddWithValue("@url", url_c);
            cmds.Parameters.AddWithValue("@content_c", about_c);
            cmds.Parameters.AddWithValue("@class1", class1);
            cmds.Parameters.AddWithValue("@class2", class2);
            cmds.ExecuteNonQuery();
            Jscript.Alert("新下载添加成功!");
        }
        catch (Exception ee)
        {
            // Any failure, including opening the connection, is shown with the exception's full
            // text.
            Jscript.Alert("添加下载失败" + ee);
        }

    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Only the last segment of the client-supplied name is kept, for both separator kinds.
        // "C:\docs\a/b.zip" becomes "a/b.zip" and then "b.zip", and filetype is "zip". A name
        // without a dot yields the whole name as its type.
        string path = File1.PostedFile.FileName;
        path = path.Substring(path.LastIndexOf("\\") + 1);
        path = path.Substring(path.LastIndexOf("/") + 1);
        string filetype = path.Substring(path.LastIndexOf(".") + 1);
        string file_k = DB.App_Value("file_k");
        // file_k from app settings is the byte limit; a larger upload is refused before any folder
        // or file is touched.
        if (File1.PostedFile.ContentLength > Convert.ToInt32(file_k))
        {
            Jscript.Alert("文件必须小于" + file_k);
            return;    
        }
        string file_type = DB.App_Value("file_type");
        string  urlpath = DB.App_Value("update_url");
        if (IsAllowedType(file_type, filetype))
        {
            string file2 = Server.MapPath("~") + "\\" +urlpath+ "\\Download\\";
            if (!System.IO.Directory.Exists(file2))
            {
                System.IO.Directory.CreateDirectory(file2);
            }
            // An existing name is not overwritten: a 17-digit yyyyMMddHHmmssfff timestamp is
            // prefixed to the original name.
            if (System.IO.File.Exists(file2 + path)) path = DateTime.Now.ToString("yyyyMMddHHmmssfff") + path;//同名不覆盖
            File1.PostedFile.SaveAs(file2 + "\\" + path);
            // The path stored here is relative to the site root, and Button2_Click later saves it
            // in the url column.
            TextBox4.Text = urlpath + "\\Download\\" + path;
            Label1.Text = "上传成功!";            
            Button1.Enabled = false;
        }
        else
        {
            Response.Write("<script>alert('图片格式不正确！');</SCRIPT>");
        }

    }

    /// <summary>
    /// The configured list is split on any run of non-alphanumeric characters, so "jpg|gif, zip"
    /// yields jpg, gif and zip. The extension must equal one of them exactly and case-sensitively,
    /// so "ZIP" fails against "zip". An empty list or extension is refused.
    /// </summary>
    private static bool IsAllowedType(string list, string ext)
    {
        if (string.IsNullOrEmpty(list) || string.IsNullOrEmpty(ext))
        {
            return false;
        }
        foreach (string item in System.Text.RegularExpressions.Regex.Split(list, "[^0-9A-Za-z]+"))
        {
            if (item.Length > 0 && string.Equals(item, ext, StringComparison.Ordinal))
            {
                return true;
            }
        }
        return false;
    }
}

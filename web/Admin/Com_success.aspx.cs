/*
 * Manages a list of image entries with captions in the success table. btn_Click saves an uploaded
 * image under the configured folder, inserts its caption and relative path, then redirects back to
 * this page. getdata shows the rows eight per page in DataList1, using lb_page as the one-based
 * current page, and the two image buttons change that number and rebind. The DataList edit,
 * update, cancel and delete commands change or remove one row's caption by its key, then rebind or
 * redirect.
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

public partial class Com_success : System.Web.UI.Page
{
    protected Label lb_page;
    protected Label lb_pagecount;
    protected ImageButton ImageButton1;
    protected ImageButton ImageButton2;
    protected DataList DataList1;
    protected HtmlInputFile File1;
    protected TextBox t_c;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            getdata();

        }
    }
    protected void btn_Click(object sender, EventArgs e)
    {
        //获取文件名
        string stringname = File1.PostedFile.FileName;
        //从文件名中分离出文件名，取得最后一个“\”出现的位置后一位到结束
        stringname = System.IO.Path.GetFileName(stringname.Substring(stringname.LastIndexOf("\\") + 1));

        //获取文件扩展名，取得最后一个“.”出现的位置后一位到结束
        string kzm = stringname.Substring(stringname.LastIndexOf(".") + 1);
        string s_k = DB.App_Value("file_k");
        // ContentLength is in bytes. A larger upload stops here before any file or row is written.
        if (File1.PostedFile.ContentLength > Convert.ToInt32(s_k))
        {
            Jscript.Alert("图片必须小于" + s_k);//大于指定KB,退出
            return;
        }

        string types = DB.App_Value("file_type");//从配置表中读取文件格式
        string url = DB.App_Value("update_url");
        // A dot is required, so a name with no extension is refused, since its kzm would be the
        // whole name.
        if (stringname.Contains(".") && IsAllowedType(types, kzm))
        {
            //--构建物理路径
            string savePath = Server.MapPath("~") + "\\" + url + "\\";


            //----完成构建
            //判定文件夹是否存在
            if (!System.IO.Directory.Exists(savePath)) System.IO.Directory.CreateDirectory(savePath);//创建文件夹
            // Same-name files are not overwritten. The new file name gets a yyyyMMddHHmmssfff
            // timestamp prefix instead.
            if (System.IO.File.Exists(savePath + stringname)) stringname = DateTime.Now.ToString("yyyyMMddHHmmssfff") + stringname;//同名不覆盖
            File1.PostedFile.SaveAs(savePath + "\\" + stringname);//保存文件
            string atPath = savePath + stringname;//图片路径

            //把图片名称加入到数据库

            OleDbConnection con = DB.CreatCon();
            con.Open();

            // Parameters bind by position, so the caption must be added before the image, as in
            // the column list.
            string strsql = "insert into [success]([success_c],[image]) Values(?,?)";
            OleDbCommand cmd = new OleDbCommand(strsql, con);
            cmd.Parameters.AddWithValue("@success_c", t_c.Text);
            // The stored value is the configured folder and the file name joined with '/'. This
            // path is relative to the site root, not the physical savePath.
            cmd.Parameters.AddWithValue("@image", url + "/" + stringname);
            cmd.ExecuteNonQuery();
            Jscript.AlertAndRedirect("企业荣誉添加成功", "Com_success.aspx");

        }
        else
        {
            Response.Write("<script>alert('图片格式不正确！');</SCRIPT>");
        }
    }
    private static bool IsAllowedType(string types, string ext)
    {
        if (string.IsNullOrEmpty(types) || string.IsNullOrEmpty(ext)) return false;
        // Any non-alphanumeric character in the configured list counts as a separator, and
        // matching is exact and case-sensitive.
        char[] separators = types.Where(ch => !char.IsLetterOrDigit(ch)).Distinct().ToArray();
        return types.Split(separators, StringSplitOptions.RemoveEmptyEntries).Contains(ext);
    }
    //展示图片竖排
    public void getdata()

    {

        DataSet ds = DB.Return_ds("select id,[success_c],[image] from [success]");
        PagedDataSource pds = new PagedDataSource();
        pds.DataSource = ds.Tables[0].DefaultView;
        pds.AllowPaging = true;
        pds.PageSize = 8;
        // lb_page holds a one-based page number, while PagedDataSource counts pages from zero.
        // With 20 rows, PageCount is 3, and page 3 shows the last 4 rows.
        pds.CurrentPageIndex = Convert.ToInt32(lb_page.Text) - 1;

        lb_pagecount.Text = pds.PageCount.ToString();
        // Both buttons are re-enabled first and then disabled at the ends, so when there is a
        // single page both are disabled.
        ImageButton1.Enabled = true;
        ImageButton2.Enabled = true;
        if (pds.IsFirstPage)
        {
            ImageButton1.Enabled = false;
        }
        if (pds.IsLastPage)
        {
            ImageButton2.Enabled = false;
        }

        DataList1.DataSource = pds;

        DataList1.DataBind();


    }
    protected void ImageButton2_Click(object sender, ImageClickEventArgs e)
    {
        // Advancing relies on getdata having disabled this button on the last page.
        lb_page.Text = Convert.ToString(Convert.ToInt32(lb_page.Text) + 1);
        getdata();
    }
    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
        lb_page.Text = Convert.ToString(Convert.ToInt32(lb_page.Text) - 1);
        getdata();
    }

    protected void DataList1_DeleteCommand(object source, DataListCommandEventArgs e)
    {//删除
        try
        {

            // The key is taken from DataKeys at the clicked item's index and converted to an
            // integer. A conversion or database error shows the failure message instead.
            string id = DataList1.DataKeys[e.Item.ItemIndex].ToString();


            OleDbConnection con = DB.CreatCon();
            con.Open();
            OleDbCommand cmd = new OleDbCommand("Delete from [success] where id=?", con);
            cmd.Parameters.AddWithValue("@id", Convert.ToInt32(id));
            cmd.ExecuteNonQuery();


            Jscript.AlertAndRedirect("删除成功!", "Com_success.aspx");
        }
        catch (Exception ex) { Jscript.Alert("删除失败" + ex.Message); }
    }
    protected void DataList1_EditCommand(object source, DataListCommandEventArgs e)
    {
        // Setting EditItemIndex and rebinding makes that row render with its edit template.
        DataList1.EditItemIndex = e.Item.ItemIndex;
        getdata();

    }
    protected void DataList1_UpdateCommand(object source, DataListCommandEventArgs e)
    {//更新当前分类
        try
        {

            string id = DataList1.DataKeys[e.Item.ItemIndex].ToString();


            // TextBox1 is looked up inside the edited item, so it must exist in the edit template.
            // The caption is trimmed before saving.
            string content = ((TextBox)e.Item.FindControl("TextBox1")).Text.Trim();
            OleDbConnection con = DB.CreatCon();
            con.Open();
            string strsql = "update [success] set [success_c]=? where id=?";
            OleDbCommand cmd = new OleDbCommand(strsql, con);
            cmd.Parameters.AddWithValue("@success_c", content);
            cmd.Parameters.AddWithValue("@id", Convert.ToInt32(id));
            cmd.ExecuteNonQuery();

            Jscript.AlertAndRedirect("更新成功!", "Com_success.aspx");
        }
        catch (Exception ex) { Jscript.Alert("更新失败" + ex.Message); }
    }
    protected void DataList1_CancelCommand(object source, DataListCommandEventArgs e)
    {
        // -1 means no row is in edit mode, so the rebind shows every row normally.
        DataList1.EditItemIndex = -1;
        getdata();

    }
}

/*
 * Edits the five slides of the front page. Row id=1 of the flash table holds their titles, images
 * and links, each as five values joined by "|". Page_Load splits the three columns into fifteen
 * text boxes. Button1 joins them again, updates the row, fills the $t1$..$l5$ marks of the
 * image/index.js template and writes the result to image/index1.js. Button2 uploads a jpg into
 * ~/flash and puts its path into the chosen slot's image box; it is stored only when Button1 is
 * clicked afterwards.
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
using System.Text;
using System.IO;

public partial class Admin_Flash : System.Web.UI.Page
{
    protected TextBox t_title1;
    protected TextBox t_title2;
    protected TextBox t_title3;
    protected TextBox t_title4;
    protected TextBox t_title5;
    protected TextBox t_image1;
    protected TextBox t_image2;
    protected TextBox t_image3;
    protected TextBox t_image4;
    protected TextBox t_image5;
    protected TextBox t_link1;
    protected TextBox t_link2;
    protected TextBox t_link3;
    protected TextBox t_link4;
    protected TextBox t_link5;
    protected HtmlInputFile File1;
    protected Image Image1;
    protected Label Label1;
    protected DropDownList DropDownList1;
    protected HtmlTable t;
    protected Label lb_title;
    protected Label lb_image;
    protected Label lb_link;
    /// <summary>
    /// 页面加载，得到首页表中添加的图片，超链接，相关文字
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            Program p = new Program();
            // Sends the browser to program.aspx when Is_reg returns false.
            if (!p.Is_reg())
            {
                Jscript.JavaScriptLocationHref("program.aspx");
            }
            OleDbConnection con;
            con = DB.CreatCon();
            con.Open();
            OleDbCommand Command = new OleDbCommand("select title,image,link from flash where id=1", con);
            OleDbDataReader Reader;
            Reader = Command.ExecuteReader();
            // The query asks for id=1 only; if that row is missing, the labels keep whatever text
            // they already had.
            while (Reader.Read())
            {
                this.lb_title.Text = Reader.GetValue(0).ToString();
                this.lb_image.Text = Reader.GetValue(1).ToString();
                this.lb_link.Text = Reader.GetValue(2).ToString();
            }

            Reader.Close();

            con.Close();


          
            string strtemp;

            strtemp = this.lb_title.Text;
            string[] words1 = strtemp.Split('|');
            // Only exactly five parts fill the boxes: "a|b|c|d" has four parts and leaves all five
            // title boxes untouched, and the same holds for images and links below.
            if (words1.Length == 5)
            {
                this.t_title1.Text = words1[0].ToString();
                this.t_title2.Text = words1[1].ToString();
                this.t_title3.Text = words1[2].ToString();
                this.t_title4.Text = words1[3].ToString();
                this.t_title5.Text = words1[4].ToString();
            }

            strtemp = this.lb_image.Text;
            string[] words2 = strtemp.Split('|');
            if (words2.Length == 5)
            {
                this.t_image1.Text = words2[0].ToString();
                this.t_image2.Text = words2[1].ToString();
                this.t_image3.Text = words2[2].ToString();
                this.t_image4.Text = words2[3].ToString();
                this.t_image5.Text = words2[4].ToString();
            }

            strtemp = this.lb_link.Text;
            string[] words3 = strtemp.Split('|');
            if (words3.Length == 5)
            {
                this.t_link1.Text = words3[0].ToString();
                this.t_link2.Text = words3[1].ToString();
                this.t_link3.Text = words3[2].ToString();
                this.t_link4.Text = words3[3].ToString();
                this.t_link5.Text = words3[4].ToString();
            }
        }
    }

    /// <summary>
    /// 首页数据修改
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Button1_Click(object sender, EventArgs e)
    {
        string title, image, link, Sqlstr;
        // Joined in the same order Page_Load splits them; a "|" typed into a box adds a part, and
        // the next load then skips that whole group.
        title = this.t_title1.Text + "|" + this.t_title2.Text + "|" + this.t_title3.Text + "|" + this.t_title4.Text + "|" + this.t_title5.Text;
        image = this.t_image1.Text + "|" + this.t_image2.Text + "|" + this.t_image3.Text + "|" + this.t_image4.Text + "|" + this.t_image5.Text;
        link = this.t_link1.Text + "|" + this.t_link2.Text + "|" + this.t_link3.Text + "|" + this.t_link4.Text + "|" + this.t_link5.Text;
        // OleDb binds "?" placeholders by position, so the parameters must be added in title,
        // image, link order; their names are not used for binding.
        Sqlstr = "update [flash] set [title]=?,[image]=?,[link]=? where id=1";
        OleDbConnection con;
        con = DB.CreatCon();
        con.Open();
        OleDbCommand Command = new OleDbCommand(Sqlstr, con);
        Command.Parameters.AddWithValue("@title", title);
        Command.Parameters.AddWithValue("@image", image);
        Command.Parameters.AddWithValue("@link", link);
        Command.ExecuteNonQuery();
        con.Close();

        //修改文件
        Encoding gb2312 = Encoding.GetEncoding("gb2312");
        // index.js stays as the template with its marks; only index1.js is rewritten, so the marks
        // are still there for the next save.
        String Path_1 = HttpContext.Current.Server.MapPath("~/image/index.js");
        StreamReader reader = null;
        String TheTxt = "";
        try
        {
            reader = new StreamReader(Path_1, gb2312);
            TheTxt = reader.ReadToEnd();
            reader.Close();
        }
        catch (Exception ex)
        {
            // On a read failure the error text is written and the request is ended.
            HttpContext.Current.Response.Write(ex.Message);
            HttpContext.Current.Response.End();
            reader.Close();
        }
        StreamWriter writer = null;
        //替换模板里的标记值
        TheTxt = TheTxt.Replace("$t1$", this.t_title1.Text);
        TheTxt = TheTxt.Replace("$t2$", this.t_title2.Text);
        TheTxt = TheTxt.Replace("$t3$", this.t_title3.Text);
        TheTxt = TheTxt.Replace("$t4$", this.t_title4.Text);
        TheTxt = TheTxt.Replace("$t5$", this.t_title5.Text);

        TheTxt = TheTxt.Replace("$i1$", this.t_image1.Text);
        TheTxt = TheTxt.Replace("$i2$", this.t_image2.Text);
        TheTxt = TheTxt.Replace("$i3$", this.t_image3.Text);
        TheTxt = TheTxt.Replace("$i4$", this.t_image4.Text);
        TheTxt = TheTxt.Replace("$i5$", this.t_image5.Text);

        TheTxt = TheTxt.Replace("$l1$", this.t_link1.Text);
        TheTxt = TheTxt.Replace("$l2$", this.t_link2.Text);
        TheTxt = TheTxt.Replace("$l3$", this.t_link3.Text);
        TheTxt = TheTxt.Replace("$l4$", this.t_link4.Text);
        TheTxt = TheTxt.Replace("$l5$", this.t_link5.Text);
      

        String Path_2 = HttpContext.Current.Server.MapPath("~/image/index1.js");
        try
        {
            // false overwrites index1.js rather than appending to it.
            writer = new StreamWriter(Path_2, false, gb2312);
            writer.Write(TheTxt);
            writer.Flush();
            writer.Close();
        }
        catch (Exception ex)
        {
            HttpContext.Current.Response.Write(ex.Message);
            HttpContext.Current.Response.End();
        }
        Jscript.Alert("修改成功");
    }
    /// <summary>
    /// 首页修改，图片上传处理
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Button2_Click(object sender, EventArgs e)
    {
        //图片上传文件处理
        string IndexJpg = this.File1.PostedFile.FileName;
        // Keeps the part after the last backslash, so a client path such as C:\x\a.jpg becomes
        // a.jpg.
        IndexJpg = System.IO.Path.GetFileName(IndexJpg.Substring(IndexJpg.LastIndexOf("\\") + 1));
        // The extension is the text after the last dot and is compared case-sensitively to "jpg",
        // so "a.JPG" is rejected.
        string JpgType = IndexJpg.Substring(IndexJpg.LastIndexOf(".") + 1);
        // The limit is 50 × 1024 = 51200 bytes and is checked before the type.
        if (this.File1.PostedFile.ContentLength > 1024 * 50)//控制上传文件大小不大于50k,小于图片读取时间
        {
            Response.Write("<script>alert('图片必须小于50Ｋ！');</SCRIPT>");
            return;
        }
        else if (JpgType == "jpg")
        {
            // When a file with that name exists, a yyyyMMddHHmmssfff stamp is put in front of the
            // name so the old file is kept.
            if (System.IO.File.Exists(Server.MapPath("~/flash") + "\\" + IndexJpg)) IndexJpg = DateTime.Now.ToString("yyyyMMddHHmmssfff") + IndexJpg;//同名不覆盖
            string indexNamejpg = Server.MapPath("~/flash") + "\\" + IndexJpg;
            this.File1.PostedFile.SaveAs(indexNamejpg);//把图片存处一个文件夹
            this.Image1.ImageUrl = "~/flash/" + IndexJpg;
            this.Label1.Text = "上传成功,请点击【修改FLASH按钮】，保存这次修改";
     
            String TextboxImage;
            // DropDownList1's value 1 to 5 picks t_image1 to t_image5 inside table t.
            TextboxImage = "t_image" + this.DropDownList1.SelectedValue;
            TextBox TBimage = (TextBox)this.t.FindControl(TextboxImage);
            // Stored as flash/ plus the name, the same relative form the image column keeps.
            TBimage.Text = "flash/" + IndexJpg;
        }
        else
        {
            Response.Write("<script>alert('图片格式必须为jpg格式！');</SCRIPT>");
            return;
        }
    }
}

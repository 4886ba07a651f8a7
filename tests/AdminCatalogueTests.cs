/*
 * Drives the admin pages for categories, news, products and downloads through a logged-in admin
 * browser, then checks each step in the returned HTML and alerts and, through site.Sql, in the
 * database rows. List postbacks and tick boxes are addressed by control names that carry a row's
 * ctlNN index, so Row and Option read that index or a dropdown value out of freshly rendered HTML
 * before a postback is built. Each test seeds or names its own rows, such as appending the table
 * name to category names, so its counts and searches match only what it made.
 */
using static Browser;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// Admin pages of news, products, downloads and their categories, driven as the admin would.
[Collection("site")]
public class AdminCatalogueTests
{
    /// <summary>
    /// Fixed upload content for the product tests: later assertions compare bytes fetched back from
    /// the site with this array, so an upload must be stored unchanged.
    /// </summary>
    private static readonly byte[] Gif = { 71, 73, 70, 56, 57, 97, 1, 0, 1, 0, 0, 0, 0, 59 };
    private readonly Site site;

    public AdminCatalogueTests(Site site) => this.site = site;

    // The DataList1 row (ctlNN) whose text starts with the given name.
    private static string Row(Page page, string name) =>
        Regex.Match(page.Html, ">" + Regex.Escape(name) + @"\s*<a id=""DataList1_(ctl\d+)_").Groups[1].Value;

    /// <summary>
    /// Returns the value of the option whose text is exactly the given text, where value is the
    /// tag's last attribute; for `&lt;option value="12"&gt;大类n_class&lt;` that is "12". No match
    /// gives an empty result.
    /// </summary>
    private static string Option(Page page, string text) =>
        Regex.Match(page.Html, "<option[^>]*value=\"(\\d+)\">" + Regex.Escape(text) + "<").Groups[1].Value;

    /// <summary>
    /// Runs once per category table. The table name is appended to every category name, so the rows
    /// of each run stay apart and the final like '%'+table count sees only them.
    /// </summary>
    [Theory]
    [InlineData("News_Type.aspx", "n_class")]
    [InlineData("P_Type.aspx", "p_class")]
    [InlineData("DownLoad_Type.aspx", "d_class")]
    public void CategoriesAreAddedListedRenamedAndDeleted(string list, string table)
    {
        var b = LoginTests.Admin(site);
        // Button1 adds a top-level category, and Button2 below adds a sub-category under the
        // parent chosen in dr_class.
        var page = b.Submit(b.Get("Admin/" + list), "Button1", F("className_c", "大类" + table));
        Assert.Contains("一级分类添加成功", page.Alerts);
        page = b.Get("Admin/" + list);
        // The new top-level category's id, read back from the dropdown, becomes the parent of the
        // sub-category.
        string top = Option(page, "大类" + table);
        page = b.Submit(page, "Button2", F("t_c", "小类" + table, "dr_class", top));
        Assert.Contains("二级分类添加成功", page.Alerts);
        page = b.Get("Admin/" + list);
        // Group 1 keeps the whole edit link, with the HTML-escaped &amp; that is turned back into
        // & before the link is followed, and group 2 keeps the sub-category id.
        var sub = Regex.Match(page.Html, @"href='(Edit_Class\.aspx\?id=(\d+)&amp;table=" + table + ")'>小类" + table);
        Assert.True(sub.Success);
        // The top-level category must be rendered ahead of its sub-category in the list.
        Assert.True(page.Html.IndexOf("大类" + table) < sub.Index);

        // Inline rename: edit, cancel, edit again, update.
        string row = "DataList1$" + Row(page, "大类" + table) + "$";
        // Another list page is fetched between loading this list and posting back to it, and the
        // postbacks below must still act on this list's category.
        b.Get("Admin/" + (list == "News_Type.aspx" ? "P_Type.aspx" : "News_Type.aspx"));
        // LinkButton2 puts the row into edit mode, which shows a text box filled with the current
        // name. LinkButton4 cancels it, and the text box is gone while the sub-category stays
        // listed.
        page = b.PostBack(page, row + "LinkButton2");
        Assert.Contains("value=\"大类" + table + "\"", page.Html);
        page = b.PostBack(page, row + "LinkButton4");
        Assert.DoesNotContain("TextBox1", page.Html);
        Assert.Contains(">小类" + table + "<", page.Html);
        // Edit mode is entered again, then LinkButton3 saves the new name typed into the row's
        // TextBox1.
        page = b.PostBack(b.PostBack(page, row + "LinkButton2"), row + "LinkButton3", "", F(row + "TextBox1", "新大类" + table));
        Assert.Contains("更新成功", page.Alerts);
        Assert.Contains("新大类" + table, b.Get("Admin/" + list).Html);

        // The sub-category's own page renames it and goes back to its list.
        page = b.Get("Admin/" + sub.Groups[1].Value.Replace("&amp;", "&"));
        Assert.Contains("value=\"小类" + table + "\"", page.Html);
        page = b.Submit(page, "Button1", F("TextBox1", "改小类" + table));
        // Saving on the sub-category's own page redirects to the list it belongs to. Case is
        // ignored in the comparison.
        Assert.Equal(list.ToLower(), page.Location.ToLower());
        Assert.Contains("改小类" + table, b.Follow(page).Html);

        // Deleting the top-level category takes its sub-categories with it.
        page = b.Get("Admin/" + list);
        // LinkButton1 of the renamed row deletes it and redirects back to the same list.
        page = b.PostBack(page, "DataList1$" + Row(page, "新大类" + table) + "$LinkButton1");
        Assert.Equal(list, page.Location);
        // Here the like pattern '%'+table matches both 新大类… and 改小类…, so a count of 0 shows that
        // the sub-category went with its parent.
        Assert.Equal("0", site.Sql("select count(*) from " + table + " where className_c like '%" + table + "'"));

        // A sub-category deleted on its own page.
        page = b.Submit(b.Get("Admin/" + list), "Button2", F("t_c", "单删" + table));
        // Result("$1&$2") rebuilds the edit link with a plain & in place of the escaped one.
        page = b.Get("Admin/" + Regex.Match(b.Follow(page).Html, @"(Edit_Class\.aspx\?id=\d+)&amp;(table=\w+)'>单删").Result("$1&$2"));
        // Button2 on the edit page deletes the category, and the alert names it.
        page = b.Submit(page, "Button2");
        Assert.Contains("删除分类成功单删" + table, page.Alerts);
        Assert.DoesNotContain("单删", b.Follow(page).Html);
    }

    [Fact]
    public void NewsIsAddedListedSearchedEditedAndDeleted()
    {
        var b = LoginTests.Admin(site);
        // Adds a sub-category under the category with value 58 and reads its id from the link in
        // the redirected list.
        var page = b.Submit(b.Get("Admin/News_Type.aspx"), "Button2", F("t_c", "新闻子类", "dr_class", "58"));
        string sub = Regex.Match(b.Follow(page).Html, @"id=(\d+)&amp;table=n_class'>新闻子类").Groups[1].Value;

        // Add_News begins behind the registration check; the post still saves.
        page = b.Get("Admin/Add_News.aspx");
        Assert.Equal("program.aspx", page.Location);
        // Choosing 58 in dr1 posts back and fills dr2 with that category's sub-categories, the new
        // one included.
        page = b.PostBack(page, "dr1", "", F("dr1", "58"));
        Assert.Contains("value=\"" + sub + "\">新闻子类", page.Html);
        page = b.Submit(page, "Button1", F("title_c", "新闻甲标题", "t_addname", "编辑部", "FCK1", "<p>新闻正文</p>", "dr2", sub));
        Assert.Contains("发布成功!", page.Alerts);

        // The list searches by title within a category and links to the edit page.
        page = b.Get("Admin/Admin_News.aspx");
        // A title search within category 57 must not find news filed under 58. The search is
        // repeated with dr1 58 and the new sub-category in dr2.
        page = b.Submit(page, "Button1", F("t_title", "新闻甲", "dr1", "57"));
        Assert.DoesNotContain("新闻甲标题", page.Html);
        page = b.PostBack(page, "dr1", "", F("dr1", "58"));
        page = b.Submit(page, "Button1", F("t_title", "新闻甲", "dr2", sub));
        string id = Regex.Match(page.Html, @"Edit_News\.aspx\?id=(\d+)'>新闻甲标题").Groups[1].Value;
        Assert.NotEqual("", id);

        page = b.Get("Admin/Edit_News.aspx?id=" + id);
        Assert.Contains("value=\"新闻甲标题\"", page.Html);
        // The stored body comes back HTML-encoded inside the editor field.
        Assert.Contains("&lt;p&gt;新闻正文&lt;/p&gt;", page.Html);
        // Both dropdowns must preselect the saved category and sub-category.
        Assert.Contains("selected=\"selected\" value=\"58\"", page.Html);
        Assert.Contains("selected=\"selected\" value=\"" + sub + "\"", page.Html);
        // A dr2 of 0 clears the sub-category, and the reload shows 0 selected.
        page = b.Submit(page, "Button1", F("title_c", "新闻乙标题", "dr2", "0"));
        Assert.Contains("修改成功", page.Alerts);
        page = b.Get("Admin/Edit_News.aspx?id=" + id);
        Assert.Contains("value=\"新闻乙标题\"", page.Html);
        Assert.Contains("selected=\"selected\" value=\"0\"", page.Html);

        // 20 a page; deleting goes back to the list.
        site.Sql("insert into news(title_c,class1) with recursive c(x) as (select 1 union all select x+1 from c where x<21) select '分页'||x, 60 from c");
        page = b.Submit(b.Get("Admin/Admin_News.aspx"), "Button1", F("t_title", "分页", "dr1", "60"));
        // At 20 a page, 21 rows give 20 on page one and a page count of 2.
        Assert.Equal(20, Regex.Matches(page.Html, "'>分页").Count);
        Assert.Equal("2", page.Text("lb_pagecount"));
        // ImageButton2 moves to the second page, which holds only the 21st row. A title search for
        // 分页21 alone still finds it.
        page = b.Submit(page, "ImageButton2");
        Assert.Equal("2", page.Text("lb_page"));
        Assert.Single(Regex.Matches(page.Html, "'>分页"));
        Assert.Contains("'>分页21<", b.Submit(page, "Button1", F("t_title", "分页21")).Html);
        page = b.Submit(b.Get("Admin/Admin_News.aspx"), "Button1", F("t_title", "新闻乙", "dr1", "58"));
        // The search matched only 新闻乙标题, so row ctl00 is that news and LinkButton1 deletes it.
        page = b.PostBack(page, "DataList1$ctl00$LinkButton1");
        Assert.Equal("admin_news.aspx", page.Location.ToLower());
        Assert.DoesNotContain("新闻乙标题", b.Follow(page).Html);
    }

    [Fact]
    public void ProductIsAddedWithItsImageListedEditedAndDeleted()
    {
        // Files a sub-category under top category 1, which the searches below pass in dr1.
        site.Sql("insert into p_class(className_c,parentID) values('产品子类',1)");
        string sub = site.Sql("select id from p_class where className_c='产品子类'");
        var b = LoginTests.Admin(site);
        var page = b.Get("Admin/Add_Product.aspx");
        Assert.Equal("program.aspx", page.Location);
        // Label1 shows the waiting text until an image is uploaded.
        Assert.Equal("等待上传", page.Text("Label1"));
        var fields = F("t_bh", "CP-1", "t_mc_c", "产品甲", "t_gg_c", "大号", "t_dw_c", "台", "t_bz_c", "备注", "FCK1", "<b>介绍</b>", "CheckBox1", "on", "CheckBox3", "on", "dr2", sub);
        // Saving before any image has been uploaded is refused.
        Assert.Contains("请先上传图片!", b.Submit(page, "Button1", fields).Alerts);

        // Button2 uploads the image on its own. The label reports the stored path with
        // backslashes, and the file is fetched back byte for byte.
        page = b.Submit(page, "Button2", null, ("File1", "cp1.gif", Gif));
        Assert.Equal("图片上传成功!upload\\Procduct\\cp1.gif", page.Text("Label1"));
        Assert.Equal(Gif, b.GetBytes("upload\\Procduct\\cp1.gif"));
        page = b.Submit(page, "Button1", fields);
        Assert.Contains("添加新产品成功!", page.Alerts);

        // A search of the top category with 不指定2级分类 lists the product filed under its sub category.
        // Nothing ticked, then the product ticked for editing.
        site.Sql("insert into procduct(mc_c,class1) select '翻页产品',1 from generate_series(1,11)");
        // The list is first moved to its next page, and the search that follows must still show
        // the product.
        page = b.Submit(b.Submit(b.Get("Admin/Admin_Product.aspx"), "ImageButton2"), "Button1", F("TextBox1", "产品甲", "dr1", "1"));
        Assert.Contains("CP-1", page.Html);
        // Both the edit button (Button3) and the delete button (Button2) alert when no row is
        // ticked.
        Assert.Contains("请至少选择一项", b.Submit(page, "Button3").Alerts);
        Assert.Contains("请至少选择一项", b.Submit(page, "Button2").Alerts);
        // Ticking the 'a' box of row ctl00, the only match, and pressing Button3 redirects to that
        // product's edit page.
        var edit = b.Submit(page, "Button3", F("DataList1$ctl00$a", "on"));
        Assert.StartsWith("Edit_Procduct.aspx?id=", edit.Location);

        page = b.Follow(edit);
        Assert.Contains("value=\"产品甲\"", page.Html);
        Assert.Contains("src=\"../upload/Procduct/cp1.gif\"", page.Html);
        // The checkboxes show the saved flags: CheckBox1 ticked at add time, CheckBox2 not.
        Assert.Contains("id=\"CheckBox1\" type=\"checkbox\" name=\"CheckBox1\" checked", page.Html);
        Assert.DoesNotContain("name=\"CheckBox2\" checked", page.Html);
        // main.c is refused although its bytes equal an accepted upload, so the check goes by the
        // file name.
        Assert.Contains("图片格式不正确！", b.Submit(page, "Button2", null, ("File1", "main.c", Gif)).Alerts);
        // A name sent with a folder keeps only its file name, and because cp1.gif is taken it gets
        // a numeric prefix.
        Assert.Matches(@"src=""\.\./upload/Procduct/\d+cp1\.gif""", b.Submit(page, "Button2", null, ("File1", "new/cp1.gif", Gif)).Html);
        page = b.Submit(page, "Button2", null, ("File1", "cp2.gif", Gif));
        Assert.Contains("src=\"../upload/Procduct/cp2.gif\"", page.Html);
        // A null CheckBox3 unticks it. The expected 1|1|0 for p_check, p_index and p_new matches
        // CheckBox1 and CheckBox2 ticked and CheckBox3 not.
        page = b.Submit(page, "Button1", F("t_mc_c", "产品乙", "CheckBox2", "on", "CheckBox3", null));
        Assert.Contains("产品信息修改成功", page.Alerts);
        // The image column holds the path of the last upload made on this page, cp2.gif.
        Assert.Equal("产品乙|1|1|0|upload\\Procduct\\cp2.gif", site.Sql("select mc_c,p_check,p_index,p_new,image from procduct where bh='CP-1'"));
        Assert.Equal(Gif, b.GetBytes("upload/Procduct/cp2.gif"));

        page = b.Submit(b.Get("Admin/Admin_Product.aspx"), "Button1", F("TextBox1", "产品乙", "dr1", "1"));
        // Ticking the row and pressing Button2 deletes the product and redirects to the list.
        page = b.Submit(page, "Button2", F("DataList1$ctl00$a", "on"));
        Assert.Equal("admin_Product.aspx", page.Location);
        Assert.DoesNotContain("CP-1", b.Follow(page).Html);
    }

    [Fact]
    public void ImageUploadChecksTypeAndSize()
    {
        var b = LoginTests.Admin(site);
        var page = b.Get("Admin/Add_Product.aspx");
        page = b.Submit(page, "Button2", null, ("File1", "bad.exe", Gif));
        Assert.Contains("图片格式不正确！", page.Alerts);
        Assert.Equal("等待上传", page.Text("Label1"));
        // Lowers file_k to 10, which the 14 Gif bytes exceed. The finally block puts 2048000 back
        // so that later uploads are not refused.
        site.Sql("update app set value='10' where name='file_k'");
        try
        {
            page = b.Submit(page, "Button2", null, ("File1", "big.gif", Gif));
        }
        finally
        {
            site.Sql("update app set value='2048000' where name='file_k'");
        }
        // The alert quotes the limit, and the label still reads as waiting, so nothing was stored.
        Assert.Contains("图片必须小于10", page.Alerts);
        Assert.Equal("等待上传", page.Text("Label1"));
    }

    [Fact]
    public void DownloadIsUploadedListedEditedAndDeleted()
    {
        var b = LoginTests.Admin(site);
        // Two small fixed contents: one for the first upload and one that tells a later file apart
        // from it.
        byte[] zip = { 80, 75, 5, 6, 0, 0, 0, 0 }, txt = { 104, 105 };
        var page = b.Get("Admin/Add_Download.aspx");
        Assert.Equal("program.aspx", page.Location);
        // Button1 uploads the file first, and Button2 then saves the download record that points
        // at it.
        page = b.Submit(page, "Button1", null, ("File1", "soft1.zip", zip));
        Assert.Equal("上传成功!", page.Text("Label1"));
        page = b.Submit(page, "Button2", F("Tnamec", "软件甲", "TextBox2", "8B", "t_pt", "Windows", "FCK1", "说明"));
        Assert.Contains("新下载添加成功!", page.Alerts);

        site.Sql("insert into Download(name_c,class1) select '翻页下载',1 from generate_series(1,11)");
        // Eleven extra rows put the list past one page. The search is made after moving to page
        // two.
        page = b.Submit(b.Submit(b.Get("Admin/Admin_Download.aspx"), "ImageButton2"), "Button1", F("t_title", "软件甲", "dr1", "1"));
        // Singleline lets .*? run across line breaks from the file link to the edit link of the
        // same row. Group 1 is the file link and group 2 the record id.
        var row = Regex.Match(page.Html, @"href='([^']*)'>软件甲</a>.*?Admin_edit\.aspx\?id=(\d+)", RegexOptions.Singleline);
        // The link is relative and keeps the backslashes of the stored path.
        Assert.Equal("../upload\\Download\\soft1.zip", row.Groups[1].Value);
        // The ../ in the link is resolved from Admin/, which reaches the uploaded file.
        Assert.Equal(zip, b.GetBytes("Admin/" + row.Groups[1].Value));

        page = b.Get("Admin/Admin_edit.aspx?id=" + row.Groups[2].Value);
        Assert.Contains("value=\"软件甲\"", page.Html);
        Assert.Contains("value=\"upload\\Download\\soft1.zip\"", page.Html);
        // Uploading old/soft1.zip while soft1.zip exists stores it under a numbered name and
        // leaves the first file's bytes untouched. This response is not used further.
        var again = b.Submit(page, "Button1", null, ("File1", "old/soft1.zip", txt));
        Assert.Matches(@"value=""upload\\Download\\\d+soft1\.zip""", again.Html);
        Assert.Equal(zip, b.GetBytes("upload/Download/soft1.zip"));
        // A new file is uploaded on the edit page, and Button2 then saves it with a new name and
        // redirects to the list.
        page = b.Submit(page, "Button1", null, ("File1", "readme1.txt", txt));
        page = b.Submit(page, "Button2", F("Tnamec", "软件乙"));
        Assert.Equal("admin_DownLoad.aspx", page.Location);
        page = b.Submit(b.Follow(page), "Button1", F("t_title", "软件乙", "dr1", "1"));
        Assert.Contains("href='../upload\\Download\\readme1.txt'>软件乙", page.Html);
        Assert.Equal(txt, b.GetBytes("upload\\Download\\readme1.txt"));

        // LinkButton1 of the only row found deletes the download and redirects to the list.
        page = b.PostBack(page, "DataList1$ctl00$LinkButton1");
        Assert.Equal("admin_DownLoad.aspx", page.Location);
        Assert.DoesNotContain("软件乙", b.Follow(page).Html);
    }
}

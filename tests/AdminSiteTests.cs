/*
 * Covers the admin pages that set up the site itself: company pages, the banner, honours, links,
 * the menu, site and upload settings, and registration. Besides alerts and rows read with
 * site.Sql, several tests check files the server writes under site.Dir: uploaded images,
 * image/index1.js and web.master, whose text is read as GB2312. Tests that change shared settings
 * put them back at the end. They resubmit the settings form as first loaded, write back
 * web.master's saved bytes, or delete their rows, so that other tests in the "site" collection
 * meet the seeded state.
 */
using static Browser;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

[Collection("site")]
public class AdminSiteTests
{
    private readonly Site site;

    public AdminSiteTests(Site site) => this.site = site;

    /// <summary>
    /// Reads the HTML-decoded value of the input with the given name. It matches only tags where
    /// value comes before name.
    /// </summary>
    private static string Value(Page page, string name) =>
        WebUtility.HtmlDecode(Regex.Match(page.Html, "<input[^>]*value=\"([^\"]*)\"[^>]*name=\"" + Regex.Escape(name) + "\"").Groups[1].Value);

    // The name prefix (DataList1$ctlNN$) of the list row that shows the text, its controls before it or (after) after it.
    private static string Row(Page page, string text, bool after = false) => after
        ? new Regex(@"DataList1\$ctl\d+\$").Match(page.Html, page.Html.IndexOf(text)).Value
        : Regex.Matches(page.Html.Substring(0, page.Html.IndexOf(text)), @"DataList1\$ctl\d+\$").Last().Value;

    /// <summary>
    /// The code-page provider must be registered before GetEncoding can return gb2312 on .NET Core.
    /// </summary>
    private static string Gb2312(string path)
    {
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        return File.ReadAllText(path, Encoding.GetEncoding("gb2312"));
    }

    [Fact]
    public void CompanyPageIsChosenEditedAndSaved()
    {
        // The insert and last_insert_rowid run in one call, so the new row's id comes back.
        string id = site.Sql("insert into Company_info(about_c,content_c) values('服务承诺','旧的承诺'); select last_insert_rowid();");
        var browser = LoginTests.Admin(site);
        var page = browser.Get("Admin/Edit_ComInfo.aspx");
        Assert.Equal("program.aspx", page.Location);
        // Choosing the page in dr_type posts back and loads its content into the editor.
        page = browser.PostBack(page, "dr_type", "", F("dr_type", id));
        Assert.Contains(">旧的承诺</textarea>", page.Html);
        page = browser.Submit(page, "Button1", F("FCK1", "<p>七天无理由退换</p>"));
        Assert.Contains("修改成功", page.Alerts);
        Assert.Equal("<p>七天无理由退换</p>", site.Sql("select content_c from Company_info where id=" + id));
        Assert.Contains("<p>七天无理由退换</p>", browser.Get("Show_Info.aspx?id=" + id).Html);
    }

    [Fact]
    public void BannerLoadsSavesWritesTheScriptAndTakesOnlySmallJpgs()
    {
        var browser = LoginTests.Admin(site);
        var page = browser.Get("Admin/Admin_Flash.aspx");
        Assert.Equal("program.aspx", page.Location);
        // 2000 bytes, under the 50K limit checked at the end.
        var jpg = new byte[2000];
        // DropDownList1 2 picks banner slot 2, so the saved path lands in t_image2.
        page = browser.Submit(page, "Button2", F("DropDownList1", "2"), ("File1", "spring.jpg", jpg));
        Assert.Equal("flash/spring.jpg", Value(page, "t_image2"));
        Assert.True(File.Exists(Path.Combine(site.Dir, "flash", "spring.jpg")));
        // The lookahead finds the img tag with id Image1 whatever its attribute order, then takes
        // its src. Resolved against the page URL, it must serve the uploaded bytes.
        string preview = Regex.Match(page.Html, "<img(?=[^>]*id=\"Image1\")[^>]*src=\"([^\"]*)\"").Groups[1].Value;
        Assert.Equal(jpg, browser.GetBytes(new Uri(page.Url, WebUtility.HtmlDecode(preview)).ToString()));
        // A name sent with its folder is saved under its own name in flash/; a taken name gets a new one.
        var again = browser.Submit(page, "Button2", F("DropDownList1", "3"), ("File1", "photos/spring.jpg", new byte[100]));
        // The taken name gets a numeric prefix, and the first spring.jpg keeps its 2000 bytes.
        Assert.Matches(@"^flash/\d+spring\.jpg$", Value(again, "t_image3"));
        Assert.Equal(jpg, File.ReadAllBytes(Path.Combine(site.Dir, "flash", "spring.jpg")));
        // Button1 saves the title and link of slot 2.
        page = browser.Submit(page, "Button1", F("t_title2", "春季新品", "t_link2", "show_Proc.aspx"));
        Assert.Contains("修改成功", page.Alerts);
        // The title and image columns hold the slots joined by |. |春季新品||| has slot 2 filled and
        // the other four empty.
        Assert.Equal("|春季新品|||", site.Sql("select title from flash where id=1"));
        Assert.Equal("|flash/spring.jpg|||", site.Sql("select image from flash where id=1"));
        string js = Gb2312(Path.Combine(site.Dir, "image", "index1.js"));
        Assert.Contains("春季新品", js);
        Assert.Contains("flash/spring.jpg", js);
        // The slot-2 marker must not remain in the written script.
        Assert.DoesNotContain("$t2$", js);

        page = browser.Get("Admin/Admin_Flash.aspx");
        Assert.Equal("春季新品", Value(page, "t_title2"));
        Assert.Equal("show_Proc.aspx", Value(page, "t_link2"));
        Assert.Contains("图片格式必须为jpg格式！", browser.Submit(page, "Button2", null, ("File1", "a.gif", jpg)).Alerts);
        // 51 * 1024 = 52224 bytes is over the limit, so the upload is refused and no file is left.
        Assert.Contains("图片必须小于50Ｋ！", browser.Submit(page, "Button2", null, ("File1", "big.jpg", new byte[51 * 1024])).Alerts);
        Assert.False(File.Exists(Path.Combine(site.Dir, "flash", "big.jpg")));
    }

    [Fact]
    public void HonourIsUploadedPagedRenamedAndDeleted()
    {
        var browser = LoginTests.Admin(site);
        var page = browser.Get("Admin/Com_success.aspx");
        // The image goes to upload/ under its own name.
        page = browser.Submit(page, "btn", F("t_c", "质量金奖"), ("File1", "gold.jpg", new byte[300]));
        Assert.Contains("企业荣誉添加成功", page.Alerts);
        Assert.True(File.Exists(Path.Combine(site.Dir, "upload", "gold.jpg")));
        // photos/gold.jpg meets the taken name gold.jpg. The first file keeps its 300 bytes, and
        // the new 200-byte file is found through the path in its image column.
        Assert.Contains("企业荣誉添加成功", browser.Submit(page, "btn", F("t_c", "荣誉二"), ("File1", "photos/gold.jpg", new byte[200])).Alerts);
        Assert.Equal(300, new FileInfo(Path.Combine(site.Dir, "upload", "gold.jpg")).Length);
        Assert.Equal(200, new FileInfo(Path.Combine(site.Dir, site.Sql("select image from success where success_c='荣誉二'"))).Length);
        // Eight more rows, so the list runs past one page at eight a page.
        for (int i = 0; i < 8; i++) site.Sql("insert into success(success_c,image) values('荣誉" + i + "','upload/x.jpg')");
        int count = int.Parse(site.Sql("select count(*) from success"));

        page = browser.Get("Admin/Com_success.aspx");
        Assert.Contains("src='../upload/gold.jpg'", page.Html);
        // The page count is count/8 rounded up; for example, 10 rows give (10+7)/8 = 2.
        Assert.Equal(((count + 7) / 8).ToString(), page.Text("lb_pagecount"));
        // Each shown row has one lb_delete postback, so a full first page shows 8.
        Assert.Equal(8, Regex.Matches(page.Html, @"\$lb_delete&").Count);
        Assert.Contains("荣誉7", browser.Submit(page, "ImageButton2").Html);

        // In this list the row's controls follow its text, hence after = true.
        string row = Row(page, "质量金奖", true);
        page = browser.PostBack(page, row + "lb_edit");
        page = browser.PostBack(page, row + "lb_update", "", F(row + "TextBox1", "质量银奖"));
        Assert.Contains("更新成功!", page.Alerts);
        page = browser.Get("Admin/Com_success.aspx");
        Assert.Contains("质量银奖", page.Html);
        page = browser.PostBack(page, Row(page, "质量银奖", true) + "lb_delete");
        Assert.Contains("删除成功!", page.Alerts);
        // The renamed 质量金奖 is deleted. 荣誉二 does not match 质量%.
        Assert.Equal("0", site.Sql("select count(*) from success where success_c like '质量%'"));
    }

    [Fact]
    public void LinksAreAddedAndManagedByTick()
    {
        var browser = LoginTests.Admin(site);
        var page = browser.Get("Admin/Add_LInk.aspx");
        // CheckBox1 without an image URL is refused by the validator, with no alert and no row
        // saved.
        var refused = browser.Submit(page, "Button1", F("t_weburl", "http://a.example/", "t_webname", "无图站", "CheckBox1", "on"));
        Assert.Empty(refused.Alerts);
        // The negative lookahead requires the validator's tag to carry no hidden.
        Assert.Matches("id=\"CustomValidator1\"(?![^>]*hidden)", refused.Html);
        Assert.Equal("0", site.Sql("select count(*) from link where webName='无图站'"));
        Assert.Contains("友情链接添加成功!", browser.Submit(page, "Button1", F("t_weburl", "http://b.example/", "t_webname", "图片站", "CheckBox1", "on", "t_image", "http://b.example/b.gif")).Alerts);
        browser.Submit(page, "Button1", F("t_weburl", "http://c.example/", "t_webname", "文字站"));
        // The ticked CheckBox1 saves type 1 along with the image URL.
        Assert.Equal("1|http://b.example/b.gif", site.Sql("select [type],ImageUrl from link where webName='图片站'"));

        page = browser.Get("Admin/Admin_Link.aspx");
        Assert.Contains("图片链接", page.Html);
        Assert.Contains("请选择要操作的项!", browser.Submit(page, "Button1").Alerts);
        // The tick box of the 图片站 row is the row prefix plus "a".
        string tick = Row(page, "图片站") + "a";
        // Button1 and then Button3 on the ticked row set [check] and [index] to 1, and Button4
        // clears [index].
        Assert.Contains("操作成功!", browser.Submit(page, "Button1", F(tick, "on")).Alerts);
        browser.Submit(page, "Button3", F(tick, "on"));
        Assert.Equal("1|1", site.Sql("select [check],[index] from link where webName='图片站'"));
        browser.Submit(page, "Button4", F(tick, "on"));
        Assert.Equal("0", site.Sql("select [index] from link where webName='图片站'"));
        // Button2 deletes the ticked 图片站, and lb_delete removes 文字站, so the last count covers
        // both.
        browser.Submit(page, "Button2", F(tick, "on"));
        page = browser.PostBack(page, Row(page, "文字站") + "lb_delete");
        Assert.Equal("admin_Link.aspx", page.Location);
        Assert.Equal("0", site.Sql("select count(*) from link where webName in ('图片站','文字站')"));
    }

    [Fact]
    public void LinkListShowsTenAPage()
    {
        // Eleven extra links, so the list needs a second page.
        for (int i = 0; i < 11; i++) site.Sql("insert into link(link,webName) values('http://x/','站" + i + "')");
        int count = int.Parse(site.Sql("select count(*) from link"));
        var browser = LoginTests.Admin(site);
        var page = browser.Get("Admin/Admin_Link.aspx");
        // At ten a page, for example, 11 links give (11+9)/10 = 2 pages.
        Assert.Equal(((count + 9) / 10).ToString(), page.Text("lb_pagecount"));
        Assert.Equal(10, Regex.Matches(page.Html, @"\$lb_delete&").Count);
        Assert.Equal("2", browser.Submit(page, "ImageButton2").Text("lb_page"));
        // Removes the rows this test added.
        site.Sql("delete from link where webName like '站%'");
    }

    [Fact]
    public void MenuItemIsAddedShownEditedHiddenAndDeleted()
    {
        var browser = LoginTests.Admin(site);
        var page = browser.Get("Admin/Admin_Menu.aspx");
        Assert.Contains("添加成功!", browser.Submit(page, "Button1", F("t_title", "服务承诺", "t_url", "Show_Info.aspx?id=9")).Alerts);
        page = browser.Get("Admin/Admin_Menu.aspx");
        string row = Row(page, "服务承诺");
        Assert.Contains("请选择要操作的项!", browser.Submit(page, "Button3").Alerts);
        // Button3 on the ticked row sets show to 1, and the item then appears in the home page
        // menu.
        Assert.Contains("操作成功!", browser.Submit(page, "Button3", F(row + "a", "on")).Alerts);
        Assert.Equal("1", site.Sql("select show from Menu where title='服务承诺'"));
        Assert.Contains(">服务承诺</a>", browser.Get("default.aspx").Html);

        page = browser.PostBack(page, row + "lb_edit");
        // A sort value that is not an integer is refused.
        Assert.Contains("排序必须为整数!", browser.PostBack(page, row + "lb_update", "", F(row + "TextBox3", "前面")).Alerts);
        Assert.Contains("更新成功", browser.PostBack(page, row + "lb_update", "", F(row + "TextBox1", "我们的承诺", row + "TextBox3", "95")).Alerts);
        // The update changes the title and sort, and the url stays as added.
        Assert.Equal("Show_Info.aspx?id=9|95", site.Sql("select url,sort from Menu where title='我们的承诺'"));
        page = browser.Get("Admin/Admin_Menu.aspx");
        // With sort 95 the item is listed ahead of 首页.
        Assert.True(page.Html.IndexOf("我们的承诺") < page.Html.IndexOf("首页"));
        row = Row(page, "我们的承诺");

        // Button4 sets show back to 0 and hides the item from the home page. Button2 then deletes
        // it.
        browser.Submit(page, "Button4", F(row + "a", "on"));
        Assert.Equal("0", site.Sql("select show from Menu where title='我们的承诺'"));
        Assert.DoesNotContain("我们的承诺", browser.Get("default.aspx").Html);
        browser.Submit(page, "Button2", F(row + "a", "on"));
        Assert.Equal("0", site.Sql("select count(*) from Menu where title='我们的承诺'"));
    }

    [Fact]
    public void SiteSettingsSaveAndRewriteTheMasterPage()
    {
        string master = Path.Combine(site.Dir, "web.master");
        // The master page bytes are kept so that they can be written back at the end.
        byte[] before = File.ReadAllBytes(master);
        var browser = LoginTests.Admin(site);
        var page = browser.Get("Admin/Config.aspx");
        Assert.Equal(site.Sql("select value from app where name='webname'"), Value(page, "t_webname"));
        var saved = browser.Submit(page, "btn", F("t_webname", "星辰科技有限公司", "t_webtile", "星辰科技", "t_keywords", "星辰,软件", "t_foot", "星辰版权"));
        Assert.Contains("修改成功!", saved.Alerts);
        Assert.Equal("星辰科技有限公司", Value(browser.Get("Admin/Config.aspx"), "t_webname"));
        // The rewritten master page, read as GB2312, holds the new title, keywords, site name and
        // footer, and keeps its <uc:Menu tag.
        string text = Gb2312(master);
        Assert.Contains("<title>星辰科技</title>", text);
        Assert.Contains("content=\"星辰,软件\"", text);
        Assert.Contains(">星辰科技有限公司</a>", text);
        Assert.Contains("星辰版权 管理员:", text);
        Assert.Contains("<uc:Menu", text);
        // The server sees the rewritten master page within a moment, not at once.
        string talent = "";
        // Fetches talent.aspx up to 40 times, 250 ms apart, about ten seconds in all, and stops
        // once the new title shows.
        for (int i = 0; i < 40 && !talent.Contains("<title>星辰科技</title>"); i++, System.Threading.Thread.Sleep(250)) talent = browser.Get("talent.aspx").Html;
        Assert.Contains("<title>星辰科技</title>", talent);
        // Resubmits the form as first loaded, then writes the master page's old bytes back.
        browser.Submit(page, "btn");
        File.WriteAllBytes(master, before);
    }

    [Fact]
    public void ContactAndUploadSettingsSaveAndRuleUploads()
    {
        var browser = LoginTests.Admin(site);
        var page = browser.Get("Admin/Admin_Config2.aspx");
        Assert.Equal("upload", Value(page, "t_updatefile"));
        var saved = browser.Submit(page, "btn", F("t_tel", "0571-8888", "t_address", "杭州市", "t2", "1", "t_smtpserver", "smtp.example.com",
            "t_updatefile", "honour", "t_updatetype", "png", "t_sumUpdate", "100"));
        Assert.Contains("修改成功!", saved.Alerts);
        // info holds the contact values joined by |. tel and address take the values sent here,
        // and the other parts keep their seeded values.
        Assert.Equal("0571-8888|10000|info@example.com|杭州市|100000", site.Sql("select value from app where name='info'"));
        // t2 set to 1 saves check as 1|0|0.
        Assert.Equal("1|0|0", site.Sql("select value from app where name='check'"));
        Assert.Equal("杭州市", Value(browser.Get("Admin/Admin_Config2.aspx"), "t_address"));

        var honours = browser.Get("Admin/Com_success.aspx");
        // With the upload type now png, a jpg is refused. With the limit at 100, 101 bytes are
        // refused.
        Assert.Contains("图片格式不正确！", browser.Submit(honours, "btn", F("t_c", "x"), ("File1", "a.jpg", new byte[10])).Alerts);
        // Only a small png is accepted, and it is saved in the honour folder set above.
        Assert.Contains("图片必须小于100", browser.Submit(honours, "btn", F("t_c", "x"), ("File1", "a.png", new byte[101])).Alerts);
        Assert.Contains("企业荣誉添加成功", browser.Submit(honours, "btn", F("t_c", "小图"), ("File1", "s.png", new byte[10])).Alerts);
        Assert.True(File.Exists(Path.Combine(site.Dir, "honour", "s.png")));
        Assert.Equal("honour/s.png", site.Sql("select image from success where success_c='小图'"));
        // Puts the upload settings back as first loaded and removes the honour row.
        browser.Submit(page, "btn");
        site.Sql("delete from success where success_c='小图'");
    }

    [Fact]
    public void RegistrationShowsTheSiteAddressAndRefusesAnyCode()
    {
        var browser = LoginTests.Admin(site);
        var page = browser.Get("Admin/program.aspx");
        // The registration page shows the site address, as stored in app, in t_regcode.
        Assert.Equal(site.Sql("select value from app where name='weburl'"), Value(page, "t_regcode"));
        // The code sent here is refused.
        Assert.Contains("注册码不正确！", browser.Submit(page, "Button1", F("t_number", "ABCD-1234-EFGH")).Alerts);
    }
}

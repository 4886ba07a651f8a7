/*
 * Exercises the public pages of the site end to end: each test inserts its own rows through
 * site.Sql, drives the pages with a fresh Browser, and checks the rendered HTML, labels, alerts
 * and database state that result. Tests in the "site" collection share one Site and run one at a
 * time, so they use distinctive titles and freshly returned ids rather than assuming empty tables,
 * and a test that changes existing rows puts them back. Plain links go through Get, button clicks
 * through Submit and controls that post back on change through PostBack, each carrying the form
 * state of the page it starts from.
 */
using static Browser;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

// The front site: home page, news, products, downloads, company pages, honours, jobs and polls.
[Collection("site")]
public class FrontTests
{
    private readonly Site site;

    public FrontTests(Site site) => this.site = site;

    /// <summary>
    /// Controls inside the content placeholder render with this client id prefix, so tests pass
    /// only the control's own id: T(page, "lb_title") reads ctl00_ContentPlaceHolder1_lb_title.
    /// </summary>
    private static string T(Page page, string id) => page.Text("ctl00_ContentPlaceHolder1_" + id);

    /// <summary>
    /// Appends SQLite's last_insert_rowid() to the insert so the string returned is the new row's
    /// id, which tests splice into URLs and later SQL.
    /// </summary>
    private string Id(string insert) => site.Sql(insert + "; select last_insert_rowid();");

    /// <summary>
    /// Counts literal occurrences of the link text in the HTML, which stands for the number of
    /// items a list page shows.
    /// </summary>
    private static int Count(Page page, string link) => Regex.Matches(page.Html, Regex.Escape(link)).Count;

    [Fact]
    public void HomePageShowsNewsProductsLinksBannerAndLogin()
    {
        string news = Id("insert into News(title_c,class1) values('HomeCompanyNews',57)");
        string trade = Id("insert into News(title_c,class1) values('HomeTradeNews',58)");
        string order = Id("insert into News(title_c,class1) values('HomeOrderNews',60)");
        string shown = Id("insert into procduct(mc_c,p_index,image) values('HomePump',1,'upload/pump.jpg')");
        // p_index 0 keeps this product off the home page, while p_index 1 above puts the pump
        // there with its image.
        string hidden = Id("insert into procduct(mc_c,p_index) values('HomeValve',0)");
        // check and index are quoted because both are SQL keywords.
        site.Sql("insert into link(link,webName,ImageUrl,type,\"check\",\"index\") values('http://friend.test/','HomeFriend','upload/f.gif',1,1,1)");
        var page = new Browser(site).Get("default.aspx");
        Assert.Contains("News_list.aspx?id=" + news + "'>HomeCompanyNews", page.Html);
        Assert.Contains("News_list.aspx?id=" + trade + "'>HomeTradeNews", page.Html);
        Assert.Contains("News_list.aspx?id=" + order + "'>HomeOrderNews", page.Html);
        Assert.Contains("Proc_List.aspx?id=" + shown + "'><img src='upload/pump.jpg'", page.Html);
        Assert.DoesNotContain("Proc_List.aspx?id=" + hidden + "'", page.Html);
        Assert.Contains("<a href='http://friend.test/'><img src='upload/f.gif' alt='HomeFriend'", page.Html);
        Assert.Contains("LoginBox1$t_user", page.Html);
        Assert.Contains("href='Show_News.aspx'", page.Html);
        Assert.Contains("src=\"image/index1.js\"", page.Html);
        // The banner scripts are decoded with code page 936 rather than UTF-8; index1.js must have
        // had its $i1$ marker filled in, while index.js still holds it.
        var gb2312 = CodePagesEncodingProvider.Instance.GetEncoding(936);
        string banner = gb2312.GetString(new Browser(site).GetBytes("image/index1.js"));
        Assert.Contains("banner_image", banner);
        Assert.DoesNotContain("$i1$", banner);
        Assert.Contains("$i1$", gb2312.GetString(new Browser(site).GetBytes("image/index.js")));
    }

    [Fact]
    public void HomePollVotesOnceADayAndLinksToItsResults()
    {
        // select is quoted as a keyword; 1 makes this the poll the home page offers.
        string poll = Id("insert into vote(vote_c,\"select\") values('HomePoll',1)");
        string option = Id("insert into vote2(voteid,voteName_c) values(" + poll + ",'HomeYes')");
        var browser = new Browser(site);
        var page = browser.Get("default.aspx");
        Assert.Contains("HomePoll", page.Html);
        // The radio list posts the chosen option's row id, so that id is what is sent as its
        // value.
        Assert.Equal(new[] { "投票成功!" }, browser.Submit(page, "ImageButton4", F("RadioButtonList1", option)).Alerts);
        // a refused vote is not counted
        Assert.Equal(new[] { "对于同一个投票,一天内只能投票1次,Thanks!" }, browser.Submit(page, "ImageButton4", F("RadioButtonList1", option)).Alerts);
        Assert.Equal("1", site.Sql("select sum from vote2 where id=" + option));
        // ImageButton3 answers with a script redirect, so the results address is read from
        // Location rather than from an HTTP redirect.
        Assert.Equal("Show_vote.aspx?id=" + poll, browser.Submit(page, "ImageButton3").Location);
    }

    [Fact]
    public void HomePageOpensWithNoCurrentPoll()
    {
        // The ids of every current poll are saved so the finally block can restore them, because
        // the vote table is shared with the other tests.
        string current = site.Sql("select group_concat(id) from vote where [select]=1");
        site.Sql("update vote set [select]=0");
        try
        {
            var page = new Browser(site).Get("default.aspx");
            Assert.Equal(System.Net.HttpStatusCode.OK, page.Status);
            // With no current poll the home page must still render, just without the vote button.
            Assert.DoesNotContain("ImageButton4", page.Html);
        }
        finally
        {
            site.Sql("update vote set [select]=1 where id in (" + current + ")");
        }
    }

    [Fact]
    public void NewsListsCascadePageSearchAndTheItemCountsHits()
    {
        string top = Id("insert into N_class(className_c,parentID) values('NewsTop',0)");
        string sub = Id("insert into N_class(className_c,parentID) values('NewsSub',"+ top + ")");
        // A recursive CTE inserts NewsPaged1 to NewsPaged20 under the top class; with NewsFound
        // below the class holds 21 items, one more than a page shows.
        site.Sql("with recursive n(i) as (select 1 union all select i+1 from n where i<20) insert into News(title_c,class1) select 'NewsPaged'||i," + top + " from n");
        string item = Id("insert into News(title_c,content_c,addname,class1,class2) values('NewsFound','NewsBody','editor'," + top + "," + sub + ")");
        var browser = new Browser(site);
        var page = browser.Get("Show_News.aspx?class1=" + top + "&name=NewsTop");
        Assert.Contains("<a href='Show_News.aspx?class1=" + top + "&class2=" + sub + "&name=NewsSub'>", page.Html);
        // The name parameter is echoed into the breadcrumb, so <Top> must come back HTML-encoded.
        Assert.Contains(">>News&lt;Top&gt;</a>", browser.Get("Show_News.aspx?class1=" + top + "&name=News%3CTop%3E").Html);
        Assert.Equal(20, Count(page, "News_list.aspx?id="));
        // 21 items at 20 per page make 2 pages; the next page then holds a single item,
        // NewsPaged1, the first one inserted.
        Assert.Equal("2", T(page, "lb_pagecount"));
        // ImageButton4 is the next-page button; the current page number comes back in lb_page.
        var next = browser.Submit(page, "ImageButton4");
        Assert.Equal("2", T(next, "lb_page"));
        Assert.Equal(1, Count(next, "News_list.aspx?id="));
        Assert.Contains("'>NewsPaged1<", next.Html);

        // Changing dr1 posts back and fills dr2 with that class's subclasses, so dr2 can only be
        // set after this round trip.
        var cascade = browser.PostBack(browser.Get("Show_News.aspx"), "dr1", "", F("dr1", top));
        Assert.Contains("<option value=\"" + sub + "\">NewsSub</option>", cascade.Html);
        // The text Found matches only NewsFound among the class's titles, so exactly one result is
        // expected.
        var found = browser.Submit(cascade, "Button1", F("dr2", sub, "TextBox3", "Found"));
        Assert.Equal(1, Count(found, "News_list.aspx?id="));
        Assert.Contains("News_list.aspx?id=" + item + "'>NewsFound", found.Html);
        Assert.Contains("href=\"show_News.aspx?class1=" + top + "&amp;name=NewsTop\"", found.Html);

        var shown = browser.Get("News_list.aspx?id=" + item);
        Assert.Equal("NewsFound", T(shown, "lb_title"));
        Assert.Equal("NewsBody", T(shown, "lbcontent"));
        // Each view adds a hit but shows the count from before it: the first view reads 0, the
        // second 1, and the two views leave 2 stored.
        Assert.Equal("0", T(shown, "lbhit"));
        Assert.Equal("1", T(browser.Get("News_list.aspx?id=" + item), "lbhit"));
        Assert.Equal("2", site.Sql("select hit from News where id=" + item));
        Assert.Contains("href=\"Show_news.aspx?class1=" + top + "&amp;name=NewsTop\">NewsTop<", shown.Html);
        // An unknown id must still give a 200 page rather than a server error.
        Assert.Equal(System.Net.HttpStatusCode.OK, browser.Get("News_list.aspx?id=999999").Status);
    }

    [Fact]
    public void ProductsSearchByNameAndTheProductLinksToTheInquiryForm()
    {
        string top = Id("insert into p_class(className_c,parentID) values('ProcTop',0)");
        string sub = Id("insert into p_class(className_c,parentID) values('ProcSub'," + top + ")");
        string pump = Id("insert into procduct(bh,mc_c,gg_c,bz_c,content_c,image,class1,class2) values('PB-7','ProcPump','big','ProcRemark','ProcText','upload/p.jpg'," + top + "," + sub + ")");
        string valve = Id("insert into procduct(bh,mc_c,class1) values('PB-8','ProcValve'," + top + ")");
        var browser = new Browser(site);
        var page = browser.Get("show_Proc.aspx?class1=" + top + "&name=ProcTop");
        Assert.Contains("Proc_List.aspx?id=" + valve + "'>", page.Html);
        Assert.Contains("Proc_List.aspx?id=" + pump + "'><img src='upload/p.jpg' alt='ProcPump'", page.Html);
        // Ten more products give the class a next page; the search below is submitted from the
        // page ImageButton4 leads to and must still return only the pump.
        site.Sql("insert into procduct(mc_c,class1) select 'ProcPaged'," + top + " from generate_series(1,10)");
        page = browser.PostBack(browser.Get("show_Proc.aspx"), "dr1", "", F("dr1", top));
        var found = browser.Submit(browser.Submit(page, "ImageButton4"), "Button1", F("dr2", sub, "TextBox3", "Pump"));
        Assert.Equal(1, Count(found, "Proc_List.aspx?id="));
        Assert.Contains("Proc_List.aspx?id=" + pump + "'>", found.Html);
        Assert.Contains("href=\"show_Proc.aspx?class1=" + top + "&amp;name=ProcTop\"", found.Html);
        Assert.Contains("href=\"show_Proc.aspx?class1=" + top + "&amp;class2=" + sub + "\"", found.Html);

        var shown = browser.Get("Proc_List.aspx?id=" + pump);
        Assert.Equal("ProcPump", T(shown, "lb_mc"));
        Assert.Equal("PB-7", T(shown, "Lb_bh"));
        Assert.Contains("href=\"show_Proc.aspx?class1=" + top + "&amp;name=ProcTop\">ProcTop<", shown.Html);
        Assert.Contains("href=\"ask.aspx?mc=ProcPump&amp;bh=PB-7\"", shown.Html);
        Assert.Equal(System.Net.HttpStatusCode.OK, browser.Get("Proc_List.aspx?id=999999").Status);
    }

    [Fact]
    public void DownloadsListSearchAndTheItemLinksItsFile()
    {
        string top = Id("insert into d_class(className_c,parentID) values('DownTop',0)");
        string manual = Id("insert into Download(name_c,lenth,pt,url,content_c,class1) values('DownManual','2MB','Linux','upload/m.zip','DownText'," + top + ")");
        // Added only to give the class a second item; its id is not needed.
        Id("insert into Download(name_c,class1) values('DownOther'," + top + ")");
        var browser = new Browser(site);
        var page = browser.Get("Show_Download.aspx?class1=" + top + "&name=DownTop");
        Assert.Equal(2, Count(page, "Down_list.aspx?id="));
        Assert.Contains(">>Down&lt;Top&gt;</a>", browser.Get("Show_Download.aspx?class1=" + top + "&name=Down%3CTop%3E").Html);
        page = browser.PostBack(browser.Get("Show_Download.aspx"), "dr1", "", F("dr1", top));
        var found = browser.Submit(page, "Button1", F("TextBox3", "Manual"));
        Assert.Equal(1, Count(found, "Down_list.aspx?id="));
        Assert.Contains("Down_list.aspx?id=" + manual + "'>DownManual<", found.Html);

        var shown = browser.Get("Down_list.aspx?id=" + manual);
        Assert.Equal("DownManual", T(shown, "lbname"));
        Assert.Equal("2MB", T(shown, "lb_lenth"));
        Assert.Contains("<a href=\"upload/m.zip\">", shown.Html);
        Assert.Contains("href=\"Show_Download.aspx?class1=" + top + "&amp;name=DownTop\">DownTop<", shown.Html);
        Assert.Equal(System.Net.HttpStatusCode.OK, browser.Get("Down_list.aspx?id=999999").Status);
    }

    [Fact]
    public void CompanyPagesShowTheFirstPageOrTheChosenOne()
    {
        string id = Id("insert into Company_info(about_c,content_c) values('InfoTitle','InfoContent')");
        var browser = new Browser(site);
        var first = browser.Get("Show_Info.aspx");
        // With no id the page shows the row with id 1, so the expected title is read from the
        // database instead of written out.
        Assert.Equal(site.Sql("select about_c from Company_info where id=1"), T(first, "Label1"));
        Assert.Contains("<a href='Show_Info.aspx?id=" + id + "'>InfoTitle</a>", first.Html);
        var page = browser.Get("Show_Info.aspx?id=" + id);
        Assert.Equal("InfoTitle", T(page, "Label1"));
        Assert.Equal("InfoContent", T(page, "Label2"));
        Assert.Equal(System.Net.HttpStatusCode.OK, browser.Get("Show_Info.aspx?id=999999").Status);
    }

    [Fact]
    public void HonoursListWithContactBlockAndOnePicture()
    {
        site.Sql("insert into success(success_c,image) values('HonourPrize','upload/h.jpg')");
        var browser = new Browser(site);
        var page = browser.Get("Access.aspx");
        // The honour's link address is read from the list and then followed; an empty capture
        // means the picture link was missing.
        var link = Regex.Match(page.Html, "href='(Show_Access.aspx[^']*)'><img src='upload/h.jpg'").Groups[1].Value;
        Assert.NotEqual("", link);
        Assert.Contains("<a href='Show_Info.aspx?id=1'>", page.Html);
        // The contact data is one pipe-separated value in app; its first and third parts feed the
        // contact block's labels.
        string[] info = site.Sql("select value from app where name='info'").Split('|');
        Assert.Equal(info[0], T(page, "Connect1_Label1"));
        Assert.Equal(info[2], T(page, "Connect1_Label3"));
        var shown = browser.Get(link);
        Assert.Equal("HonourPrize", T(shown, "Label1"));
        Assert.Contains("src=\"upload/h.jpg\"", shown.Html);
        // The name parameter alone sets the title, URL-decoded and shown as text, so <2020> comes
        // back intact.
        Assert.Equal("Prize<2020>", T(browser.Get("Show_Access.aspx?name=Prize%3C2020%3E"), "Label1"));
    }

    [Fact]
    public void JobsSearchByNameAndAnEmptySearchShowsAllAgain()
    {
        // Ten filler jobs push the list past one page, so the search below runs from the page
        // ImageButton4 leads to.
        site.Sql("insert into job_c(jobname) select 'JobPaged' from generate_series(1,10)");
        // The newline inside qita must render as <br/> in the list.
        site.Sql("insert into job_c(jobname,qita) values('JobWelder','line1\nline2'),('JobTurner','')");
        var browser = new Browser(site);
        var page = browser.Get("talent.aspx");
        string email = site.Sql("select value from app where name='info'").Split('|')[2];
        Assert.Contains("发送到" + email, T(page, "Label2"));
        Assert.Contains("line1<br/>line2", page.Html);
        page = browser.Submit(browser.Submit(page, "ImageButton4"), "ImageButton1", F("TextBox1", "Welder"));
        Assert.Contains("JobWelder", page.Html);
        Assert.DoesNotContain("JobTurner", page.Html);
        // Searching again with an empty box must bring every job back, not just the last matches.
        page = browser.Submit(page, "ImageButton1", F("TextBox1", ""));
        Assert.Contains("JobWelder", page.Html);
        Assert.Contains("JobTurner", page.Html);
    }

    [Fact]
    public void PollPageVotesOnceADayAndResultsShowBarsAndTotal()
    {
        string poll = Id("insert into vote(vote_c,\"select\") values('PagePoll',0)");
        // Starting counts 3 and 1: one counted yes vote makes them 4 and 1, 5 in all.
        string yes = Id("insert into vote2(voteid,voteName_c,sum) values(" + poll + ",'PageYes',3)");
        Id("insert into vote2(voteid,voteName_c,sum) values(" + poll + ",'PageNo',1)");
        var browser = new Browser(site);
        var page = browser.Get("Vote_1.aspx?id=" + poll);
        Assert.Equal("PagePoll", T(page, "Vote_2_1_lb_vote"));
        Assert.Equal(new[] { "投票成功!" }, browser.Submit(page, "ImageButton4", F("RadioButtonList1", yes)).Alerts);
        Assert.Equal(new[] { "对于同一个投票,一天内只能投票1次,Thanks!" }, browser.Submit(page, "ImageButton4", F("RadioButtonList1", yes)).Alerts);
        Assert.Equal("4", site.Sql("select sum from vote2 where id=" + yes));
        Assert.Equal("Show_vote.aspx?id=" + poll, browser.Submit(page, "ImageButton3").Location);

        var results = browser.Get("Show_vote.aspx?id=" + poll);
        Assert.Contains("<a href='Show_vote.aspx?id=" + poll + "'>PagePoll</a>", results.Html);
        Assert.Equal("PagePoll", T(results, "lb_title"));
        Assert.Equal("5", T(results, "lb_count"));
        // Bar width is 200px times the option's share of the total: 4 of 5 gives 160px, 1 of 5
        // gives 40px.
        Assert.Matches("PageYes <img[^>]*width:160px;[^>]*> 4", results.Html);
        Assert.Matches("PageNo <img[^>]*width:40px;[^>]*> 1", results.Html);
    }
}

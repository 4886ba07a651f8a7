/*
 * Drives the front site's member pages end to end through a Browser against the shared Site
 * fixture, and checks both the rendered HTML and the database rows behind it. The helpers seed
 * members straight into userlist through site.Sql and sign in through the Ask.aspx login box. They
 * also pull validator text, edit-link counts and input values out of the raw HTML with regular
 * expressions. All tests share one database for the collection, so each test uses its own user
 * names and product keys and keys its SQL checks on them. Rows left by other tests then don't
 * disturb the counts and values asserted.
 */
using static Browser;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

// The front site's member jobs: registration, the login box, the member centre, the inquiry form and the guest book.
[Collection("site")]
public class MemberTests
{
    /// <summary>
    /// Prefix of the login box controls' client ids inside the content placeholder; lb_user or
    /// t_pwd is appended to find the signed-in name or the password field.
    /// </summary>
    private const string Box = "ctl00_ContentPlaceHolder1_LoginBox1_";
    /// <summary>
    /// One Site serves the whole collection, so rows written by one test stay in the database for
    /// the tests that run after it.
    /// </summary>
    private readonly Site site;

    /// <summary>
    /// xUnit builds this class once per test but hands every instance the same collection fixture.
    /// </summary>
    public MemberTests(Site site) => this.site = site;

    private void Member(string user, string pwd) =>
        site.Sql($"insert into userlist(username,pwd,sex,email,companyName,companyCon,address,tel) values('{user}','{pwd}','男','{user}@x.cn','Acme','{user} Lee','Road 1','555')");

    // Signs in with the login box of Ask.aspx.
    private Page SignIn(Browser browser, string user, string pwd) =>
        browser.Submit(browser.Get("Ask.aspx"), "ImageButton1", new Dictionary<string, string> { ["LoginBox1$t_user"] = user, ["LoginBox1$t_pwd"] = pwd });

    /// <summary>
    /// Every signed-in helper member has the password "pw"; the sign-in result isn't checked here,
    /// so a failed login only shows up later as missing page content.
    /// </summary>
    private Browser Signed(string user)
    {
        Member(user, "pw");
        var browser = new Browser(site);
        SignIn(browser, user, "pw");
        return browser;
    }

    // A validator's text as the server rendered it (shown only when it failed).
    private static string Shown(Page page, string id) => Regex.Match(page.Html, "<span id=\"[^\"]*_" + id + "\"[^>]*>([^<]*)<").Groups[1].Value.Replace("&nbsp;", "");

    /// <summary>
    /// Counts the inline edit links of the DataList by matching the postback target
    /// DataList1$ctlNN$LinkButton1 followed by the HTML-escaped quote that closes it; one match per
    /// listed row, so 10 means a full page.
    /// </summary>
    private static int Edits(Page page) => Regex.Matches(page.Html, @"DataList1\$ctl\d+\$LinkButton1&#39;").Count;

    /// <summary>
    /// Reads the value attribute of the first tag whose id ends in "_" plus the given id, relying
    /// on value being rendered before id; gives "" when nothing matches.
    /// </summary>
    private static string Value(Page page, string id) => Regex.Match(page.Html, "value=\"([^\"]*)\"[^>]*id=\"[^\"]*_" + id + "\"").Groups[1].Value;

    [Fact]
    public void RegistrationSavesTheMemberAndRefusesATakenName()
    {
        var browser = new Browser(site);
        // The same field set is posted twice below, so the second post tries to register the name
        // that the first post took.
        var fields = F("Reg1$t_user", "reg1", "pwd1", "r1", "sex", "RadioButton2", "Reg1$t_tel", "123");
        var page = browser.Submit(browser.Get("user_reg.aspx"), "Reg1$Button1", fields);
        Assert.Equal(new[] { "注册成功!" }, page.Alerts);
        // sqlite3 output joins columns with "|", and RadioButton2 of the sex group is stored as
        // the second sex value.
        Assert.Equal("reg1|r1|女|123", site.Sql("select username,pwd,sex,tel from userlist where username='reg1'"));
        // An empty alert list means the password stored by registration signs in; a wrong password
        // raises an alert, as the next test shows.
        Assert.Empty(SignIn(browser, "reg1", "r1").Alerts);

        // A duplicate name is blocked by the custom validator, not by an alert, and the row count
        // stays at 1.
        page = browser.Submit(browser.Get("user_reg.aspx"), "Reg1$Button1", fields);
        Assert.Empty(page.Alerts);
        Assert.Equal("该用户名已被注册", Shown(page, "CustomValidator1"));
        Assert.Equal("1", site.Sql("select count(*) from userlist where username='reg1'"));
    }

    [Fact]
    public void LoginBoxSignsInShowsTheMemberAndSignsOut()
    {
        Member("box1", "b1");
        var browser = new Browser(site);
        Assert.Equal(new[] { "用户名或密码错误!" }, SignIn(browser, "box1", "wrong").Alerts);
        // A failed login must leave no .SITEAUTH cookie behind.
        Assert.Null(browser.Cookie(".SITEAUTH"));
        // The box's ImageButton2 redirects to registration; the Location is compared exactly,
        // including its capital U.
        Assert.Equal("User_reg.aspx", browser.Submit(browser.Get("user_reg.aspx"), "ImageButton2").Location);

        // A successful login answers with a redirect, so Location is set.
        Assert.NotNull(SignIn(browser, "box1", "b1").Location);
        var page = browser.Get("edit_pwd.aspx");
        Assert.Equal("box1", page.Text(Box + "lb_user"));
        // Once signed in, the box renders the member panel with its links in place of the password
        // field.
        Assert.DoesNotContain(Box + "t_pwd", page.Html);
        foreach (var link in new[] { "Edit_Info.aspx", "edit_pwd.aspx", "admin_ask.aspx", "admin_liyan.aspx" })
            Assert.Contains("href=\"" + link + "\"", page.Html);
        Assert.Equal("box1", browser.Get("Edit_Info.aspx").Text("ctl00_ContentPlaceHolder1_Edit_info1_lb_user"));

        // The box's LinkButton1 signs out and ends on login.aspx, after which Ask.aspx shows the
        // password field again.
        page = browser.PostBack(page, "LinkButton1");
        Assert.EndsWith("/login.aspx", page.Url.AbsolutePath);
        Assert.Contains(Box + "t_pwd", browser.Get("Ask.aspx").Html);
    }

    [Fact]
    public void ProfileLoadsAndSavesForTheMemberOnly()
    {
        var browser = Signed("info1");
        var page = browser.Get("Edit_Info.aspx");
        Assert.Equal("Road 1", Value(page, "t_address"));
        // Member seeds the first sex value, so RadioButton1 is checked on load.
        Assert.Contains("value=\"RadioButton1\" checked=\"checked\"", page.Html);
        page = browser.Submit(page, "Edit_info1$Button1", F("sex", "RadioButton2", "t_address", "Road 2", "t_web", "w.cn"));
        Assert.Equal(new[] { "修改成功!" }, page.Alerts);
        // tel stays 555 because the save writes back the loaded values of the fields the test left
        // alone.
        Assert.Equal("女|Road 2|w.cn|555", site.Sql("select sex,address,website,tel from userlist where username='info1'"));
        Assert.Contains("value=\"RadioButton2\" checked=\"checked\"", browser.Get("Edit_Info.aspx").Html);

        // A fresh browser has no session, so it must not see the saved profile.
        Assert.DoesNotContain("Road 2", new Browser(site).Get("Edit_Info.aspx").Html);
    }

    [Fact]
    public void PasswordChangeNeedsTheOldOneAndTheSameNewOneTwice()
    {
        var browser = Signed("pwd1");
        var page = browser.Get("edit_pwd.aspx");
        // The longer suffix ContentPlaceHolder1_t_user keeps the login box's id, which ends in
        // LoginBox1_t_user, from matching.
        Assert.Equal("pwd1", Value(page, "ContentPlaceHolder1_t_user"));
        // A wrong old password is refused with an alert.
        Assert.Equal(new[] { "密码不正确!" }, browser.Submit(page, "Button1", F("t_pwd1", "bad", "tPwd2", "n1", "t_pwd3", "n1")).Alerts);
        page = browser.Submit(browser.Get("edit_pwd.aspx"), "Button1", F("t_pwd1", "pw", "tPwd2", "n1", "t_pwd3", "n2"));
        Assert.Empty(page.Alerts);
        // Mismatched new passwords are stopped by the compare validator, and the stored password
        // is still "pw".
        Assert.Equal("两次输入的密码不一致", Shown(page, "CompareValidator1"));
        Assert.Equal("pw", site.Sql("select pwd from userlist where username='pwd1'"));

        page = browser.Submit(browser.Get("edit_pwd.aspx"), "Button1", F("t_pwd1", "pw", "tPwd2", "n1", "t_pwd3", "n1"));
        Assert.Equal(new[] { "密码修改成功!" }, page.Alerts);
        // The new password works from a browser that has no session.
        Assert.Empty(SignIn(new Browser(site), "pwd1", "n1").Alerts);
    }

    [Fact]
    public void MemberListsOnlyOwnInquiriesTenAPageAndEditsThemInline()
    {
        var browser = Signed("ask1");
        // Eleven own rows make two pages of 10: page 1 holds ask1-1 to ask1-10 and page 2 holds
        // ask1-11 alone.
        for (int i = 1; i <= 11; i++) site.Sql($"insert into AskBuy(p_name,p_bh,liuyan,username) values('ask1-{i}','B{i}','note{i}','ask1')");
        site.Sql("insert into AskBuy(p_name,p_bh,liuyan,username) values('other-ask','X','secret','someone')");
        // A guest sees no edit rows at all.
        Assert.Equal(0, Edits(new Browser(site).Get("admin_ask.aspx")));

        var page = browser.Get("admin_ask.aspx");
        Assert.Equal(10, Edits(page));
        Assert.DoesNotContain("other-ask", page.Html);
        Assert.Equal("2", page.Text("ctl00_ContentPlaceHolder1_Edit_ask1_lb_pagecount"));
        // ImageButton4 moves to the next page.
        var next = browser.Submit(page, "ImageButton4");
        Assert.Equal(1, Edits(next));
        Assert.Contains("ask1-11", next.Html);

        // Posting back LinkButton1 from page 1 opens row 0, which is ask1-1, for inline editing.
        page = browser.PostBack(page, "LinkButton1");
        Assert.Equal("ask1-1", Value(page, "TextBox1_0"));
        // LinkButton2 saves the row; p_bh was not in the post and keeps B1.
        page = browser.PostBack(page, "LinkButton2", "", F("TextBox1", "ask1-one", "TextBox3", "changed"));
        Assert.Equal(new[] { "修改成功!" }, page.Alerts);
        // After the alert the page sends the browser back to the list.
        Assert.Equal("admin_ask.aspx", page.Location);
        Assert.Equal("ask1-one|B1|changed", site.Sql("select p_name,p_bh,liuyan from AskBuy where p_name='ask1-one'"));
    }

    [Fact]
    public void MemberListsOnlyOwnMessagesAndEditsThemInline()
    {
        var browser = Signed("ly1");
        // One message belongs to this member and one to another user, so the filtering can be
        // checked both ways.
        site.Sql("insert into liuyan(name,tel,qq,liuyan,username) values('m','1','2','own note','ly1'),('o','3','4','their note','someone')");
        Assert.DoesNotContain("own note", new Browser(site).Get("admin_liyan.aspx").Html);
        var page = browser.Get("admin_liyan.aspx");
        Assert.Contains("own note", page.Html);
        Assert.DoesNotContain("their note", page.Html);

        page = browser.PostBack(page, "LinkButton1");
        // The save changes qq and the note, while tel keeps its seeded 1.
        page = browser.PostBack(page, "LinkButton2", "", F("TextBox2", "99", "TextBox3", "own note 2"));
        Assert.Equal(new[] { "修改成功!" }, page.Alerts);
        Assert.Equal("1|99|own note 2", site.Sql("select tel,qq,liuyan from liuyan where username='ly1'"));
    }

    [Fact]
    public void InquiryIsFilledFromTheLinkAndProfileAndSavedUnderTheMemberOrGuest()
    {
        var guest = new Browser(site);
        // mc is percent-encoded UTF-8 and must come back decoded as the product name asserted
        // next; bh fills the product number.
        var page = guest.Get("Ask.aspx?mc=%E6%B0%B4%E6%B3%B5&bh=P-7");
        Assert.Equal("水泵", Value(page, "p_name"));
        Assert.Equal("P-7", Value(page, "t_bh"));
        // An empty contact name is stopped by its required-field validator with no alert.
        var empty = guest.Submit(page, "Ask1$Button1", F("t_con", "", "t_liuyan", ""));
        Assert.Empty(empty.Alerts);
        Assert.Equal("请输入联系人", Shown(empty, "RequiredFieldValidator3"));
        page = guest.Submit(page, "Ask1$Button1", F("t_liuyan", "price?", "t_con", "Guest", "t_tel", "9"));
        Assert.Equal(new[] { "添加成功!" }, page.Alerts);
        // A guest inquiry is stored with type 0 and the user name guest.
        Assert.Equal("水泵|P-7|0|price?|Guest|9|guest", site.Sql("select p_name,p_bh,type,liuyan,Com_con,tel,username from AskBuy where p_bh='P-7'"));

        var browser = Signed("buy1");
        page = browser.Get("Ask.aspx?mc=Pump&bh=P-8");
        // For a signed-in member the contact and email are prefilled from the profile.
        Assert.Equal("buy1 Lee", Value(page, "t_con"));
        Assert.Equal("buy1@x.cn", Value(page, "t_email"));
        // RadioButton2 of the type group stores type 1, and tel and company come from the profile.
        page = browser.Submit(page, "Ask1$Button1", F("t_liuyan", "five", "type", "RadioButton2"));
        Assert.Equal(new[] { "添加成功!" }, page.Alerts);
        Assert.Equal("Pump|1|buy1 Lee|555|Acme|buy1", site.Sql("select p_name,type,Com_con,tel,company_Name,username from AskBuy where p_bh='P-8'"));
    }

    [Fact]
    public void GuestBookListsMessagesWithRepliesTenAPageAndTakesAPost()
    {
        // Ten seeded messages plus the new post make 11, so the oldest, gb-msg1, drops to page 2.
        for (int i = 1; i <= 10; i++) site.Sql($"insert into liuyan(name,liuyan,huifu,username) values('n{i}','gb-msg{i}','gb-reply{i}','guest')");
        var browser = Signed("gb1");
        var page = browser.Get("liuyan.aspx");
        Assert.Equal("gb1 Lee", Value(page, "t_name"));
        Assert.Equal("555", Value(page, "t_tel"));
        page = browser.Submit(page, "Liuyan1$Button1", F("t_liuyan", "gb-new", "t_qq", "7"));
        Assert.Equal(new[] { "留言成功!" }, page.Alerts);

        // Follows the redirect the post answered with, back to the list.
        page = browser.Follow(page);
        Assert.Contains("gb-new", page.Html);
        Assert.Contains("gb-reply10", page.Html);
        // The trailing "<" keeps gb-msg10 from matching gb-msg1.
        Assert.DoesNotContain("gb-msg1<", page.Html);
        // ImageButton2 moves to the next page.
        page = browser.Submit(page, "ImageButton2");
        Assert.Contains("gb-msg1<", page.Html);
        Assert.Contains("gb-reply1", page.Html);
        Assert.Equal("gb1 Lee|555|7|gb1", site.Sql("select name,tel,qq,username from liuyan where liuyan='gb-new'"));
    }
}

/*
 * Signs users in through the login page and checks where each kind of user lands. Login fetches
 * the check-code image so the server stores a code in this Browser's session, reads that code back
 * from test/code.aspx with the same cookies, and posts it with the user name, password and user
 * type. Admin wraps that for tests that need a signed-in back-end session.
 */
using System.Collections.Generic;
using Xunit;

[Collection("site")]
public class LoginTests
{
    private readonly Site site;

    public LoginTests(Site site) => this.site = site;

    // Opens the login page and its check-code image, then signs in with the code the image set.
    public static (Browser, Page) Login(Site site, string user, string pwd, bool admin, string code = null)
    {
        var browser = new Browser(site);
        var page = browser.Get("login.aspx");
        // The image is fetched only for its effect on the session; its bytes are discarded.
        browser.GetBytes("CheckCode.aspx");
        string shown = browser.Get("test/code.aspx").Html.Trim();
        // The shown code is sent in lower case unless a code is passed in, which lets tests send a
        // wrong one.
        page = browser.Submit(page, "Button1", new Dictionary<string, string>
        {
            ["usertype"] = admin ? "RadioButton1" : "RadioButton2",
            ["t_user"] = user,
            ["t_pwd"] = pwd,
            ["t_code"] = code ?? shown.ToLower(),
        });
        return (browser, page);
    }

    public static Browser Admin(Site site)
    {
        var (browser, page) = Login(site, "admin", "admin", true);
        // Fails the calling test at once if sign-in did not script-redirect to the back end.
        Assert.Equal("Admin/Default.aspx", page.Location);
        return browser;
    }

    [Fact]
    public void AdminLogsInAndReachesTheBackEnd()
    {
        var (browser, page) = Login(site, "admin", "admin", true);
        Assert.Equal("Admin/Default.aspx", page.Location);
        Assert.Contains("Admin_News.aspx", browser.Follow(page).Html);
    }

    [Fact]
    public void MemberLogsInToTheFrontSite()
    {
        site.Sql("insert into userlist(username,pwd) values('member1','pw1')");
        var (browser, page) = Login(site, "member1", "pw1", false);
        Assert.Equal("Default.aspx", page.Location);
        // A member session cannot open the back end; the request ends on the login page.
        Assert.Contains("login.aspx", browser.Get("Admin/Default.aspx").Url.ToString());
    }

    [Fact]
    public void WrongCodeOrPasswordIsRefused()
    {
        var (_, page) = Login(site, "admin", "admin", true, "wrong");
        Assert.Equal("验证码错误，请输入正确的验证码。", page.Text("Label1"));
        Assert.Null(page.Location);
        (var browser, page) = Login(site, "admin", "nope", true);
        Assert.Equal("用户名或密码错误!", page.Text("Label1"));
        Assert.Null(page.Location);
        // A code is good for one try; a code that was never shown matches nothing, the empty one included.
        Assert.Equal("验证码错误，请输入正确的验证码。", browser.Submit(page, "Button1", new() { ["t_pwd"] = "admin" }).Text("Label1"));
        browser = new Browser(site);
        // Posted straight from login.aspx with no image fetched, so this session never received a
        // code.
        page = browser.Submit(browser.Get("login.aspx"), "Button1", new() { ["usertype"] = "RadioButton1", ["t_user"] = "admin", ["t_pwd"] = "admin", ["t_code"] = "" });
        Assert.Equal("验证码错误，请输入正确的验证码。", page.Text("Label1"));
    }

    [Fact]
    public void AnonymousAdminRequestGoesToLogin()
    {
        var page = new Browser(site).Get("Admin/Admin_News.aspx");
        // The server redirects the request and HttpClient follows it, so Url is the login page's
        // address.
        Assert.EndsWith("/login.aspx", page.Url.AbsolutePath);
    }
}

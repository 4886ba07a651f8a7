/*
 * Exercises the admin pages for inquiries, the guest book, members, administrators, jobs and
 * polls. Each test seeds rows with site.Sql, acts through a logged-in admin browser, then checks
 * alerts, redirects and the rows left in the database. Row finds the DataList control-name prefix
 * of the row showing a given text. The list postbacks (LinkButton1 to delete, LinkButton2 to edit,
 * LinkButton3 to save) and the tick boxes named prefix + "a" are built on that prefix.
 */
using static Browser;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// Admin: inquiries, guest book, members, administrators, jobs and polls.
[Collection("site")]
public class AdminPeopleTests
{
    private readonly Site site;

    public AdminPeopleTests(Site site) => this.site = site;

    // The name prefix (DataList1$ctlNN$) of the list row that shows the text.
    private static string Row(Page page, string text) =>
        Regex.Match(page.Html, Regex.Escape(text) + @".*?(DataList1\$ctl\d+\$)LinkButton", RegexOptions.Singleline).Groups[1].Value;

    [Fact]
    public void InquiriesAreFilteredMarkedHandledShownAndDeleted()
    {
        // Ten filler inquiries whose p_bh is the series value, 1 to 10.
        site.Sql("insert into AskBuy(p_name,p_bh) select '翻页询价',value from generate_series(1,10)");
        // Type 0 is listed as 询价 and type 1 as 订购. Only the first row fills every contact column.
        site.Sql("insert into AskBuy(p_name,p_bh,type,liuyan,email,company_Name,address,Com_con,tel,shouji,fax,username) values"
            + "('询价泵','AQ1',0,'请报价','q@x.com','甲公司','东路1号','张三','010-1','139','010-2','m1'),('订购泵','AQ2',1,'','','','','','','','','')");
        string id1 = site.Sql("select id from AskBuy where p_bh='AQ1'"), id2 = site.Sql("select id from AskBuy where p_bh='AQ2'");
        var b = LoginTests.Admin(site);
        var page = b.Get("Admin/Admin_Ask.aspx");

        // A search for 泵 with DropDownList1 set to 1, made from page two, lists only the type-1
        // order.
        var found = b.Submit(b.Submit(page, "ImageButton2"), "Button1", F("TextBox1", "泵", "DropDownList1", "1"));
        Assert.Contains("Show_Ask.aspx?id=" + id2 + "'>订购泵</a> | 订购", found.Html);
        Assert.DoesNotContain("询价泵", found.Html);

        // Button2 on the ticked AQ1 row marks it handled, and the list then shows 已处理 in its
        // status column.
        var done = b.Submit(page, "Button2", F(Row(page, "AQ1 |") + "a", "on"));
        Assert.Equal("操作成功!", done.Alerts.Single());
        Assert.Matches("id=" + id1 + "'>询价泵</a> \\| 询价 \\| [^|]*\\| 已处理", b.Follow(done).Html);
        // Button2 with no row ticked alerts instead of acting.
        Assert.Equal("请选择要操作的项!", b.Submit(page, "Button2").Alerts.Single());

        var show = b.Get("Admin/Show_Ask.aspx?id=" + id1);
        // Each label is read in turn, and each must show the seeded column in the same position.
        // ltype shows the type name, not 0.
        Assert.Equal(new[] { "询价泵", "AQ1", "询价", "请报价", "q@x.com", "甲公司", "东路1号", "张三", "010-1", "139", "010-2", "m1" },
            new[] { "lpName", "l_bh", "ltype", "l_liuyan", "l_email", "l_company", "l_address", "l_con", "l_tel", "l_shouji", "l_fax", "Label1" }.Select(show.Text));

        // LinkButton1 on the AQ2 row deletes it and redirects to the list.
        Assert.Equal("admin_Ask.aspx", b.PostBack(page, Row(page, "AQ2 |") + "LinkButton1").Location);
        Assert.Equal("0", site.Sql("select count(*) from AskBuy where id=" + id2));
    }

    [Fact]
    public void GuestBookPagesByTenIsRepliedAndDeleted()
    {
        // value%2 alternates sex over the 11 messages, so both 男 and 女 must be shown.
        site.Sql("insert into liuyan(name,sex,liuyan) select '访客',value%2,'留言GB'||value from generate_series(1,11)");
        var b = LoginTests.Admin(site);
        var page = b.Get("Admin/Admin_LiuYan.aspx");
        // At ten a page, 留言GB11 is on page one and 留言GB1 only on page two. The trailing < keeps
        // 留言GB1 from matching 留言GB10 or 留言GB11.
        Assert.Contains("留言GB11<", page.Html);
        Assert.Contains("访客 (男)", page.Html);
        Assert.Contains("访客 (女)", page.Html);
        Assert.DoesNotContain("留言GB1<", page.Html);
        Assert.Contains("留言GB1<", b.Submit(page, "ImageButton2").Html);

        // Edit mode, then save with the reply typed into the row's TextBox1.
        string row = Row(page, "留言GB11<");
        var edit = b.PostBack(page, row + "LinkButton2");
        var saved = b.PostBack(edit, row + "LinkButton3", fields: F(row + "TextBox1", "谢谢来信"));
        Assert.Equal("留言回复成功", saved.Alerts.Single());
        // The reply follows a <br /> and a line break, so \r is stripped before comparing.
        Assert.Contains("留言GB11<br />\n回复：谢谢来信<", b.Follow(saved).Html.Replace("\r", ""));
        Assert.Equal("谢谢来信", site.Sql("select huifu from liuyan where liuyan='留言GB11'"));
        // The public guest book page shows the reply too.
        Assert.Contains("谢谢来信", b.Get("liuyan.aspx").Html);

        Assert.Equal("admin_LiuYan.aspx", b.PostBack(page, row + "LinkButton1").Location);
        Assert.Equal("0", site.Sql("select count(*) from liuyan where liuyan='留言GB11'"));
    }

    [Fact]
    public void MembersPageByTwentyShowAndDelete()
    {
        // Seeds 21 members named mem1 to mem21.
        site.Sql("insert into userlist(username,pwd,sex,email,companyName,companyCon,address,fax,website,tel,shouji)"
            + " select 'mem'||value,'pw','女','e@x.com','乙公司','李四','西路2号','fax','www.x.com','tel','sj' from generate_series(1,21)");
        var b = LoginTests.Admin(site);
        var page = b.Get("Admin/Admin_User.aspx");
        // At twenty a page, mem2 to mem21 fill page one and mem1 moves to page two. The > and </a>
        // keep mem2 from matching mem21.
        Assert.Contains(">mem2</a>", page.Html);
        Assert.DoesNotContain(">mem1</a>", page.Html);
        Assert.Contains(">mem1</a>", b.Submit(page, "ImageButton2").Html);

        string id = site.Sql("select id from userlist where username='mem21'");
        Assert.Contains("Show_User.aspx?id=" + id + "'>mem21</a>", page.Html);
        var show = b.Get("Admin/Show_User.aspx?id=" + id);
        // Show_User fills text inputs, and the value must come before id="t_user" in the same tag.
        Assert.Matches("value=\"mem21\"[^>]*id=\"t_user\"", show.Html);
        Assert.Matches("value=\"乙公司\"[^>]*id=\"t_cname\"", show.Html);
        Assert.Equal("女", show.Text("Label1"));

        Assert.Equal("admin_user.aspx", b.PostBack(page, Row(page, ">mem21</a>") + "LinkButton1").Location);
        Assert.Equal("0", site.Sql("select count(*) from userlist where id=" + id));
    }

    [Fact]
    public void AdministratorIsAddedLogsInAndIsDeleted()
    {
        var b = LoginTests.Admin(site);
        var added = b.Submit(b.Get("Admin/administrator.aspx"), "Button1", F("t_user", "boss7", "t_pwd1", "pw7"));
        Assert.Equal("添加成功!", added.Alerts.Single());
        // The new administrator can log in at once and is redirected to the admin home page.
        Assert.Equal("Admin/Default.aspx", LoginTests.Login(site, "boss7", "pw7", true).Item2.Location);

        var page = b.Follow(added);
        Assert.Equal("删除成功!", b.PostBack(page, Row(page, "boss7") + "LinkButton1").Alerts.Single());
        // After deletion the same login gets no redirect.
        Assert.Null(LoginTests.Login(site, "boss7", "pw7", true).Item2.Location);
    }

    [Fact]
    public void JobIsAddedFoundEditedAndDeleted()
    {
        var b = LoginTests.Admin(site);
        var form = b.Get("Admin/Add_talent.aspx");
        // area3 is empty in this first attempt.
        var job = F("t_jobname", "焊工J7", "t_nub", "2", "province3", "广东", "city3", "深圳", "area3", "",
            "dr_xl", "本科", "dr_zy", "机械", "dr1", "20", "dr2", "35", "starttime2", "2030-06-30", "t_qita", "能出差");
        var refused = b.Submit(form, "Button1", job);
        // An empty area3 is refused by the validator alone, with no alert, and no job row is
        // saved.
        Assert.Empty(refused.Alerts);
        Assert.Equal("请填写工作地点", refused.Text("CustomValidator1"));
        Assert.Equal("0", site.Sql("select count(*) from job_c where jobname='焊工J7'"));

        // With area3 filled, the same form submitted again saves the job.
        job["area3"] = "南山";
        Assert.Equal("发布招聘信息成功!", b.Submit(form, "Button1", job).Alerts.Single());
        // The address is province, city and area joined, and dr1 20 with dr2 35 becomes 20岁到35之间.
        // 全职 was not sent, and 本科 is saved as 本科或以上.
        Assert.Equal("广东深圳南山|2|全职|20岁到35之间|本科或以上|机械|2030-06-30|能出差",
            site.Sql("select address,renshu,jobType,nlyq,xl,zy,end_time,qita from job_c where jobname='焊工J7'"));
        string id = site.Sql("select id from job_c where jobname='焊工J7'");
        string talent = b.Get("talent.aspx").Html;
        Assert.Contains("焊工J7", talent);
        // talent.aspx lists the job and shows 婚姻 as 不限, a value no field sent.
        Assert.Contains("<td>婚姻</td><td>不限</td>", talent);

        var list = b.Get("Admin/Admin_job.aspx");
        var found = b.Submit(list, "Button1", F("t_title", "J7"));
        // The search for J7 must match only this job.
        Assert.Single(Regex.Matches(found.Html, "Edit_job.aspx"));
        Assert.Contains("Edit_job.aspx?id=" + id + "'>焊工J7</a>", found.Html);

        var edit = b.Get("Admin/Edit_job.aspx?id=" + id);
        Assert.Matches("value=\"广东深圳南山\"[^>]*id=\"taddress\"", edit.Html);
        // Only the name and end date are sent, and qita keeps its saved value.
        var saved = b.Submit(edit, "Button1", F("tjobname", "焊工J7b", "t_end_time", "2030-07-31"));
        Assert.Equal("修改成功", saved.Alerts.Single());
        Assert.Equal("焊工J7b|2030-07-31|能出差", site.Sql("select jobname,end_time,qita from job_c where id=" + id));

        list = b.Get("Admin/Admin_job.aspx");
        Assert.Equal("admin_job.aspx", b.PostBack(list, Row(list, ">焊工J7b</a>") + "LinkButton1").Location);
        Assert.Equal("0", site.Sql("select count(*) from job_c where id=" + id));
    }

    [Fact]
    public void PollIsAddedEditedGivenOptionsAndDeleted()
    {
        var b = LoginTests.Admin(site);
        // RadioButton1 saves voteType 1 and [select] 0. select is bracketed because it is an SQL
        // keyword.
        var added = b.Submit(b.Get("Admin/vote.aspx"), "Button1", F("t_titlec", "投票P7", "voteType", "RadioButton1"));
        Assert.Equal("添加成功", added.Alerts.Single());
        string id = site.Sql("select id from vote where vote_c='投票P7' and voteType=1 and [select]=0");

        var page = b.Follow(added);
        string row = Row(page, ">投票P7</a>");
        var edit = b.PostBack(page, row + "LinkButton2");
        // An empty title is refused.
        Assert.Equal("中文标题不能为空!", b.PostBack(edit, row + "LinkButton3", fields: F(row + "tvotec", "")).Alerts.Single());
        // After this save the row has voteType 0 and [select] 1, and the & in the title is kept.
        var saved = b.PostBack(edit, row + "LinkButton3", fields: F(row + "tvotec", "投票P7&b", row + "CheckBox1", null, row + "CheckBox2", "on"));
        Assert.Equal("修改成功!", saved.Alerts.Single());
        // The newest row matching the new values must carry the original id, so the edit updated
        // the poll rather than adding one.
        Assert.Equal(id + "|0", site.Sql("select id,voteType from vote where [select]=1 and vote_c='投票P7&b' order by id desc limit 1"));

        // The options link carries the poll id and its name. &amp; is turned back into & before
        // the link is followed, and lb_name then shows the name with its &.
        string link = Regex.Match(b.Follow(saved).Html, "vote2.aspx\\?id=" + id + "&amp;name=[^']*").Value.Replace("&amp;", "&");
        var options = b.Get("Admin/" + link);
        Assert.Equal("投票P7&b", options.Text("lb_name"));
        var opt = b.Submit(options, "Button1", F("t_votename_c", "选项甲", "t_sum", "2"));
        Assert.Equal("添加成功", opt.Alerts.Single());
        options = b.Follow(opt);
        Assert.Equal("投票P7&b", options.Text("lb_name"));
        // An option row shows its name and count, as in 选项甲 | 2.
        string orow = Row(options, "选项甲 | 2");
        var oedit = b.PostBack(options, orow + "LinkButton2");
        Assert.Equal("修改成功", b.PostBack(oedit, orow + "LinkButton3", fields: F(orow + "TextBox1", "选项乙", orow + "TextBox3", "5")).Alerts.Single());
        Assert.Equal("选项乙|5", site.Sql("select voteName_c,[sum] from vote2 where voteid=" + id));
        // The renamed option shows on the home page and on the public poll page.
        Assert.Contains("选项乙", b.Get("default.aspx").Html);
        Assert.Contains("选项乙", b.Get("Show_vote.aspx?id=" + id).Html);
        // On the options page as loaded again, the only option row has the same prefix, and
        // LinkButton1 deletes it.
        Assert.Equal("删除成功", b.PostBack(b.Get("Admin/" + link), orow + "LinkButton1").Alerts.Single());
        Assert.Equal("0", site.Sql("select count(*) from vote2 where voteid=" + id));

        page = b.Get("Admin/vote.aspx");
        var deleted = b.PostBack(page, Row(page, ">投票P7&b</a>") + "LinkButton1");
        Assert.Equal("删除成功!", deleted.Alerts.Single());
        // The delete response carries a single location.href.
        Assert.Single(Regex.Matches(deleted.Html, "location.href"));
        Assert.Equal("0", site.Sql("select count(*) from vote where id=" + id));
    }
}

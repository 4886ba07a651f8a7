/*
 * Five user controls that each load their data from an OLE DB database on the first request and
 * handle their own button clicks. LoginBox shows either the login table or the signed-in name, and
 * checks credentials with a parameterized count query. Vote shows the newest active poll and
 * refuses a second vote while a cookie named after the poll id exists. connect spreads a
 * pipe-separated application value over five labels, and Menu binds the visible menu rows. Ask
 * fills in contact fields for users in the person role and inserts each submission. Handlers open
 * and close their own connection, or leave that to the data adapter, before they alert or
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

public class LoginBox : System.Web.UI.UserControl
{
    protected TextBox t_user;
    protected TextBox t_pwd;
    protected ImageButton ImageButton2;
    protected ImageButton ImageButton1;
    /// <summary>
    /// Holds the login inputs and is hidden whenever DB.Login_user returns a non-empty value.
    /// </summary>
    protected HtmlTable t1;
    protected Label lb_user;
    protected Label Label1;
    protected LinkButton LinkButton1;
    /// <summary>
    /// Hidden when DB.Login_user returns an empty string, so on the first load exactly one of t1
    /// and t2 stays visible.
    /// </summary>
    protected HtmlTable t2;

    protected void Page_Load(object sender, EventArgs e)
    {

        // Runs only on the first request, not on postbacks from the buttons below.
        if (!Page.IsPostBack)
        {
            if (DB.Login_user() == "") //未登陆
            {
                t2.Visible = false;
            }
            else
            {
                t1.Visible = false;
                lb_user.Text = DB.Login_user();
            }

        }

    }
     protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
        string user = t_user.Text;
        string pwd = t_pwd.Text;
        OleDbConnection con = DB.CreatCon();
        con.Open();
        // The two ? placeholders are positional, because OLE DB ignores parameter names, so the
        // AddWithValue calls must stay in username-then-password order.
        OleDbCommand myCommand = new OleDbCommand("select count(*) from [userlist] where [username]=? and [pwd]=?", con);
        myCommand.Parameters.AddWithValue("@username", user ?? "");
        myCommand.Parameters.AddWithValue("@pwd", pwd ?? "");
        // A result of 0 shows the alert and returns, while 1 or more means a matching row exists
        // and leads on to the redirect.
        int myrecord = Convert.ToInt32(myCommand.ExecuteScalar());
        con.Close();
        if (myrecord <= 0)
        {
            Jscript.Alert("用户名或密码错误!");
            return;
        }
        // The target address comes from DB.User_Roles, given the entered user name and the role
        // string person.
        Jscript.JavaScriptLocationHref(DB.User_Roles(user, "person"));
       
    }
    protected void ImageButton2_Click(object sender, ImageClickEventArgs e)
    {
        Jscript.JavaScriptLocationHref("User_reg.aspx");
    }
    protected void LinkButton1_Click(object sender, EventArgs e)
    {
        FormsAuthentication.SignOut();
        // After the forms ticket is removed, the browser is sent to the login page set in forms
        // authentication configuration.
        FormsAuthentication.RedirectToLoginPage();
    }
}

public class Vote : System.Web.UI.UserControl
{
    protected Label Lb_id;
    protected Label lb_vote;
    protected RadioButtonList RadioButtonList1;
    protected ImageButton ImageButton3;
    protected ImageButton ImageButton4;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            string a = "c";
            OleDbConnection conn = DB.CreatCon();
            // Takes the row with the highest id among rows whose select flag is 1, and the column
            // suffix built from a must match the DataTextField suffix set below.
            string zdy = "select top 1 id,vote_" + a + " from [vote] where [select]=1 order by [id] desc";
            OleDbDataAdapter myda = new OleDbDataAdapter(zdy, conn);
            DataSet ds = new DataSet();
            myda.Fill(ds, "t");
            // With no active poll the whole control hides itself and no list is bound.
            if (ds.Tables[0].Rows.Count == 0) { this.Visible = false; return; }//没有当前投票
            Lb_id.Text = ds.Tables[0].Rows[0][0].ToString();
            lb_vote.Text = ds.Tables[0].Rows[0][1].ToString();
            // Lb_id keeps the poll id on the page so that both click handlers can read it on
            // postback.
            RadioButtonList1.DataSource = Opreat.ReturnVote(Convert.ToInt32(Lb_id.Text));
            RadioButtonList1.DataTextField = "voteName_" + a;
            RadioButtonList1.DataValueField = "id";
            RadioButtonList1.DataBind();
            RadioButtonList1.SelectedIndex = 0;
        }
    }
      protected void ImageButton4_Click(object sender, ImageClickEventArgs e)
    {
        // The cookie is keyed by poll id, so a vote in one poll does not block another, and any
        // existing value blocks a repeat.
        if (my_cookie.GetCookie(this.Lb_id.Text) != null)
        {
            Jscript.Alert("对于同一个投票,一天内只能投票1次,Thanks!");
            return;
        }
        // The cookie is written only after addvote reports success, so a failed vote can be tried
        // again.
        if (Opreat.addvote(this.RadioButtonList1.SelectedValue))
        {
            my_cookie.SetCookie(this.Lb_id.Text, "0", 1);
            Jscript.Alert("投票成功!");
        }
        else
        {
            Jscript.Alert("投票失败!");
        }
    }
    protected void ImageButton3_Click(object sender, ImageClickEventArgs e)
    {
        // Passes the current poll id in the query string.
        Jscript.JavaScriptLocationHref("Show_vote.aspx?id="+this.Lb_id.Text);
    }
}

public class connect : System.Web.UI.UserControl
{
    protected Label Label1;
    protected Label Label2;
    protected Label Label3;
    protected Label Label4;
    protected Label Label5;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            // Expects exactly five fields split on |, and any other count leaves the labels
            // unchanged. For example, a|b|c|d gives four parts and sets nothing.
            string appstr = DB.App_Value("info");
            string[] mstr;
            char[] MyStrs = { '|' };//分割符号 |
            mstr = appstr.Split(MyStrs);
            if (mstr.Length == 5)
            {
                Label1.Text = mstr[0].ToString();
                Label2.Text = mstr[1].ToString();
                Label3.Text = mstr[2].ToString();
                // Single quotes are removed only from the fourth field.
                Label4.Text = mstr[3].ToString().Replace("'", "");
                Label5.Text = mstr[4].ToString();
            }
        }
    }
}

public class Menu : System.Web.UI.UserControl
{
    protected DataList DataList1;

    protected void Page_Load(object sender, EventArgs e)
    {

        if (!Page.IsPostBack)
        {
            OleDbConnection conn = DB.CreatCon();
            // Lists only rows with show equal to 1, with the highest sort value first.
            OleDbDataAdapter myda = new OleDbDataAdapter("select [title],[url] from [Menu] where show=1 order by [sort] desc", conn);
            DataSet ds_info = new DataSet();
            myda.Fill(ds_info, "t");
            this.DataList1.DataSource = ds_info.Tables[0].DefaultView;
            this.DataList1.DataBind();
        }

    }
}

public class Ask : System.Web.UI.UserControl
{
    protected TextBox p_name;
    protected RequiredFieldValidator RequiredFieldValidator1;
    protected TextBox t_bh;
    protected RequiredFieldValidator RequiredFieldValidator2;
    protected RadioButton RadioButton1;
    protected RadioButton RadioButton2;
    protected TextBox t_liuyan;
    protected RequiredFieldValidator RequiredFieldValidator5;
    protected TextBox t_email;
    protected TextBox t_cname;
    protected TextBox t_address;
    protected TextBox t_con;
    protected RequiredFieldValidator RequiredFieldValidator3;
    protected TextBox t_tel;
    protected RequiredFieldValidator RequiredFieldValidator4;
    protected TextBox t_shouji;
    protected TextBox t_fax;
    protected Button Button1;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            // Product name and number come from the mc and bh query values into editable boxes,
            // and are submitted as they stand then.
            this.p_name.Text = Request.QueryString["mc"];
            this.t_bh.Text = Request.QueryString["bh"];

            string c1 = DB.Login_user();
            // Whether the fields are filled depends on the person role, not on the name from
            // DB.Login_user, so a user without that role gets an empty form.
            if (HttpContext.Current.User.IsInRole("person")) //用户登录了
            {
                OleDbConnection con = DB.CreatCon();
                con.Open();
                string myinfo = "select companyCon,[tel],email,address,fax,shouji,CompanyName from [userlist] where username=?";
                OleDbCommand my_commanduser = new OleDbCommand(myinfo, con);
                my_commanduser.Parameters.AddWithValue("@username", c1 ?? "");
                OleDbDataReader drr = my_commanduser.ExecuteReader();
                // If several rows share the user name, the last one read fills the boxes, and if
                // none match the boxes stay empty.
                while (drr.Read())
                {
                    this.t_con.Text = drr.GetValue(0).ToString();
                    this.t_tel.Text = drr.GetValue(1).ToString();
                    this.t_email.Text = drr.GetValue(2).ToString();
                    this.t_address.Text = drr.GetValue(3).ToString();
                    this.t_fax.Text = drr.GetValue(4).ToString();
                    this.t_shouji.Text = drr.GetValue(5).ToString();
                    this.t_cname.Text = drr.GetValue(6).ToString();
                }
                drr.Close();
                con.Close();
            }
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Stops if any required field validator failed.
        if (!Page.IsValid) { return; }
        string c1 = DB.Login_user();
        // Submissions with no signed-in name are stored under the name guest.
        if (c1 == "")
        {
            c1 = "guest";
        }
        // c2 is 1 when RadioButton2 is checked and 0 otherwise, and RadioButton1 is never read.
        string c2 = "0";
        if (this.RadioButton2.Checked)
        {
            c2 = "1";
        }
        OleDbConnection conn = DB.CreatCon();
        conn.Open();
        string zdy = "insert into AskBuy(p_name,p_bh,[type],liuyan,email,company_Name,address,Com_con,tel,shouji,fax,[username])";
        // There are twelve positional placeholders, so the AddWithValue calls below must follow
        // the column list order exactly.
        zdy = zdy + " values(?,?,?,?,?,?,?,?,?,?,?,?)";
        OleDbCommand my_command1 = new OleDbCommand(zdy, conn);
        my_command1.Parameters.AddWithValue("@p_name", this.p_name.Text ?? "");
        my_command1.Parameters.AddWithValue("@p_bh", this.t_bh.Text ?? "");
        my_command1.Parameters.AddWithValue("@type", c2);
        my_command1.Parameters.AddWithValue("@liuyan", this.t_liuyan.Text ?? "");
        my_command1.Parameters.AddWithValue("@email", this.t_email.Text ?? "");
        my_command1.Parameters.AddWithValue("@company_Name", this.t_cname.Text ?? "");
        my_command1.Parameters.AddWithValue("@address", this.t_address.Text ?? "");
        my_command1.Parameters.AddWithValue("@Com_con", this.t_con.Text ?? "");
        my_command1.Parameters.AddWithValue("@tel", this.t_tel.Text ?? "");
        my_command1.Parameters.AddWithValue("@shouji", this.t_shouji.Text ?? "");
        my_command1.Parameters.AddWithValue("@fax", this.t_fax.Text ?? "");
        my_command1.Parameters.AddWithValue("@username", c1 ?? "");
        my_command1.ExecuteNonQuery();
        conn.Close();

        // The boxes are not cleared after the insert, so the entered values stay on the page.
        Jscript.Alert("添加成功!");
    }
}

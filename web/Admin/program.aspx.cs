/*
 * Prefills the first text box with the "weburl" site setting, or an empty string if that setting
 * is missing. On submit, it builds a Program from both text boxes, passes it to its own reg
 * method, and shows a success or failure alert.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class Admin_Program : System.Web.UI.Page
{
    protected TextBox t_regcode;
    protected TextBox t_number;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!this.Page.IsPostBack)
        {
            // This runs only on the first load, so text the admin has typed is not overwritten on
            // postback.
            t_regcode.Text = DB.App_Value("weburl");
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        Program program = new Program(t_regcode.Text,t_number.Text);
        if (program.reg(program))
        {
            Jscript.Alert("注册成功！");
        }
        else
        {
            Jscript.Alert("注册码不正确！");
        }
    }
}

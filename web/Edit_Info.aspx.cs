/*
 * Hosts the LoginBox and Edit_info user controls; Page_Load is empty, so the page adds no code of
 * its own.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public class Edit_Info : System.Web.UI.Page
{
    protected LoginBox LoginBox1;
    protected Edit_info Edit_info1;

    protected void Page_Load(object sender, EventArgs e)
    {

    }
}

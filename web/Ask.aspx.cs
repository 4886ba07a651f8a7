using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public class Ask2 : System.Web.UI.Page
{
    /// <summary>
    /// Page_Load is empty, so this class only exposes the LoginBox1 and Ask1 fields to the markup.
    /// </summary>
    protected LoginBox LoginBox1;
    protected Ask Ask1;

    protected void Page_Load(object sender, EventArgs e)
    {

    }
}

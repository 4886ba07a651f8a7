/*
 * Fills DataList4 with whatever Opreat.ReturnCom returns, and only on the first request; postbacks
 * skip both the call and the binding.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;

public partial class AboutUs : System.Web.UI.UserControl
{
    protected DataList DataList4;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            DataList4.DataSource =Opreat.ReturnCom();
            DataList4.DataBind();
        }
    }
}

/*
 * On the first request only, binds DataList1 to Opreat.ReturnNews called with the current
 * Opreat.returnLanguage() value and the string arguments "10" and "57".
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;

public partial class Index_News : System.Web.UI.UserControl
{
    protected DataList DataList1;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            DataList1.DataSource = Opreat.ReturnNews(Opreat.returnLanguage(), "10", "57");
            DataList1.DataBind();
        }
    }
}

/*
 * On the first request only, binds DataList2 to Opreat.ReturnNews called with the current
 * Opreat.returnLanguage() value and the string arguments "6" and "58".
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;

public partial class news_hy : System.Web.UI.UserControl
{
    protected DataList DataList2;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            DataList2.DataSource = Opreat.ReturnNews(Opreat.returnLanguage(), "6", "58");
            DataList2.DataBind();
        }
    }
}

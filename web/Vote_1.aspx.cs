/*
 * Hosts the LoginBox and Vote_2 user controls; Page_Load is empty, so the page adds no code of its
 * own.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.OleDb;
public class Vote_1 : System.Web.UI.Page
{
    protected LoginBox LoginBox1;
    protected Vote_2 Vote_2_1;

    protected void Page_Load(object sender, EventArgs e)
    {

    }
}

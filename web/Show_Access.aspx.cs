/*
 * Shows one item whose name and image path arrive in the query string: the name is HTML-encoded
 * into Label1, and the image value becomes Image1's URL.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.OleDb;

public class Show_Access : System.Web.UI.Page
{
    protected Label Label1;
    protected Image Image1;

    protected void Page_Load(object sender, EventArgs e)
    {
        Label1.Text = Server.HtmlEncode(Request.QueryString["name"]);
        String str = Request.QueryString["image"];
        Image1.ImageUrl = str;
    }
}

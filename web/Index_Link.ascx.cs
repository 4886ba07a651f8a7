/*
 * Binds DataList3 on the first request to the result of Opreat.ReturnLinkImage(6); postbacks skip
 * the call and the binding.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
public partial class Index_Link : System.Web.UI.UserControl
{
    protected DataList DataList3;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {  
            DataList3.DataSource = Opreat.ReturnLinkImage(6);
            DataList3.DataBind();
        }
    }
}

/*
 * Shows one poll, chosen by the id query value, as a radio list and records a vote for the
 * selected option. The id is kept in Lb_id so the postback handlers can use it after the query
 * string is read once. A cookie named after that id stops a second vote from the same browser.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;

public partial class Vote_2 : System.Web.UI.UserControl
{
    protected Label Lb_id;
    protected Label lb_vote;
    protected RadioButtonList RadioButtonList1;
    
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            Lb_id.Text = Request.QueryString["id"];
            // Without an id nothing is loaded and the radio list stays empty.
            if (Lb_id.Text !="" && Lb_id.Text !=null)
            {
                OleDbConnection con = DB.CreatCon();
                string sql = "select id,vote_c from [vote] where id=?";
                OleDbDataAdapter da =new OleDbDataAdapter(sql,con);
                // A non-numeric id makes Convert.ToInt32 throw here.
                da.SelectCommand.Parameters.AddWithValue("@id", Convert.ToInt32(Lb_id.Text));
                DataSet ds = new DataSet();
                da.Fill(ds, "t");
                // Column 1 of the first row is vote_c, shown as the poll's title.
                lb_vote.Text = ds.Tables[0].Rows[0][1].ToString();
                RadioButtonList1.DataSource = Opreat.ReturnVote(Convert.ToInt32(Lb_id.Text));
                RadioButtonList1.DataTextField = "voteName_c";
                RadioButtonList1.DataValueField = "id";
                RadioButtonList1.DataBind();
                // Preselecting the first option keeps SelectedValue non-empty when the user
                // submits without choosing.
                RadioButtonList1.SelectedIndex = 0;
            }
             
        }
    
    }
    protected void ImageButton4_Click(object sender, ImageClickEventArgs e)//投票
    {
        // Any cookie for this poll id ends the handler with the message "only one vote per poll
        // per day".
        if (my_cookie.GetCookie(Lb_id.Text) != null)
        {
            Jscript.Alert("对于同一个投票,一天内只能投票1次,Thanks!");
            return;
        }
        if (Opreat.addvote(RadioButtonList1.SelectedValue))
        {
            // The cookie is set only after addvote reports success, so a failed vote can be tried
            // again.
            my_cookie.SetCookie(Lb_id.Text, "0", 1);
            Jscript.Alert("投票成功!");
        }
        else
        {
            Jscript.Alert("投票失败!");
        }
    }
    protected void ImageButton3_Click(object sender, ImageClickEventArgs e)
    {
        // Sends the browser to the results page for the same poll id.
        Jscript.JavaScriptLocationHref("Show_vote.aspx?id=" + Lb_id.Text);
    }
}

/*
 * Lets an admin choose a Company_info row from a drop-down, load its content_c text into a
 * rich-text editor and save edits back. Page_Load fills the list once, the selection handler loads
 * the editor, and Button1_Click writes the editor value to the selected id.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class Edit_ComInfo : System.Web.UI.Page
{
    protected DropDownList dr_type;
    protected FredCK.FCKeditorV2.FCKeditor FCK1;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            Program Program = new Program();
            // When Is_reg fails, the page emits a redirect script to program.aspx.
            if (!Program.Is_reg())
            {
                Jscript.JavaScriptLocationHref("program.aspx");
            }
            DataSet ds = DB.Return_ds("select id,about_c from Company_info");
            if (ds.Tables.Count > 0)
            {
                dr_type.Items.Clear();
                dr_type.DataSource = ds.Tables[0].DefaultView;
                dr_type.DataTextField = "about_c";
                dr_type.DataValueField = "id";
                dr_type.DataBind();
            }
            // Inserted after DataBind so the placeholder, with value "0", stays first.
            dr_type.Items.Insert(0, new ListItem("==请选择要修改的内容==", "0"));     
        }
    }
    protected void dr_type_SelectedIndexChanged(object sender, EventArgs e)
    {
        int id;
        // A non-numeric value leaves id at 0.
        int.TryParse(dr_type.SelectedValue, out id);
        DataSet ds= DB.Return_ds("select content_c from Company_Info where id="+id+"");
        // With no matching row, the editor keeps its current text.
        if (ds.Tables[0].Rows.Count > 0)
        {
            FCK1.Value = ds.Tables[0].Rows[0][0].ToString();
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        try
        {
            System.Data.OleDb.OleDbConnection cnns = DB.CreatCon();
            cnns.Open();
            string stry = "update Company_info set content_c=? where id=?";

            System.Data.OleDb.OleDbCommand cmds = new System.Data.OleDb.OleDbCommand(stry, cnns);
            // OLE DB binds parameters by position, so this order must match the two ? marks, and
            // the names are ignored.
            cmds.Parameters.AddWithValue("@content_c", FCK1.Value);
            cmds.Parameters.AddWithValue("@id", dr_type.SelectedValue);
            cmds.ExecuteNonQuery();
            Jscript.Alert("修改成功");
        }
        catch (Exception ee)
        {
            // Any failure, including opening the connection, is shown as an alert with the
            // exception message.
            Jscript.Alert("修改失败!" + ee.Message);
            
        }
    }
}

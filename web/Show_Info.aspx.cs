/*
 * Shows one company-info page. The list of all pages is bound to DataList4, and the page chosen by
 * the id query-string value fills the title, content and link. A missing or empty id falls back to
 * page 1.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

    public partial class Show_Info : System.Web.UI.Page
    {
    protected Label lnid;
    protected DataList DataList4;
    protected Label Label1;
    protected Label Label2;
    protected HyperLink HyperLink1;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                lnid.Text = Request.QueryString["id"];

                // Label.Text never returns null, so this test always passes, and a missing id is
                // handled by the empty check below.
                if (lnid.Text != null)
                {
                    if (lnid.Text == "")
                    {
                        lnid.Text = "1";
                    }
                    DataList4.DataSource = Opreat.ReturnCom();
                    DataList4.DataBind();
                    DataSet ds = Opreat.ReturnCom(lnid.Text);
                    // If the id has no row, the labels and link keep their markup values.
                    if (ds.Tables[0].Rows.Count == 0) return;//没有这一页
                    Label1.Text = ds.Tables[0].Rows[0][0].ToString();
                    Label2.Text = ds.Tables[0].Rows[0][1].ToString();
                    HyperLink1.Text = Label1.Text;
                    HyperLink1.NavigateUrl = "Show_INfo.aspx?id=" + lnid.Text;
                }
        }
        }

        /// <summary>
        /// Truncates the text to at most lenth characters. For example, "abcdef" with 4 gives
        /// "abcd", and shorter text is returned unchanged.
        /// </summary>
        public static string stringCut(object obj, int lenth)
        {
            string str = obj.ToString();
            if (str.Length >= lenth) str = str.Substring(0, lenth);
            return str;
        }
    }

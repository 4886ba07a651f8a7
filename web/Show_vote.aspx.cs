/*
 * Shows a poll. Every poll title from vote is listed in DataList2, and when an id is in the query
 * string, that poll's options from vote2 are listed in DataList1 with their counts. The counts are
 * summed into lb_count, and StrLenth reads that total to scale a single count to a bar width out
 * of 200.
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
    public partial class Show_vote : System.Web.UI.Page
    {
    protected Label lb_id;
    protected DataList DataList2;
    protected Label lb_count;
    protected Label lb_title;
    protected DataList DataList1;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                lb_id.Text = Request.QueryString["id"];
                OleDbConnection conn = DB.CreatCon();
                DataSet ds = new DataSet();
                // Both tables go into one DataSet, t1 for titles and t2 for options. Each adapter
                // opens and closes the shared connection around its own Fill.
                string sql = "select id,vote_c from vote";
                OleDbDataAdapter da = new OleDbDataAdapter(sql, conn);
                da.Fill(ds, "t1");

                DataList2.DataSource = ds.Tables["t1"].DefaultView;
                DataList2.DataBind();

                if (lb_id.Text!="" && lb_id.Text!=null)
                {
                    string sql2 = @"select [voteID],[voteName_c],[sum] from vote2 where [voteid]=?";
                    OleDbDataAdapter da2 = new OleDbDataAdapter(sql2, conn);
                    da2.SelectCommand.Parameters.AddWithValue("@voteid", lb_id.Text);
                    da2.Fill(ds, "t2");
                    DataTable dt = ds.Tables["t2"];
                    int sum = 0;
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Adds up every option's count; e.g. counts of 3, 5 and 2 give a total of
                        // 10.
                        sum += Convert.ToInt32(dr["sum"]);
                    }
                    lb_count.Text = sum.ToString();

                    DataTable dttitle = ds.Tables["t1"];
                    foreach (DataRow drr in dttitle.Rows)
                    {
                        // Ids are compared as text against the query value, so an id written as 05
                        // matches no title and lb_title keeps its existing text.
                        if (drr[0].ToString() == lb_id.Text)
                        {
                            lb_title.Text = drr[1].ToString();
                        }
                    }

                    DataList1.DataSource = ds.Tables["t2"].DefaultView;
                    DataList1.DataBind();
                }
            }
        }

        /// <summary>
        /// The int result converts implicitly to a pixel Unit. With a total of 10, a count of 3
        /// gives 200*3/10 = 60; integer division truncates, so 1 out of 300 gives 0.
        /// </summary>
        public Unit StrLenth(object obj)
        {
            int total=Convert.ToInt32(lb_count.Text);
            int count = Convert.ToInt32(obj);
            if (total != 0)
            {
                count = 200 * count / total;
            }
            else
            {
                // A zero total gives a width of 1 instead of dividing by zero.
                count = 1;
            }
            return count;
        }  
    }

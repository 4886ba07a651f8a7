/*
 * Maintains a two-level category tree in the d_class table, where a parentID of 0 marks a
 * top-level category. getdata shows the top-level rows in DataList1 and in the dr_class dropdown.
 * As each top-level item is bound, its child categories are filtered into a nested DataList2 from
 * a copy of d_class cached under "d_class" for five minutes. Edits, deletes and inserts go through
 * DB helpers and then redirect back to this page. That first request clears the cache, so the
 * changed rows are read again.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Web.UI.WebControls;

public partial class DownLoad_Type : System.Web.UI.Page
{
    /// <summary>
    /// Must set DataKeyField to id, because the handlers read each row's id through DataKeys by
    /// item index.
    /// </summary>
    protected DataList DataList1;
    protected TextBox className_c;
    protected TextBox t_c;
    protected DropDownList dr_class;
    /// <summary>
    /// Shows whether the most recent child lookup came from the database ("数据库") or from the cache
    /// ("缓存").
    /// </summary>
    protected Label Label4;
    /// <summary>
    /// Page_Load事件处理程序
    /// </summary>
    /// <param name="sender">事件源。</param>
    /// <param name="e">事件参数。</param>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            // The cache is cleared before binding, so the first load after any change reads
            // d_class from the database.
            Delete_Cache();
            getdata();
        }
    }
    /// <summary>
    /// 分类信息
    /// </summary>
    public void getdata()
    {
        DataSet ds = DB.Return_ds("select id,ClassName_c,parentID from d_class");
        // The table is looked up by the name "t1", so Return_ds must fill the DataSet under that
        // name.
        DataView dv = ds.Tables["t1"].DefaultView;
        dv.RowFilter = "parentID=0";
        DataList1.DataSource = dv;
        DataList1.DataBind();
        // The same filtered view feeds the dropdown, so only top-level categories can be chosen as
        // a parent in Button2_Click.
        dr_class.DataSource = dv;
        dr_class.DataTextField = "className_c";
        dr_class.DataValueField = "id";
        dr_class.DataBind();
    }
    /// <summary>
    /// 子分类
    /// </summary>
    /// <param name="sender">事件源。</param>
    /// <param name="e">事件参数。</param>
    protected void DataList1_ItemDataBound(object sender, System.Web.UI.WebControls.DataListItemEventArgs e)
    {
        if (e.Item.ItemType == System.Web.UI.WebControls.ListItemType.Item || e.Item.ItemType == System.Web.UI.WebControls.ListItemType.AlternatingItem)
        {

            string id = DataList1.DataKeys[e.Item.ItemIndex].ToString();
            DataList DataList2 = (DataList)e.Item.FindControl("DataList2");
            object obj = Cache["d_class"];
            DataSet ds;
            // The first item bound after the cache is cleared queries the database. Later items
            // and requests within five minutes reuse that DataSet.
            if (obj == null)
            {
                ds = DB.Return_ds("select id,ClassName_c,parentID from d_class");
                // The expiry is absolute, five minutes after insertion, because the sliding
                // expiration is TimeSpan.Zero.
                Cache.Insert("d_class", ds, null, DateTime.Now.AddMinutes(5), System.TimeSpan.Zero);
                Label4.Text = "数据库";
            }
            else
            {
                ds = (DataSet)obj;
                Label4.Text = "缓存";
            }
            DataView view = ds.Tables[0].DefaultView;
            // For example, a top-level id of 7 gives the filter "parentID=7", which keeps only the
            // children of that item.
            view.RowFilter = "parentID=" + id + "";
            // A top-level category with no children leaves DataList2 unbound, so it renders
            // nothing.
            if (view.Count > 0)
            {
                DataList2.DataSource = view;
                DataList2.DataBind();
            }
        }
    }
    /// <summary>
    /// 编辑事件处理程序
    /// </summary>
    /// <param name="source">事件源。</param>
    /// <param name="e">事件参数。</param>
    protected void DataList1_EditCommand(object source, System.Web.UI.WebControls.DataListCommandEventArgs e)
    {
        // The edit template appears only after the list is bound again with the new EditItemIndex.
        DataList1.EditItemIndex = e.Item.ItemIndex;
        getdata();
    }
    /// <summary>
    /// 更新事件处理程序
    /// </summary>
    /// <param name="source">事件源。</param>
    /// <param name="e">事件参数。</param>
    protected void DataList1_UpdateCommand(object source, System.Web.UI.WebControls.DataListCommandEventArgs e)
    {
        string id = DataList1.DataKeys[e.Item.ItemIndex].ToString();
        // TextBox1 exists only in the edit template, so this lookup depends on the item being in
        // edit mode.
        string r_c = ((System.Web.UI.WebControls.TextBox)e.Item.FindControl("TextBox1")).Text.Trim();
        bool flag = DB.update_class(r_c, id, "d_class");
        if (flag == true)
        {
            Jscript.AlertAndRedirect("更新成功", "DownLoad_Type.aspx");
        }
        else
        {
            Jscript.Alert("更新失败!");
        }
    }
    /// <summary>
    /// 删除事件处理程序
    /// </summary>
    /// <param name="source">事件源。</param>
    /// <param name="e">事件参数。</param>
    protected void DataList1_DeleteCommand(object source, System.Web.UI.WebControls.DataListCommandEventArgs e)
    {
        string id = DataList1.DataKeys[e.Item.ItemIndex].ToString();

        bool flag = DB.Delete_class("d_class", id);
        if (flag == true)
        {
            DataList1.EditItemIndex = -1;
            Jscript.JavaScriptLocationHref("DownLoad_Type.aspx");
        }
        else
        {
            Jscript.Alert("删除失败!");
        }
    }
    /// <summary>
    /// 为每个删除按钮加上JavaScript确认提示
    /// </summary>
    /// <param name="sender">事件源。</param>
    /// <param name="e">事件参数。</param>
    protected void DataList1_ItemCreated(object sender, System.Web.UI.WebControls.DataListItemEventArgs e)
    {
        // ItemCreated also runs when items are rebuilt from view state, so the confirm attribute
        // is added on postbacks as well.
        if (e.Item.ItemType == System.Web.UI.WebControls.ListItemType.Item || e.Item.ItemType == System.Web.UI.WebControls.ListItemType.AlternatingItem)
        {
            System.Web.UI.WebControls.LinkButton lbtn = (System.Web.UI.WebControls.LinkButton)e.Item.FindControl("LinkButton1");
            lbtn.Attributes.Add("onclick", "return confirm(\"确定删除吗？删除一级分类将删除该分类的所有2级分类\");");
        }
    }
    /// <summary>
    /// 撤消事件处理程序
    /// </summary>
    /// <param name="source">事件源。</param>
    /// <param name="e">事件参数。</param>
    protected void DataList1_CancelCommand1(object source, System.Web.UI.WebControls.DataListCommandEventArgs e)
    {
        DataList1.EditItemIndex = -1;
        getdata();
    }
    /// <summary>
    /// 添加一级分类事件处理程序
    /// </summary>
    /// <param name="sender">事件源。</param>
    /// <param name="e">事件参数。</param>
    protected void Button1_Click(object sender, EventArgs e)
    {
        // A parent of "0" makes the new row a top-level category, matching the parentID=0 filter
        // in getdata.
        if (DB.Insert_class("d_class", className_c.Text, "0"))
        {
            Jscript.AlertAndRedirect("一级分类添加成功", "DownLoad_Type.aspx");
        }
        else
        {
            Jscript.Alert("一级分类添加失败");
        }
    }
    /// <summary>
    /// 添加二级分类事件处理程序
    /// </summary>
    /// <param name="sender">事件源。</param>
    /// <param name="e">事件参数。</param>
    protected void Button2_Click(object sender, EventArgs e)
    {
        // The parent is the selected top-level id from dr_class, so the new row becomes its child.
        if (DB.Insert_class("d_class", t_c.Text, dr_class.SelectedValue.Trim()))
        {
            Jscript.AlertAndRedirect("二级分类添加成功", "DownLoad_Type.aspx");
        }
        else
        {
            Jscript.Alert("二级分类添加失败");
        }
    }
    /// <summary>
    /// 删除缓存中数据
    /// </summary>
    public void Delete_Cache()
    {
        // Only a present entry is removed, so a request with nothing cached does no work here.
        object obj = Cache["d_class"];
        if (obj != null)
        {
            Cache.Remove("d_class");
        }
    }
}

/*
 * Central data and login helpers. Every connection comes from CreatCon, and each method that opens
 * one closes it before returning. Execute fills ? parameters by position, and the setting, class
 * and link helpers build on it. User_Roles stores roles in the forms ticket, and
 * Global.Application_AuthenticateRequest reads them back.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.OleDb;
using System.Web;
using System.Web.Security;

/// <summary>
/// 数据库操作与登录公共方法
/// </summary>
public static class DB
{
    public static OleDbConnection CreatCon()
    {
        // Returns an unopened connection, so callers must Open and Close it themselves.
        return new OleDbConnection(ConfigurationManager.ConnectionStrings["conn"].ConnectionString);
    }

    public static DataSet Return_ds(string sql)
    {
        // The adapter opens and closes the closed connection itself during Fill.
        OleDbDataAdapter da = new OleDbDataAdapter(sql, CreatCon());
        DataSet ds = new DataSet();
        da.Fill(ds, "t1");
        return ds;
    }

    //执行带 ? 参数的语句，返回影响的行数
    internal static int Execute(string sql, params object[] values)
    {
        OleDbConnection con = CreatCon();
        con.Open();
        try
        {
            OleDbCommand cmd = new OleDbCommand(sql, con);
            foreach (object value in values)
            {
                // OleDb ignores parameter names, so values must be given in the same order as the
                // ? marks in the SQL.
                cmd.Parameters.AddWithValue("?", value);
            }
            return cmd.ExecuteNonQuery();
        }
        finally
        {
            con.Close();
        }
    }

    //取得站点设置
    public static string App_Value(string name)
    {
        OleDbConnection con = CreatCon();
        con.Open();
        try
        {
            OleDbCommand cmd = new OleDbCommand("select [value] from [app] where [name]=?", con);
            cmd.Parameters.AddWithValue("@name", name);
            object value = cmd.ExecuteScalar();
            // ExecuteScalar gives null when no row matches, and that becomes an empty string.
            return value == null ? "" : value.ToString();
        }
        finally
        {
            con.Close();
        }
    }

    public static void SetValue(string name, string value)
    {
        // Tries an update first and inserts only when no row was changed. The value is passed
        // before the name to match the order of the ? marks.
        if (Execute("update [app] set [value]=? where [name]=?", value ?? "", name) == 0)
        {
            Execute("insert into [app]([name],[value]) values(?,?)", name, value ?? "");
        }
    }

    //当前登录的用户名，未登录为空
    public static string Login_user()
    {
        HttpContext context = HttpContext.Current;
        if (context.User == null || !context.User.Identity.IsAuthenticated)
        {
            return "";
        }
        return context.User.Identity.Name;
    }

    //以指定角色登录，返回登录后转向的地址
    public static string User_Roles(string user, string role)
    {
        FormsAuthentication.Initialize();
        FormsAuthenticationTicket ticket = new FormsAuthenticationTicket(1, user, DateTime.Now,
            DateTime.Now.AddMinutes(FormsAuthentication.Timeout.TotalMinutes), false, role);
        HttpCookie cookie = new HttpCookie(FormsAuthentication.FormsCookieName, FormsAuthentication.Encrypt(ticket));
        cookie.Path = FormsAuthentication.FormsCookiePath;
        HttpContext.Current.Response.Cookies.Add(cookie);
        // Gives the ReturnUrl from the request if one is present, otherwise the configured default
        // page.
        return FormsAuthentication.GetRedirectUrl(user, false);
    }

    public static void update_Link(string ids, string field, int value)
    {
        // Sets one column to the same integer for every id in the comma-separated list.
        Execute("update [link] set " + field + "=" + value + " where id in (" + ids + ")");
    }

    public static bool Insert_class(string table, string name, string parentId)
    {
        try
        {
            Execute("insert into " + table + "(className_c,parentID) values(?,?)", name, Convert.ToInt32(parentId));
            return true;
        }
        catch
        {
            // Any failure returns false, including a parentId that isn't a number.
            return false;
        }
    }

    public static bool update_class(string name, string id, string table)
    {
        try
        {
            // True only when a row with that id was updated.
            return Execute("update " + table + " set className_c=? where id=?", name, Convert.ToInt32(id)) > 0;
        }
        catch
        {
            return false;
        }
    }

    //删除分类及其子分类
    public static bool Delete_class(string table, string id)
    {
        try
        {
            int classId = Convert.ToInt32(id);
            // Children are removed before the class itself. Only direct children are deleted, and
            // their own children remain. The result reflects only whether the class row was
            // deleted.
            Execute("delete from " + table + " where parentID=?", classId);
            return Execute("delete from " + table + " where id=?", classId) > 0;
        }
        catch
        {
            return false;
        }
    }

    public static void UpdateMenu(string sql)
    {
        Execute(sql);
    }
}

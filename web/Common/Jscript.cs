/*
 * Writes small inline script blocks straight into the current response to show an alert, change
 * the location, or do both. Each text is passed through Quote so it becomes a single-quoted
 * JavaScript string literal.
 */
using System.Web;

/// <summary>
/// 向页面输出脚本
/// </summary>
public static class Jscript
{
    private static string Quote(string text)
    {
        // Backslashes are doubled first, so the backslashes added for quotes are not doubled
        // again. For example, It's becomes 'It\'s'. Carriage returns are dropped and newlines
        // become \n.
        return "'" + text.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\r", "").Replace("\n", "\\n") + "'";
    }

    public static void Alert(string msg)
    {
        HttpContext.Current.Response.Write("<script type=\"text/javascript\">alert(" + Quote(msg) + ");</script>");
    }

    public static void JavaScriptLocationHref(string url)
    {
        HttpContext.Current.Response.Write("<script type=\"text/javascript\">window.location.href=" + Quote(url) + ";</script>");
    }

    public static void AlertAndRedirect(string msg, string url)
    {
        HttpContext.Current.Response.Write("<script type=\"text/javascript\">alert(" + Quote(msg) + ");window.location.href=" + Quote(url) + ";</script>");
    }
}

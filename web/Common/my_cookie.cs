/*
 * Reads and writes plain cookies on the current request and response.
 */
using System;
using System.Web;

/// <summary>
/// Cookie 读写
/// </summary>
public static class my_cookie
{
    public static string GetCookie(string name)
    {
        HttpCookie cookie = HttpContext.Current.Request.Cookies[name];
        // A missing cookie gives null, not an empty string.
        return cookie == null ? null : cookie.Value;
    }

    public static void SetCookie(string name, string value, int days)
    {
        HttpCookie cookie = new HttpCookie(name, value);
        // With days = 0 the cookie expires immediately, and negative days set a past date, so the
        // browser removes the cookie.
        cookie.Expires = DateTime.Now.AddDays(days);
        HttpContext.Current.Response.Cookies.Add(cookie);
    }
}

/*
 * Drives the site over HTTP as a browser would, so tests can work its ASP.NET WebForms pages. One
 * HttpClient shares a CookieContainer, so cookies set by any response go with every later request
 * of the same Browser. Submit and PostBack rebuild the form the current page would post, apply the
 * test's overrides in Post and send it to the form's action. Send turns each response into a Page,
 * whose helpers read alerts, script redirects and element text from the HTML.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;

// A page as a browser got it: its HTML, its address and what its scripts say.
public class Page
{
    public string Html;
    public Uri Url;
    public HttpStatusCode Status;

    /// <summary>
    /// Every alert('...') text in document order; escaped quotes inside the literal do not end the
    /// match, and Unescape then removes the backslashes.
    /// </summary>
    public IEnumerable<string> Alerts => Regex.Matches(Html, @"alert\('((?:[^'\\]|\\.)*)'\)").Select(m => Unescape(m.Groups[1].Value));
    /// <summary>
    /// The last location.href assignment, or null when there is none, which tests use to show that
    /// no redirect happened.
    /// </summary>
    public string Location => Regex.Matches(Html, @"location\.href='((?:[^'\\]|\\.)*)'").Select(m => Unescape(m.Groups[1].Value)).LastOrDefault();
    /// <summary>
    /// Text up to the next '&lt;' after the tag carrying this id, HTML-decoded; a missing id gives
    /// an empty string, since a failed match's group value is empty.
    /// </summary>
    public string Text(string id) => WebUtility.HtmlDecode(Regex.Match(Html, "id=\"" + id + "\"[^>]*>([^<]*)<").Groups[1].Value);

    /// <summary>
    /// Keeps the character after each backslash and turns \n into a newline, so a\'b becomes a'b.
    /// </summary>
    private static string Unescape(string s) => Regex.Replace(s, @"\\(.)", m => m.Groups[1].Value == "n" ? "\n" : m.Groups[1].Value);
}

// A small browser: keeps cookies, posts ASP.NET forms back with their fields, reads script redirects.
public class Browser
{
    public readonly CookieContainer Cookies = new CookieContainer();
    private readonly HttpClient client;
    private readonly Uri root;

    public Browser(Site site)
    {
        root = new Uri(site.Url);
        // Server redirects are followed inside the client, so a Page's Url is the final address,
        // not the one asked for.
        client = new HttpClient(new HttpClientHandler { CookieContainer = Cookies, AllowAutoRedirect = true });
    }

    // Form fields from name, value pairs.
    public static Dictionary<string, string> F(params string[] kv)
    {
        var d = new Dictionary<string, string>();
        // Pairs are taken two at a time: F("a","1","b","2") gives a=1 and b=2, and a repeated name
        // keeps its last value.
        for (int i = 0; i < kv.Length; i += 2) d[kv[i]] = kv[i + 1];
        return d;
    }

    public string Cookie(string name) => Cookies.GetCookies(root)[name]?.Value;

    public Page Get(string url) => Send(new HttpRequestMessage(HttpMethod.Get, new Uri(root, url)));

    public byte[] GetBytes(string url) => client.GetByteArrayAsync(new Uri(root, url)).Result;

    // Follows the page's script redirect.
    public Page Follow(Page page) => Get(new Uri(page.Url, page.Location).ToString());

    // Clicks a submit or image button; fields set or (null) clear form values; files go multipart.
    public Page Submit(Page page, string button, Dictionary<string, string> fields = null, params (string name, string file, byte[] data)[] files)
    {
        var form = Fields(page.Html);
        button = Name(page.Html, button);
        // An image button posts click coordinates as name.x and name.y instead of its own name;
        // any point will do, so 1,1 is sent.
        if (Regex.IsMatch(page.Html, "<input[^>]*type=\"image\"[^>]*name=\"" + Regex.Escape(button) + "\""))
        {
            form[button + ".x"] = "1";
            form[button + ".y"] = "1";
        }
        else if (button != null)
        {
            // A submit button posts its own name and value, which is how the server tells which
            // button was clicked.
            form[button] = Regex.Match(page.Html, "name=\"" + Regex.Escape(button) + "\" value=\"([^\"]*)\"").Groups[1].Value;
        }
        return Post(page, form, fields, files);
    }

    // Raises a postback as a link button or a list's command link does (__doPostBack).
    public Page PostBack(Page page, string target, string argument = "", Dictionary<string, string> fields = null)
    {
        var form = Fields(page.Html);
        // These are the hidden fields __doPostBack fills before submitting; they name the control
        // whose event the server raises.
        form["__EVENTTARGET"] = Name(page.Html, target);
        form["__EVENTARGUMENT"] = argument;
        return Post(page, form, fields);
    }

    private Page Post(Page page, Dictionary<string, string> form, Dictionary<string, string> fields, params (string name, string file, byte[] data)[] files)
    {
        // Overrides replace the page's defaults; null removes the field so it is not posted at
        // all, as with a box the user unchecks.
        foreach (var f in fields ?? new Dictionary<string, string>())
        {
            string name = Name(page.Html, f.Key);
            if (f.Value == null) form.Remove(name); else form[name] = f.Value;
        }
        // Decoded because & is written &amp; inside attributes; an empty action resolves to the
        // page's own address, so the form posts back to itself.
        string action = WebUtility.HtmlDecode(Regex.Match(page.Html, "<form[^>]*action=\"([^\"]*)\"").Groups[1].Value);
        var request = new HttpRequestMessage(HttpMethod.Post, new Uri(page.Url, action));
        if (files.Length == 0 && !page.Html.Contains("multipart/form-data"))
        {
            request.Content = new FormUrlEncodedContent(form);
        }
        else
        {
            var content = new MultipartFormDataContent();
            foreach (var f in form) content.Add(new StringContent(f.Value, Encoding.UTF8), f.Key);
            foreach (var f in files) content.Add(new ByteArrayContent(f.data), Name(page.Html, f.name), f.file);
            request.Content = content;
        }
        return Send(request);
    }

    private Page Send(HttpRequestMessage request)
    {
        // Any status, error ones included, comes back as a Page rather than an exception, and the
        // body is always read as UTF-8 whatever charset the response names.
        var response = client.SendAsync(request).Result;
        return new Page
        {
            Html = Encoding.UTF8.GetString(response.Content.ReadAsByteArrayAsync().Result),
            Url = response.RequestMessage.RequestUri,
            Status = response.StatusCode,
        };
    }

    // The values a browser would send: hidden and text inputs, checked boxes, chosen options, textareas.
    private static Dictionary<string, string> Fields(string html)
    {
        var form = new Dictionary<string, string>();
        foreach (Match m in Regex.Matches(html, "<input([^>]*)>"))
        {
            string a = m.Groups[1].Value;
            string type = Attr(a, "type") ?? "text";
            string name = Attr(a, "name");
            // Buttons are sent only when clicked, through Submit, and file parts only through
            // Post.
            if (name == null || type is "submit" or "image" or "button" or "file") continue;
            if (type is "checkbox" or "radio" && !a.Contains("checked")) continue;
            // A checked box without a value sends "on", as browsers do; a later input with the
            // same name overwrites an earlier one.
            form[name] = Attr(a, "value") ?? (type == "checkbox" ? "on" : "");
        }
        foreach (Match m in Regex.Matches(html, "<select([^>]*)>(.*?)</select>", RegexOptions.Singleline))
        {
            var options = Regex.Matches(m.Groups[2].Value, "<option([^>]*)>").Select(o => o.Groups[1].Value).ToList();
            string chosen = options.FirstOrDefault(o => o.Contains("selected")) ?? options.FirstOrDefault();
            if (Attr(m.Groups[1].Value, "name") is string name && chosen != null) form[name] = Attr(chosen, "value");
        }
        foreach (Match m in Regex.Matches(html, "<textarea([^>]*)>(.*?)</textarea>", RegexOptions.Singleline))
        {
            // Leading line breaks are dropped because browsers ignore the newline right after the
            // opening tag.
            form[Attr(m.Groups[1].Value, "name")] = WebUtility.HtmlDecode(m.Groups[2].Value).TrimStart('\r', '\n');
        }
        return form;
    }

    // The full form name of a control given by its own ID (ctl00$ContentPlaceHolder1$t_user for t_user).
    private static string Name(string html, string id)
    {
        if (id == null || html.Contains("name=\"" + id + "\"")) return id;
        // Takes the first run of word characters and $ that ends in $id and is followed by a quote
        // or &, as in a name attribute or a __doPostBack call; with no match the id is used as
        // given.
        var m = Regex.Match(html, "([\\w$]*\\$" + Regex.Escape(id) + ")(?=[\"'&])");
        return m.Success ? m.Groups[1].Value : id;
    }

    private static string Attr(string attrs, string name)
    {
        var m = Regex.Match(attrs, "\\b" + name + "=\"([^\"]*)\"");
        return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value) : null;
    }
}

/*
 * Starts the built site for the test collection. It copies web/ into a new temp directory, leaving
 * out site.db files and obj folders, and adds a test page that prints Session["CheckCode"]. It
 * then runs start.sh with SITE_DIR, PORT and FCGI_PORT set and polls login.aspx until it answers
 * 200. Tests reach the site through Url and its database through Sql against this copy's
 * App_Data/site.db. Dispose terminates the script and deletes the directory, and the assembly
 * attribute runs tests one at a time, so the one server and the shared data are never used by two
 * tests at once.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the built site from a throwaway copy of web/ (fresh database) with the README's start script.
public sealed class Site : IDisposable
{
    /// <summary>
    /// Found once, by walking up from the test binaries to the first directory that holds start.sh.
    /// </summary>
    public static readonly string Repo = FindRepo();
    public readonly string Dir;
    public readonly string Url;
    private readonly Process process;

    public Site()
    {
        Dir = Path.Combine(Path.GetTempPath(), "site-" + Guid.NewGuid().ToString("N"));
        Copy(Path.Combine(Repo, "web"), Dir);
        // The check code lives in the session; this page of the copy alone tells it, as a reader of the image would.
        Directory.CreateDirectory(Path.Combine(Dir, "test"));
        File.WriteAllText(Path.Combine(Dir, "test", "code.aspx"), "<%@ Page Language=\"C#\" %><%= Session[\"CheckCode\"] %>");
        int port = FreePort();
        Url = "http://127.0.0.1:" + port + "/";
        var info = new ProcessStartInfo("bash", Path.Combine(Repo, "start.sh")) { RedirectStandardOutput = true, RedirectStandardError = true };
        info.Environment["SITE_DIR"] = Dir;
        info.Environment["PORT"] = port.ToString();
        // Two separately chosen free ports: one for HTTP and one for FastCGI.
        info.Environment["FCGI_PORT"] = FreePort().ToString();
        process = Process.Start(info);
        // Redirected output is drained with empty handlers so the child never blocks on a full
        // pipe.
        process.OutputDataReceived += (s, e) => { };
        process.ErrorDataReceived += (s, e) => { };
        process.BeginOutputReadLine();
        process.BeginErrorReadLine();
        using var client = new HttpClient();
        // Up to 120 tries 500 ms apart, about 60 seconds, before giving up.
        for (int i = 0; i < 120; i++)
        {
            try
            {
                if (client.GetAsync(Url + "login.aspx").Result.StatusCode == HttpStatusCode.OK) return;
            }
            catch (AggregateException) { }
            Thread.Sleep(500);
        }
        throw new Exception("the site did not start");
    }

    // Runs SQL on the copy's database, as a shortcut to data that no page of the job makes.
    public string Sql(string sql)
    {
        // The statement travels as one double-quoted argument with inner double quotes
        // backslash-escaped; sqlite3 prints columns joined by "|" and one row per line, which is
        // the form the tests compare against.
        var p = Process.Start(new ProcessStartInfo("sqlite3", "\"" + Path.Combine(Dir, "App_Data", "site.db") + "\" \"" + sql.Replace("\"", "\\\"") + "\"") { RedirectStandardOutput = true });
        string output = p.StandardOutput.ReadToEnd();
        p.WaitForExit();
        // Trim drops the trailing newline, and an empty result comes back as "".
        return output.Trim();
    }

    public void Dispose()
    {
        // Sends SIGTERM to the script and waits up to 10 seconds before removing the directory.
        Process.Start("kill", "-TERM " + process.Id).WaitForExit();
        process.WaitForExit(10000);
        Directory.Delete(Dir, true);
    }

    private static int FreePort()
    {
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        // Port 0 lets the OS pick an unused port, which is read back and then released.
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    private static void Copy(string from, string to)
    {
        Directory.CreateDirectory(to);
        foreach (string f in Directory.GetFiles(from))
            if (!Path.GetFileName(f).StartsWith("site.db")) File.Copy(f, Path.Combine(to, Path.GetFileName(f)));
        foreach (string d in Directory.GetDirectories(from))
            if (Path.GetFileName(d) != "obj") Copy(d, Path.Combine(to, Path.GetFileName(d)));
    }

    private static string FindRepo()
    {
        string d = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(d, "start.sh"))) d = Path.GetDirectoryName(d);
        return d;
    }
}

/// <summary>
/// Binds Site as a collection fixture, so there is one running site for all tests in "site".
/// </summary>
[CollectionDefinition("site")]
public class SiteCollection : ICollectionFixture<Site> { }

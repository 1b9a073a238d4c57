/*
 * Copies the example site's files, the built assemblies and the test pages into a new temporary
 * folder, then runs WebHost.exe under mono to serve that folder on a free loopback port. The
 * constructor waits until Default.aspx answers before returning. Tests share one instance through
 * the "Site" collection. They use NewClient for a client that keeps cookies, so the session
 * carries across requests, and send viewer commands through Send or Post. Dispose stops the host
 * and deletes the folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace WebSL.Tests
{
    /// <summary>A copy of the example site, with the test pages beside it, served by the example web host.</summary>
    public sealed class SiteFixture : IDisposable
    {
        readonly Process host;
        public string SiteDir { get; }
        public string Address { get; }
        public string Template { get; }

        public SiteFixture()
        {
            // CodeBase is a URI, so it goes through Uri.LocalPath to become a file path before the
            // directory is taken.
            var output = Path.GetDirectoryName(new Uri(typeof(SiteFixture).Assembly.CodeBase).LocalPath);
            var example = output;
            while (!Directory.Exists(Path.Combine(example, "examples", "WebSLSite"))) example = Path.GetDirectoryName(example);
            example = Path.Combine(example, "examples", "WebSLSite");

            // A GUID-named folder gives each fixture its own site, so one run's files never mix
            // with another's.
            SiteDir = Path.Combine(Path.GetTempPath(), "websl-" + Guid.NewGuid().ToString("N"));
            foreach (var file in new[] { "Default.aspx", "Web.config", "Global.asax", "Reports/Products.xml", "Localization/en.xml" })
                Copy(Path.Combine(example, file), Path.Combine(SiteDir, file));
            foreach (var file in new[] { "WebSLSite.dll", "Stimulsoft.Report.WebSL.dll", "Stimulsoft.Report.dll" })
                Copy(Path.Combine(output, file), Path.Combine(SiteDir, "bin", file));
            // Test pages such as Settings.aspx go to the site root, beside Default.aspx.
            foreach (var page in Directory.GetFiles(Path.Combine(output, "Pages")))
                Copy(page, Path.Combine(SiteDir, Path.GetFileName(page)));
            // Read from the copied file so the tests can pack the same template themselves.
            Template = File.ReadAllText(Path.Combine(SiteDir, "Reports", "Products.xml"));

            // Port 0 makes the OS pick a free port. The listener is stopped right away so the host
            // can bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            Address = "http://127.0.0.1:" + port + "/";

            // Arguments are the host path and the site folder, both quoted, then the port.
            var start = new ProcessStartInfo("mono", "\"" + Path.Combine(output, "WebHost.exe") + "\" \"" + SiteDir + "\" " + port)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            // MONO_IOMAP=all makes mono match file paths without regard to case or separator
            // style.
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            host = Process.Start(start);
            // Both streams are redirected and read asynchronously into empty handlers, so the host
            // never blocks on a full pipe.
            host.OutputDataReceived += (s, e) => { };
            host.ErrorDataReceived += (s, e) => { };
            host.BeginOutputReadLine();
            host.BeginErrorReadLine();

            // Polls until a GET succeeds. Wait wraps failures in AggregateException, and the
            // filter retries only while attempt < 120. That allows up to 121 tries 500 ms apart,
            // about a minute, before the failure escapes.
            using (var client = new HttpClient())
                for (var attempt = 0; ; attempt++)
                {
                    try
                    {
                        client.GetStringAsync(Address + "Default.aspx").Wait();
                        break;
                    }
                    catch (AggregateException) when (attempt < 120)
                    {
                        Thread.Sleep(500);
                    }
                }
        }

        static void Copy(string from, string to)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(to));
            File.Copy(from, to, true);
        }

        /// <summary>
        /// Each client has its own cookie container, so it keeps its own session and other clients
        /// cannot see it.
        /// </summary>
        public static HttpClient NewClient() => new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() });

        /// <summary>
        /// The command name goes in the stimulsoft_viewersl query value, and the body is sent as
        /// raw UTF-8 bytes. The call blocks on Result.
        /// </summary>
        public HttpResponseMessage Send(HttpClient client, string page, string command, string body = "")
        {
            var request = new HttpRequestMessage(HttpMethod.Post, Address + page + "?stimulsoft_viewersl=" + command)
            {
                Content = new ByteArrayContent(Encoding.UTF8.GetBytes(body))
            };
            return client.SendAsync(request).Result;
        }

        public string Post(HttpClient client, string page, string command, string body = "") =>
            Send(client, page, command, body).Content.ReadAsStringAsync().Result;

        public string GetPage(HttpClient client, string page) => client.GetStringAsync(Address + page).Result;

        /// <summary>
        /// Kill runs only if the host is still alive. The bounded wait lets it release the site
        /// files before the folder is deleted.
        /// </summary>
        public void Dispose()
        {
            if (!host.HasExited) host.Kill();
            host.WaitForExit(5000);
            Directory.Delete(SiteDir, true);
        }
    }

    /// <summary>
    /// xUnit builds a single SiteFixture for all classes marked [Collection("Site")] and disposes
    /// it after the last one.
    /// </summary>
    [CollectionDefinition("Site")]
    public class SiteCollection : ICollectionFixture<SiteFixture>
    {
    }
}

// The web server's part for the example sites, and no more: an HttpListener on 127.0.0.1 hands each
// request to ASP.NET (ApplicationHost + HttpRuntime) in the site's own application domain.
// Start: mono WebHost.exe <siteDir> <port>
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Web;
using System.Web.Hosting;

namespace WebHost
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            // args[0] is the site folder, made absolute so ASP.NET gets a full physical path.
            // args[1] is the port, used both by the listener and as the port ASP.NET reports.
            var siteDir = Path.GetFullPath(args[0]);
            var port = int.Parse(args[1]);
            var host = Start(siteDir, port);
            var listener = new HttpListener();
            // Listens on the loopback address only; the trailing slash makes the prefix cover
            // every path on that port.
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("Serving " + siteDir + " at http://127.0.0.1:" + port + "/");
            while (true)
            {
                // GetContext blocks, and Serve finishes before the next call, so requests are
                // handled one at a time.
                var context = listener.GetContext();
                try
                {
                    Serve(host, context);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(e);
                    // If the response is already closed, setting the status throws
                    // ObjectDisposedException, which is ignored so the loop goes on.
                    try { context.Response.StatusCode = 500; } catch (ObjectDisposedException) { }
                }
                context.Response.Close();
            }
        }

        /// <summary>Creates the site's application domain; ASP.NET loads the host type from the site's bin folder.</summary>
        public static Host Start(string siteDir, int port)
        {
            var bin = Path.Combine(siteDir, "bin");
            Directory.CreateDirectory(bin);
            var self = typeof(Host).Assembly.Location;
            // Overwrites any earlier copy, so the site's bin holds this build of Host.
            File.Copy(self, Path.Combine(bin, Path.GetFileName(self)), true);
            // Returns a proxy to a Host created in the new domain; calls on it cross the domain
            // boundary.
            var host = (Host)ApplicationHost.CreateApplicationHost(typeof(Host), "/", siteDir);
            host.Port = port;
            return host;
        }

        static void Serve(Host host, HttpListenerContext context)
        {
            var request = context.Request;
            var body = new MemoryStream();
            request.InputStream.CopyTo(body);
            // Headers cross the domain as one flat array of name and value pairs, such as {
            // "Host", "a", "Accept", "b" }; several values of one name arrive joined by commas.
            var headers = request.Headers.AllKeys.SelectMany(k => new[] { k, request.Headers[k] }).ToArray();
            var reply = host.Process(request.HttpMethod, request.Url.AbsolutePath, request.Url.Query.TrimStart('?'), headers, body.ToArray());
            context.Response.StatusCode = reply.Status;
            for (var i = 0; i < reply.Headers.Length; i += 2)
            {
                // Content-Length is left to the listener, Content-Type is set through its
                // property, and every other header is added as it is.
                if (string.Equals(reply.Headers[i], "Content-Length", StringComparison.OrdinalIgnoreCase)) continue;
                if (string.Equals(reply.Headers[i], "Content-Type", StringComparison.OrdinalIgnoreCase)) context.Response.ContentType = reply.Headers[i + 1];
                else context.Response.AddHeader(reply.Headers[i], reply.Headers[i + 1]);
            }
            context.Response.OutputStream.Write(reply.Body, 0, reply.Body.Length);
        }
    }

    /// <summary>
    /// Serializable, so the Reply returned from Host.Process is copied into the calling domain by
    /// value.
    /// </summary>
    [Serializable]
    public class Reply
    {
        /// <summary>
        /// These defaults stand when ASP.NET sends no status, headers or body.
        /// </summary>
        public int Status = 200;
        public string[] Headers = new string[0];
        public byte[] Body = new byte[0];
    }

    /// <summary>Lives in the site's application domain and runs one request there.</summary>
    public class Host : MarshalByRefObject
    {
        public int Port { get; set; }

        /// <summary>
        /// A null lease means the remoting proxy held by Main never expires, however long the
        /// listener waits between requests.
        /// </summary>
        public override object InitializeLifetimeService() => null;

        public Reply Process(string verb, string path, string query, string[] headers, byte[] body)
        {
            // The page path is relative to the virtual root "/", so the leading slash is removed:
            // "/Designer/Index" becomes "Designer/Index".
            var request = new WorkerRequest(verb, path.TrimStart('/'), query, headers, body, Port);
            HttpRuntime.ProcessRequest(request);
            // ProcessRequest may finish the request on another thread; Reply is complete only
            // after EndOfRequest sets Done.
            request.Done.WaitOne();
            return request.Reply;
        }
    }

    class WorkerRequest : SimpleWorkerRequest
    {
        readonly string verb;
        /// <summary>
        /// Lookups ignore case; a repeated name keeps its last value, since the constructor assigns
        /// the pairs in order.
        /// </summary>
        readonly Dictionary<string, string> headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        readonly byte[] body;
        readonly int port;
        readonly MemoryStream output = new MemoryStream();
        readonly List<string> responseHeaders = new List<string>();
        public readonly System.Threading.ManualResetEvent Done = new System.Threading.ManualResetEvent(false);
        public readonly Reply Reply = new Reply();

        public WorkerRequest(string verb, string page, string query, string[] headerPairs, byte[] body, int port)
            : base(page, query, TextWriter.Null)
        {
            this.verb = verb;
            for (var i = 0; i < headerPairs.Length; i += 2) headers[headerPairs[i]] = headerPairs[i + 1];
            this.body = body;
            this.port = port;
        }

        public override string GetHttpVerbName() => verb;
        public override int GetLocalPort() => port;
        /// <summary>
        /// Known headers are looked up by name in the same dictionary as unknown ones.
        /// </summary>
        public override string GetKnownRequestHeader(int index) => GetUnknownRequestHeader(GetKnownRequestHeaderName(index));
        public override string GetUnknownRequestHeader(string name) => headers.TryGetValue(name, out var value) ? value : null;
        /// <summary>
        /// Only names with no known-header index count as unknown, so no header is reported twice.
        /// </summary>
        public override string[][] GetUnknownRequestHeaders() =>
            headers.Where(h => GetKnownRequestHeaderIndex(h.Key) < 0).Select(h => new[] { h.Key, h.Value }).ToArray();
        public override byte[] GetPreloadedEntityBody() => body;
        public override int GetPreloadedEntityBodyLength() => body.Length;
        public override int GetTotalEntityBodyLength() => body.Length;
        public override bool IsEntireEntityBodyIsPreloaded() => true;
        public override int ReadEntityBody(byte[] buffer, int size) => 0;

        public override void SendStatus(int statusCode, string statusDescription) => Reply.Status = statusCode;
        public override void SendKnownResponseHeader(int index, string value) => SendUnknownResponseHeader(GetKnownResponseHeaderName(index), value);
        /// <summary>
        /// Stored as name and value in turn, the layout Serve walks two at a time.
        /// </summary>
        public override void SendUnknownResponseHeader(string name, string value) { responseHeaders.Add(name); responseHeaders.Add(value); }
        public override void SendResponseFromMemory(byte[] data, int length) => output.Write(data, 0, length);
        public override void SendResponseFromFile(string filename, long offset, long length)
        {
            var bytes = File.ReadAllBytes(filename);
            // A negative length means the rest of the file: for a 100-byte file, offset 10 and
            // length -1 write 90 bytes.
            output.Write(bytes, (int)offset, length < 0 ? bytes.Length - (int)offset : (int)length);
        }

        public override void EndOfRequest()
        {
            // Reply is filled before Done is set, so Process never returns a half-built reply.
            Reply.Headers = responseHeaders.ToArray();
            Reply.Body = output.ToArray();
            Done.Set();
        }
    }
}

/*
 * Implements the System.Web abstractions well enough to run MVC action results and HtmlHelpers
 * without a web server. FakeRequest carries packed XML as its body at a fixed URL. FakeResponse
 * collects the bytes written, the headers, the content type and the cacheability for assertions.
 * FakeContext joins a request to a fresh FakeResponse and an Items table, and Run builds the
 * controller and view contexts that the results and helpers need.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using Stimulsoft.Report.MvcDesign;

namespace MvcDesign.Tests
{
    /// <summary>A designer client's request: the body is the packed XML text.</summary>
    class FakeRequest : HttpRequestBase
    {
        /// <summary>
        /// A single stream serves all reads, so each read continues from where the last one
        /// stopped.
        /// </summary>
        readonly MemoryStream body;

        public FakeRequest(string xml = "")
        {
            // Packed with StiGZipHelper.Pack, as the designer client sends it; the default empty
            // text still yields a packed body.
            body = new MemoryStream(Encoding.UTF8.GetBytes(StiGZipHelper.Pack(xml)));
        }

        public override Stream InputStream => body;
        /// <summary>
        /// The length of the packed bytes, not of the XML text.
        /// </summary>
        public override int ContentLength => (int)body.Length;
        public override Encoding ContentEncoding => Encoding.UTF8;
        /// <summary>
        /// DesignerTests derives the expected url flashvar from this address.
        /// </summary>
        public override Uri Url => new Uri("http://127.0.0.1:8008/site/Designer/Index");
        public override string ApplicationPath => "/site";

        /// <summary>
        /// Reads count bytes from the stream's current position into a new array of exactly that
        /// size.
        /// </summary>
        public override byte[] BinaryRead(int count)
        {
            var bytes = new byte[count];
            body.Read(bytes, 0, count);
            return bytes;
        }
    }

    class FakeCache : HttpCachePolicyBase
    {
        /// <summary>
        /// Holds the last value set, which FakeResponse exposes as Cacheability.
        /// </summary>
        public HttpCacheability Cacheability;
        public override void SetCacheability(HttpCacheability cacheability) => Cacheability = cacheability;
    }

    class FakeResponse : HttpResponseBase
    {
        readonly MemoryStream output = new MemoryStream();
        readonly FakeCache cache = new FakeCache();
        /// <summary>
        /// Adding a header under the same name again replaces its value.
        /// </summary>
        public readonly Dictionary<string, string> AddedHeaders = new Dictionary<string, string>();

        public override string ContentType { get; set; }
        public override Encoding ContentEncoding { get; set; }
        public override HttpCachePolicyBase Cache => cache;
        public HttpCacheability Cacheability => cache.Cacheability;
        public byte[] Bytes => output.ToArray();
        /// <summary>
        /// Always decodes as UTF-8, whatever ContentEncoding the result set.
        /// </summary>
        public string Text => Encoding.UTF8.GetString(output.ToArray());

        public override void AddHeader(string name, string value) => AddedHeaders[name] = value;
        /// <summary>
        /// Text is written as UTF-8, so Text reads back what Write was given.
        /// </summary>
        public override void Write(string s) { var bytes = Encoding.UTF8.GetBytes(s); output.Write(bytes, 0, bytes.Length); }
        public override void BinaryWrite(byte[] buffer) => output.Write(buffer, 0, buffer.Length);
    }

    class FakeContext : HttpContextBase
    {
        readonly HttpRequestBase request;
        readonly FakeResponse response = new FakeResponse();
        /// <summary>
        /// Each context has its own Items, so nothing kept there crosses from one context to
        /// another.
        /// </summary>
        readonly Hashtable items = new Hashtable();

        public FakeContext(HttpRequestBase request) { this.request = request; }

        public override HttpRequestBase Request => request;
        public override HttpResponseBase Response => response;
        public override IDictionary Items => items;
    }

    /// <summary>
    /// An empty controller, whose name matches the "Designer" controller in the route values.
    /// </summary>
    class DesignerController : Controller
    {
    }

    static class Run
    {
        /// <summary>Runs an action's result as MVC does and gives back the response.</summary>
        public static FakeResponse Result(ActionResult result)
        {
            // Each result gets a fresh context whose request holds empty text, so a result reads
            // nothing useful from it.
            var context = new FakeContext(new FakeRequest());
            result.ExecuteResult(new ControllerContext(context, new RouteData(), new DesignerController()));
            // FakeContext's Response is always its FakeResponse.
            return (FakeResponse)context.Response;
        }

        /// <summary>An HtmlHelper of a view rendered for the Designer controller's Index action.</summary>
        public static HtmlHelper View(HttpRequestBase request = null)
        {
            var routeData = new RouteData();
            routeData.Values["controller"] = "Designer";
            routeData.Values["action"] = "Index";
            var controllerContext = new ControllerContext(new FakeContext(request ?? new FakeRequest()), routeData, new DesignerController());
            // TextWriter.Null throws away anything written to the view; the helpers under test
            // return their HTML as values instead.
            var viewContext = new ViewContext(controllerContext, new WebFormView(controllerContext, "~/Index.aspx"), new ViewDataDictionary(), new TempDataDictionary(), TextWriter.Null);
            return new HtmlHelper(viewContext, new ViewPage());
        }
    }
}

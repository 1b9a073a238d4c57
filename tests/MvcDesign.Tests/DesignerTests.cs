/*
 * Exercises the MVC designer helpers end to end: rendering its scripts and page with the
 * stimulsoft_flashvars settings, keeping options apart between renders running at the same time,
 * serving localizations, and carrying templates, snapshots and save replies between server and
 * client. Template is one page with a title and a data band bound to Products that prints each
 * row's Name.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Xml.Linq;
using Stimulsoft.Report;
using Stimulsoft.Report.MvcDesign;
using Xunit;

namespace MvcDesign.Tests
{
    public class DesignerTests
    {
        const string Template =
            "<StiReport Name=\"Products\" Alias=\"Products\"><Page Name=\"Page1\" Width=\"800\" Height=\"600\">" +
            "<StiText Name=\"Title\" Width=\"400\" Height=\"30\" Text=\"Products\" />" +
            "<StiDataBand Name=\"DataBand1\" Width=\"600\" Height=\"20\" DataSource=\"Products\">" +
            "<StiText Name=\"ProductText\" Width=\"600\" Height=\"20\" Text=\"{Products.Name}\" /></StiDataBand></Page></StiReport>";

        /// <summary>
        /// Pulls a value out of the rendered page's stimulsoft_flashvars.&lt;name&gt;="..."
        /// assignment and URL-decodes it. url and routes are then Base64 of UTF-8 text, and config
        /// is XML packed with StiGZipHelper.
        /// </summary>
        static string Packed(string flashvars, string name) =>
            HttpUtility.UrlDecode(Regex.Match(flashvars, "stimulsoft_flashvars\\." + name + "=\"([^\"]*)\"").Groups[1].Value);

        [Fact]
        public void DesignerPageWritesScriptsOnceAndTheFlashvars()
        {
            // The folder holds a base localization, an .ext.xml extension file and a non-XML file.
            // Only en.xml is expected in the list, with its file name, language, description and
            // culture.
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            File.WriteAllText(Path.Combine(folder, "en.xml"), "<Localization language=\"en\" description=\"English\" cultureName=\"en-US\" />");
            File.WriteAllText(Path.Combine(folder, "en.ext.xml"), "<Localization language=\"ext\" />");
            File.WriteAllText(Path.Combine(folder, "notes.txt"), "");
            var html = Run.View();

            // A second call on the same helper must write nothing, so the script tags appear only
            // once on the page.
            var scripts = html.StiMvcDesignerRenderScripts().ToString();
            var again = html.StiMvcDesignerRenderScripts().ToString();
            var page = html.StiMvcDesigner(new StiMvcDesignerOptions
            {
                ActionGetReportTemplate = "GetReportTemplate", ActionExitDesigner = "ExitDesigner", LocalizationDirectory = folder
            }).ToString();

            Assert.Equal(2, Regex.Matches(scripts, "<script type=\"text/javascript\" src=\"[^\"]*WebResource.axd").Count);
            Assert.Equal("", again);
            Assert.Contains("stimulsoft_flashvars.getreporttemplate=\"GetReportTemplate\"", page);
            // An action that isn't set is still written, as an empty string.
            Assert.Contains("stimulsoft_flashvars.savereporttemplate=\"\"", page);
            // The URL is the request's URL (see FakeRequest) with the action segment dropped:
            // .../site/Designer/Index becomes .../site/Designer/.
            Assert.Equal("http://127.0.0.1:8008/site/Designer/", System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(Packed(page, "url"))));
            Assert.Equal("controller:Designer;action:Index", System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(Packed(page, "routes"))));
            var config = XElement.Parse(StiGZipHelper.Unpack(Packed(page, "config")));
            var list = config.Element("Localizations").Element("LocalizationsList");
            Assert.Equal(new[] { "en.xml|en|English|en-US" },
                list.Elements("Value").Select(v => string.Join("|", v.Elements().Select(e => e.Value))));
            // ExitOnServer follows from ActionExitDesigner being set, and SaveAsOnServer is False
            // because no save-as action was given.
            Assert.Equal("True", config.Element("Designer").Element("ExitOnServer").Value);
            Assert.Equal("False", config.Element("Designer").Element("SaveAsOnServer").Value);
        }

        /// <summary>A page's request that stops when the designer reads its URL until told to go on.</summary>
        class PausingRequest : FakeRequest
        {
            /// <summary>
            /// Reading is set when the designer reads the URL; the getter then blocks until Resume
            /// is set.
            /// </summary>
            public readonly ManualResetEventSlim Reading = new ManualResetEventSlim(), Resume = new ManualResetEventSlim();
            public override Uri Url { get { Reading.Set(); Resume.Wait(); return base.Url; } }
        }

        /// <summary>
        /// The first designer pauses partway through its render, on another thread, while a second
        /// designer with default options renders in full on this thread. The first page must still
        /// show its own ExitOnServer, so one render's options must not leak into the other.
        /// </summary>
        [Fact]
        public void DesignersRenderedAtOnceKeepTheirOwnOptions()
        {
            var request = new PausingRequest();
            string first = null;
            var thread = new Thread(() => first = Run.View(request).StiMvcDesigner(new StiMvcDesignerOptions { ActionExitDesigner = "ExitDesigner" }).ToString());
            thread.Start();
            // Waiting here makes sure the second render happens while the first is stopped inside
            // its URL read.
            request.Reading.Wait();
            Run.View().StiMvcDesigner(new StiMvcDesignerOptions());
            request.Resume.Set();
            thread.Join();

            var config = XElement.Parse(StiGZipHelper.Unpack(Packed(first, "config")));
            Assert.Equal("True", config.Element("Designer").Element("ExitOnServer").Value);
        }

        [Theory]
        [InlineData(false, "<Localization language=\"en\"><Save>Save</Save></Localization>")]
        [InlineData(true, "<Localization language=\"en\"><Save>Save</Save><Localization><Open>Open</Open></Localization></Localization>")]
        public void LocalizationNameAndResult(bool withExtension, string expected)
        {
            // When en.ext.xml exists, its root is nested at the end of the base Localization
            // element, as the second expected string shows; without it the base file comes back
            // unchanged.
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            File.WriteAllText(Path.Combine(folder, "en.xml"), "<Localization language=\"en\"><Save>Save</Save></Localization>");
            if (withExtension) File.WriteAllText(Path.Combine(folder, "en.ext.xml"), "<Localization><Open>Open</Open></Localization>");

            // The file name is read from the request's packed body.
            var name = StiMvcDesignerHelper.GetLocalizationName(new FakeRequest("en.xml"));
            var response = Run.Result(StiMvcDesignerHelper.GetLocalizationResult(Path.Combine(folder, name)));

            Assert.Equal("en.xml", name);
            Assert.Equal(expected, response.Text);
            Assert.Equal("text/plain", response.ContentType);
            // Localizations go out as plain text that is not cached.
            Assert.Equal(HttpCacheability.NoCache, response.Cacheability);
        }

        [Fact]
        public void TemplateComesBackFromTheClientAsTheSameReport()
        {
            // The template goes out as text and comes back packed in a request. SaveToString must
            // then give the same text again, so the round trip loses nothing.
            var template = Run.Result(StiMvcDesignerHelper.GetReportTemplateResult(new StiReport().LoadFromString(Template))).Text;

            var report = StiMvcDesignerHelper.GetReportObject(new FakeRequest("<Request><ReportTemplate>" + template + "</ReportTemplate></Request>"));

            Assert.Equal("Products", report.ReportName);
            Assert.Equal(new[] { "Title", "DataBand1" }, report.Pages[0].Components.Select(c => c.Name));
            Assert.Equal(template, report.SaveToString());
        }

        [Theory]
        [InlineData(true, "0")]
        [InlineData(false, "-1")]
        [InlineData(3, "3")]
        [InlineData("The disk is full.", "The disk is full.")]
        [InlineData("", "-1")]
        public void SaveReplies(object reply, string expected)
        {
            // Pattern matching picks the overload of SaveReportResult: true becomes "0" and false
            // "-1", a number is sent as it is, and a message is sent as it is unless it is empty,
            // which becomes "-1".
            var result = reply is bool flag ? StiMvcDesignerHelper.SaveReportResult(flag)
                : reply is int code ? StiMvcDesignerHelper.SaveReportResult(code)
                : StiMvcDesignerHelper.SaveReportResult((string)reply);

            Assert.Equal(expected, Run.Result(result).Text);
        }

        [Fact]
        public void SaveRequestCarriesTheNewReportFlagAndTheRoutes()
        {
            // Routes are "key:value" pairs separated by semicolons. A request without NewReport
            // reads as false.
            var request = new FakeRequest("<Request><NewReport>true</NewReport><Routes>controller:Designer;action:Index</Routes></Request>");

            Assert.True(StiMvcDesignerHelper.GetNewReportFlag(request));
            var routes = StiMvcDesignerHelper.GetRouteValues(request);
            Assert.Equal("Designer", routes["controller"]);
            Assert.Equal("Index", routes["action"]);
            Assert.False(StiMvcDesignerHelper.GetNewReportFlag(new FakeRequest("<Request />")));
        }

        [Fact]
        public void SnapshotIsTheRenderedDocument()
        {
            var request = new FakeRequest("<Request><ReportTemplate>" + Template + "</ReportTemplate></Request>");
            var report = StiMvcDesignerHelper.GetReportObject(request);
            var products = new DataTable();
            products.Columns.Add("Name");
            products.Rows.Add("Tea");
            products.Rows.Add("Coffee");
            // The data is registered under the data band's source name, so rendering prints one
            // text per row after the title.
            report.RegData("Products", products);

            var snapshot = Run.Result(StiMvcDesignerHelper.GetReportSnapshotResult(report, request)).Text;

            // A snapshot loaded through ReportSnapshot must come back already rendered, with its
            // components in page order.
            var document = StiMvcDesignerHelper.GetReportObject(new FakeRequest("<Request><ReportSnapshot>" + snapshot + "</ReportSnapshot></Request>"));
            Assert.True(document.IsRendered);
            Assert.Equal(new[] { "Products", "Tea", "Coffee" }, document.RenderedPages[0].Components.Select(c => c.Text));
        }

        [Fact]
        public void ReportCodeDeclaresTheComponents()
        {
            // The generated code declares a class named after the report and a public field for
            // each component, including ProductText, which sits inside the band.
            var code = Run.Result(StiMvcDesignerHelper.GetReportCodeResult(new FakeRequest("<Request><ReportTemplate>" + Template + "</ReportTemplate></Request>"))).Text;

            Assert.Contains("public class Products : StiReport", code);
            Assert.Contains("public StiDataBand DataBand1;", code);
            Assert.Contains("public StiText ProductText;", code);
        }
    }
}

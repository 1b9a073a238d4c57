/*
 * Sends each viewer command to the site as a POST whose query names the command and whose body
 * carries the arguments. Most tests first GET the page to read the ReportGuid from its HTML. They
 * then post with the same client, because the rendered report lives in that client's session.
 * Replies come back as XML, a bare GUID or an empty string. Pages unpacks the document inside a
 * reply into the texts of each page. PackedTemplate packs the site's template for commands that
 * receive a report in their body.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Stimulsoft.Report;
using Xunit;

namespace WebSL.Tests
{
    /// <summary>Each job of the viewer control, sent to the example page (and the test page Settings.aspx) as the viewer client sends it.</summary>
    [Collection("Site")]
    public class ViewerJobsTests
    {
        /// <summary>
        /// Injected by xUnit from the "Site" collection fixture and shared with other test classes.
        /// </summary>
        readonly SiteFixture site;

        public ViewerJobsTests(SiteFixture site)
        {
            this.site = site;
        }

        /// <summary>
        /// Takes the 16 lowercase hex characters after "ReportGuid=". If there is no match,
        /// Groups[1].Value is an empty string.
        /// </summary>
        static string ReportGuid(string html) => Regex.Match(html, "ReportGuid=([0-9a-f]{16})").Groups[1].Value;

        /// <summary>
        /// Loads the template XML and saves it again in the packed string form that the commands
        /// read.
        /// </summary>
        string PackedTemplate() => new StiReport().LoadFromString(site.Template).SavePackedReportToString();

        /// <summary>
        /// The reply's Document element holds a packed rendered document. Each page becomes a list
        /// of its component texts, in component order. Default.aspx gives four texts on page 0 and
        /// one on page 1.
        /// </summary>
        static List<List<string>> Pages(string reply)
        {
            var document = new StiReport().LoadPackedDocumentFromString(XElement.Parse(reply).Element("Document").Value);
            return document.RenderedPages.Select(p => p.GetComponents().Select(c => c.Text).ToList()).ToList();
        }

        /// <summary>
        /// The GET must come first, on the same client, so PreviewReport finds the GUID in that
        /// session.
        /// </summary>
        string Preview(string page, System.Net.Http.HttpClient client) =>
            site.Post(client, page, "PreviewReport", ReportGuid(site.GetPage(client, page)));

        [Fact]
        public void RenderWritesTheClientObjectWithTheReportGuid()
        {
            // A fresh client with no session, since rendering needs no prior state.
            var html = site.GetPage(SiteFixture.NewClient(), "Default.aspx");
            var url = site.Address + "Default.aspx?stimulsoft_viewersl=";
            Assert.Contains("<object data=\"data:application/x-silverlight-2,\" type=\"application/x-silverlight-2\"", html);
            Assert.Contains("<param name=\"source\" value=\"" + url + "ViewerSL.xap\"/>", html);
            // Regex.Escape stops the URL's '.' and '?' from acting as pattern characters.
            Assert.Matches("<param name=\"initParams\" value=\"webUri=" + Regex.Escape(url) + ", ReportGuid=[0-9a-f]{16}\" />", html);
            // Default.aspx sets no splash screen, so no such param is written.
            Assert.DoesNotContain("splashscreensource", html);
        }

        [Fact]
        public void RenderWritesThemeAndSplashScreen()
        {
            var html = site.GetPage(SiteFixture.NewClient(), "Settings.aspx");
            Assert.Contains("<param name=\"splashscreensource\" value=\"splash.xap\"/>", html);
            Assert.Contains("<param name=\"onsourcedownloadprogresschanged\" value=\"onProgress\"/>", html);
            // On Settings.aspx the theme follows the ReportGuid inside initParams.
            Assert.Matches("ReportGuid=[0-9a-f]{16}, Theme=Black \" />", html);
        }

        [Theory]
        [InlineData("Default.aspx", "<XmlResult><IsSilverlight40>True</IsSilverlight40><Localization>en</Localization><Viewer>" +
            "<SaveMode>Server</SaveMode><Zoom>100</Zoom></Viewer></XmlResult>")]
        [InlineData("Settings.aspx", "<XmlResult><IsSilverlight40>True</IsSilverlight40><Localization>de</Localization><Viewer><AutoMaximize />" +
            "<ShowPdfButton /><ShowExcel2007 /><ShowOpenDocumentCalc /><PageLoadingMode>1</PageLoadingMode><SaveMode>Client</SaveMode>" +
            "<Zoom>75</Zoom><ZoomMode>PageWidth</ZoomMode></Viewer></XmlResult>")]
        public void LoadConfigurationWritesThePageSettings(string page, string expected)
        {
            // Compares the whole string, so element order and empty flag elements must match
            // exactly.
            Assert.Equal(expected, site.Post(SiteFixture.NewClient(), page, "LoadConfiguration"));
        }

        [Theory]
        [InlineData("en.xml", "cultureName=\"en\"")]
        [InlineData("../Web.config", null)]
        [InlineData("missing.xml", null)]
        public void LoadLanguageSendsOnlyFilesOfTheLocalizationFolder(string name, string expected)
        {
            // The file name is the body. A path outside the folder and a missing file both give an
            // empty reply.
            var reply = site.Post(SiteFixture.NewClient(), "Default.aspx", "LoadLanguage", name);
            if (expected == null) Assert.Equal("", reply);
            else Assert.Contains(expected, reply);
        }

        [Fact]
        public void PreviewReportRendersTheTemplateWithTheDataOfGetPreviewDataSet()
        {
            var reply = Preview("Default.aspx", SiteFixture.NewClient());
            Assert.Equal("true", XElement.Parse(reply).Attribute("Interactions").Value);
            var pages = Pages(reply);
            // Page 0 holds the header and three rows. Page 1 holds only the closing text.
            Assert.Equal(new[] { "Products: All", "Tea (Drinks) 4.5", "Coffee (Drinks) 6", "Bread (Bakery) 3.2" }, pages[0]);
            Assert.Equal(new[] { "End of the list" }, pages[1]);
        }

        [Fact]
        public void SessionKeepsTheRenderedReportForItsVisitorOnly()
        {
            var visitor = SiteFixture.NewClient();
            var guid = ReportGuid(site.GetPage(visitor, "Settings.aspx"));
            // Milk appears only in Settings.aspx's data, which shows this page renders its own
            // data set.
            Assert.Contains("Milk (Dairy) 1.1", Pages(site.Post(visitor, "Settings.aspx", "PreviewReport", guid))[0]);
            // Same GUID, but a new client has no session cookie, so nothing is found and the reply
            // is empty.
            Assert.Equal("", site.Post(SiteFixture.NewClient(), "Settings.aspx", "PreviewReport", guid));
        }

        [Fact]
        public void PreviewReportOnePageSendsTheFirstPageAndTheCount()
        {
            var client = SiteFixture.NewClient();
            var guid = ReportGuid(site.GetPage(client, "Default.aspx"));
            var reply = site.Post(client, "Default.aspx", "PreviewReportOnePage", guid);
            Assert.Equal(guid, XElement.Parse(reply).Attribute("Guid").Value);
            // The reply reports two pages in total but carries only the first.
            Assert.Equal("2", XElement.Parse(reply).Attribute("PageCount").Value);
            Assert.Single(Pages(reply));
        }

        [Theory]
        [InlineData(1, "Page2")]
        [InlineData(2, null)]
        public void LoadingOnePageSendsAStoredPage(int index, string expectedName)
        {
            var client = SiteFixture.NewClient();
            var guid = ReportGuid(site.GetPage(client, "Settings.aspx"));
            // The body is "guid;index". Index 1 returns the page named Page2, and index 2 gives an
            // empty reply.
            var reply = site.Post(client, "Settings.aspx", "LoadingOnePage", guid + ";" + index);
            if (expectedName == null) Assert.Equal("", reply);
            else Assert.Equal(expectedName, XElement.Parse(reply).Attribute("Name").Value);
        }

        [Fact]
        public void ExportReportSendsTheExportedReportOnce()
        {
            var client = SiteFixture.NewClient();
            // The rendered document from the preview is wrapped in an ExportReport request for
            // Pdf. The reply is a bare 16-character GUID.
            var document = XElement.Parse(Preview("Default.aspx", client)).Element("Document").Value;
            var guid = site.Post(client, "Default.aspx", "LoadingExportedReport", "<ExportReport Format=\"Pdf\"><Report>" + document + "</Report></ExportReport>");
            Assert.Matches("^[0-9a-f]{16}$", guid);

            // The download is a GET that passes the GUID in stimulsoft_guid. The file name comes
            // from the report name, Products.
            var file = client.GetAsync(site.Address + "Default.aspx?stimulsoft_viewersl=ExportReport&stimulsoft_guid=" + guid).Result;
            Assert.Equal("attachment; filename=\"Products.pdf\"", string.Join(",", file.Content.Headers.GetValues("Content-Disposition")));
            Assert.StartsWith("Pdf\nPage 1: Page1\nProducts: All\nTea (Drinks) 4.5\n", file.Content.ReadAsStringAsync().Result);
            // The stored export is removed by the first download, so a second request for it gets
            // a server error.
            var again = client.GetAsync(site.Address + "Default.aspx?stimulsoft_viewersl=ExportReport&stimulsoft_guid=" + guid).Result;
            Assert.Equal(HttpStatusCode.InternalServerError, again.StatusCode);
        }

        [Fact]
        public void InteractionRenderReportRendersTheSentReportWithThePageData()
        {
            // The report comes in the body and is rendered with the page's data, which includes
            // Coffee.
            var reply = site.Post(SiteFixture.NewClient(), "Default.aspx", "InteractionRenderReport",
                "<InteractionRenderReport><Report>" + PackedTemplate() + "</Report></InteractionRenderReport>");
            Assert.Contains("Coffee (Drinks) 6", Pages(reply)[0]);
        }

        [Fact]
        public void InteractiveDataBandSelectionKeepsTheSelectedLine()
        {
            var reply = site.Post(SiteFixture.NewClient(), "Default.aspx", "InteractiveDataBandSelection",
                "<DataBandSelection><Report>" + PackedTemplate() + "</Report><DataBand Name=\"ProductsBand\" SelectedLine=\"2\" /></DataBandSelection>");
            Assert.Equal("2", XElement.Parse(reply).Element("DataBand").Attribute("SelectedLine").Value);
            Assert.Contains("Bread (Bakery) 3.2", Pages(reply)[0]);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void RequestFromUserRenderReportRendersTheTemplateWithTheUsersValues(bool renderedDocument)
        {
            var client = SiteFixture.NewClient();
            // Either the rendered document from a preview or the packed template, chosen by the
            // parameter.
            var report = renderedDocument ? XElement.Parse(Preview("Default.aspx", client)).Element("Document").Value : PackedTemplate();
            var reply = site.Post(client, "Default.aspx", "RequestFromUserRenderReport",
                "<RequestFromUser><Report>" + report + "</Report><Variable Name=\"Category\">Drinks</Variable></RequestFromUser>");
            // A rendered document gives a single-space reply. The template is rendered with
            // Category=Drinks, so the header reads "Products: Drinks".
            if (renderedDocument) Assert.Equal(" ", reply);
            else Assert.Equal("Products: Drinks", Pages(reply)[0][0]);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void PrepareRequestFromUserVariablesFillsTheItemsFromTheData(bool renderedDocument)
        {
            var client = SiteFixture.NewClient();
            var report = renderedDocument ? XElement.Parse(Preview("Default.aspx", client)).Element("Document").Value : PackedTemplate();
            var reply = site.Post(client, "Default.aspx", "PrepareRequestFromUserVariables",
                "<PrepareRequestFromUserVariables><Report>" + report + "</Report></PrepareRequestFromUserVariables>");
            // Both inputs give the same reply: the variable's value "All" and the items Drinks and
            // Bakery.
            Assert.Equal("<Variables><Variable Name=\"Category\" Value=\"All\"><Item>Drinks</Item><Item>Bakery</Item></Variable></Variables>", reply);
        }

        [Fact]
        public void AnEmbeddedFileIsSentByName()
        {
            // A command naming an embedded file, with an empty body, returns that file's bytes.
            var reply = site.Send(SiteFixture.NewClient(), "Default.aspx", "ViewerSL.xap");
            Assert.Equal("application/x-silverlight-app", reply.Content.Headers.ContentType.MediaType);
            // Only the first four bytes are compared with the expected leading bytes.
            Assert.Equal(new byte[] { 0x50, 0x4b, 5, 6 }, reply.Content.ReadAsByteArrayAsync().Result.Take(4));
        }
    }
}

/*
 * Runs StiMvcDesignerHelper's Google Docs and export endpoints end to end. Each call builds an XML
 * request body in a FakeRequest, waits for the result with Run.Result and reads the FakeResponse.
 * The Google Docs tests chain create, list, upload, download and delete under one login, feeding
 * URLs from each listing into the next request. The export tests send a fixed two-page template
 * with format settings and check the content type, the headers and the bytes.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Stimulsoft.Report.MvcDesign;
using Xunit;

namespace MvcDesign.Tests
{
    public class GoogleDocsAndExportTests
    {
        /// <summary>
        /// The two pages differ in name, size and text, so output shows which pages were exported:
        /// Page2 is 400x300, so a 50% image of it is 200x150. The alias "Sales" names the exported
        /// file, as in Sales.txt.
        /// </summary>
        const string Template =
            "<StiReport Name=\"Products\" Alias=\"Sales\"><Page Name=\"Page1\" Width=\"800\" Height=\"600\"><StiText Name=\"Title\" Text=\"Products\" /></Page>" +
            "<Page Name=\"Page2\" Width=\"400\" Height=\"300\"><StiText Name=\"Total\" Text=\"Total\" /></Page></StiReport>";

        /// <summary>
        /// The password travels as Base64 of its UTF-8 bytes, and any extra fields go inside the
        /// Request element; only the response text is returned.
        /// </summary>
        static string Docs(string login, string password, string type, string fields = "") =>
            Run.Result(StiMvcDesignerHelper.GoogleDocsResult(new FakeRequest("<Request type=\"" + type + "\"><Login>" + login + "</Login><Password>" +
                Convert.ToBase64String(Encoding.UTF8.GetBytes(password)) + "</Password>" + fields + "</Request>"))).Text;

        [Fact]
        public void GoogleDocsCreateListUploadDownloadDelete()
        {
            // A fresh login per test keeps each listing to what that test created.
            var login = Guid.NewGuid().ToString("N");
            var created = XElement.Parse(Docs(login, "secret", "CreateCollection", "<Title>Reports</Title>"));
            // The folder is the only entry yet, so the first Value element is it.
            var folder = XElement.Parse(Docs(login, "secret", "GetDocs")).Element("Value");
            // The report markup is escaped with &lt; so it arrives as text content, not as a child
            // element; the folder's ContentURL names where it goes.
            Docs(login, "secret", "Upload", "<Title>Products</Title><ContentURL>" + folder.Element("ContentURL").Value + "</ContentURL><Content>&lt;StiReport Name=\"Products\" /&gt;</Content>");
            // After the upload the listing holds the folder and then the document, so Last picks
            // the document.
            var document = XElement.Parse(Docs(login, "secret", "GetDocs")).Elements("Value").Last();
            var downloaded = XElement.Parse(Docs(login, "secret", "Download", "<Title>Products</Title><ContentURL>" + document.Element("ContentURL").Value + "</ContentURL>"));
            // Delete is addressed by SelfURL, while Download uses ContentURL.
            var deleted = Docs(login, "secret", "Delete", "<Title>Products</Title><SelfURL>" + document.Element("SelfURL").Value + "</SelfURL>");

            Assert.Equal(folder.Element("ResourceId").Value, created.Element("ResourceId").Value);
            Assert.Equal("Reports", folder.Element("Title").Value);
            Assert.Equal(folder.Element("ContentURL").Value, document.Element("ParentURL").Value);
            Assert.Equal("Products", downloaded.Element("StiReport").Attribute("Name").Value);
            // A successful delete answers with an empty GoogleDocs element.
            Assert.Equal("<?xml version=\"1.0\" encoding=\"utf-8\"?><GoogleDocs />", deleted);
            // Only the folder is left after the document is deleted.
            Assert.Equal(new[] { "Reports" }, XElement.Parse(Docs(login, "secret", "GetDocs")).Elements("Value").Select(v => v.Element("Title").Value));
        }

        [Fact]
        public void GoogleDocsFailuresAnswerServerError()
        {
            var login = Guid.NewGuid().ToString("N");
            // This first request sets the login up with "secret", so the next request with another
            // password is refused.
            Docs(login, "secret", "GetDocs");

            Assert.Equal("ServerError:Wrong login or password.", Docs(login, "other", "GetDocs"));
            Assert.StartsWith("ServerError:", Docs(login, "secret", "Download", "<Title>Missing</Title>"));
            // "Rename" is not a request type the endpoint knows.
            Assert.Equal("ServerError:Wrong GoogleDocs request.", Docs(login, "secret", "Rename"));
        }

        /// <summary>
        /// When openAfterExport is null the element is left out entirely, which tests the default.
        /// </summary>
        static FakeResponse Export(string format, string settings, string openAfterExport) =>
            Run.Result(StiMvcDesignerHelper.ExportReportResult(new FakeRequest("<ExportReport><ReportTemplate>" + Template + "</ReportTemplate><Format>" + format +
                "</Format><Settings>" + settings + "</Settings>" + (openAfterExport == null ? "" : "<OpenAfterExport>" + openAfterExport + "</OpenAfterExport>") + "</ExportReport>")));

        [Fact]
        public void ExportToTextWritesTheSelectedPagesInTheChosenEncoding()
        {
            // Only page 2 is exported, and utf-16 maps to Encoding.Unicode; the byte-order mark is
            // trimmed before comparing.
            var response = Export("Text", "<PagesRange>2</PagesRange><Encoding>utf-16</Encoding>", null);

            Assert.Equal("application/text", response.ContentType);
            Assert.Equal("attachment; filename=\"Sales.txt\"", response.AddedHeaders["Content-Disposition"]);
            Assert.Equal(response.Bytes.Length.ToString(), response.AddedHeaders["Content-Length"]);
            // The expected line breaks follow Environment.NewLine, so the test holds on any
            // platform.
            Assert.Equal("Text\r\nPage 2: Page2\r\nTotal\r\n".Replace("\r\n", Environment.NewLine), Encoding.Unicode.GetString(response.Bytes).TrimStart('\uFEFF'));
        }

        /// <summary>
        /// A missing or "false" OpenAfterExport sends the PDF as an attachment; only "true" drops
        /// Content-Disposition so it opens inline.
        /// </summary>
        [Theory]
        [InlineData(null, true)]
        [InlineData("false", true)]
        [InlineData("true", false)]
        public void ExportToPdfOpensInlineOnlyWhenAsked(string openAfterExport, bool attachment)
        {
            var response = Export("Pdf", "<ImageQuality>75</ImageQuality><DocumentSecurity><AllowPrintDocument>true</AllowPrintDocument></DocumentSecurity>", openAfterExport);

            Assert.Equal("application/pdf", response.ContentType);
            Assert.Equal(attachment, response.AddedHeaders.ContainsKey("Content-Disposition"));
            // With no PagesRange the output starts at page 1.
            Assert.StartsWith("PDF" + Environment.NewLine + "Page 1: Page1", response.Text);
        }

        [Fact]
        public void ExportToPngIsAnImageOfTheFirstSelectedPageAtTheZoom()
        {
            // Page2 at 400x300 with a zoom of 50% gives 200x150. Even with OpenAfterExport "true"
            // the PNG still comes as an attachment.
            var response = Export("Png", "<PagesRange>2</PagesRange><Zoom>50%</Zoom><ImageType>Grayscale</ImageType>", "true");

            Assert.Equal("attachment; filename=\"Sales.png\"", response.AddedHeaders["Content-Disposition"]);
            using (var image = Image.FromStream(new MemoryStream(response.Bytes)))
                Assert.Equal(new Size(200, 150), image.Size);
        }
    }
}

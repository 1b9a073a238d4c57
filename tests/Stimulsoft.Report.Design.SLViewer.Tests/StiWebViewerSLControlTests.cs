/*
 * Checks how StiWebViewerSLControl fills its cache folder under LocalApplicationData. Assigning a
 * report extracts the xap and html files from the control's embedded resources and writes
 * document.js, which returns the document as a Base64 string. Reassigning the same report leaves
 * the files alone, and null writes an empty document. DeleteTempFiles removes the extracted files
 * but keeps document.js. Each test gets its own random data folder through XDG_DATA_HOME, and
 * Dispose deletes it.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Stimulsoft.Report;
using Stimulsoft.Report.Components;
using Stimulsoft.Report.Design.SLViewer;
using Xunit;

namespace Stimulsoft.Report.Design.SLViewer.Tests
{
    // Run under Xvfb with MONO_IOMAP=all, so that the control's backslash paths name nested folders.
    public class StiWebViewerSLControlTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own folder.
        /// </summary>
        readonly string dataFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        readonly string cacheFolder;
        readonly StiWebViewerSLControl viewer;

        public StiWebViewerSLControlTests()
        {
            // The control's cache lies under LocalApplicationData, which Mono takes from XDG_DATA_HOME.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dataFolder);
            cacheFolder = Path.Combine(dataFolder, "Stimulsoft", "WebViewerSLCache");
            viewer = new StiWebViewerSLControl();
        }

        public void Dispose()
        {
            viewer.Dispose();
            // The folder exists only once a report has been assigned, because creating the control
            // alone writes nothing.
            if (Directory.Exists(dataFolder)) Directory.Delete(dataFolder, true);
        }

        /// <summary>
        /// The report is rendered so that it is a document with one page holding the given text.
        /// </summary>
        static StiReport RenderedReport(string text)
        {
            var page = new StiPage { Name = "Page1", Width = 800, Height = 1100 };
            page.Components.Add(new StiText { Name = "Text1", Text = text, Width = 200, Height = 20 });
            var report = new StiReport();
            report.Pages.Add(page);
            report.Render();
            return report;
        }

        string CachedFile(string fileName) => Path.Combine(cacheFolder, fileName);

        static byte[] Embedded(string fileName)
        {
            // The resource name is the fixed namespace prefix plus the file name; the cached
            // copies must equal these bytes.
            using (var stream = typeof(StiWebViewerSLControl).Assembly.GetManifestResourceStream("Stimulsoft.Report.Design.SLViewer.ViewerSL." + fileName))
            using (var copy = new MemoryStream())
            {
                stream.CopyTo(copy);
                return copy.ToArray();
            }
        }

        // Loads the document that getDocumentFile() in document.js hands to the page and returns its texts.
        string[] DocumentTexts()
        {
            var script = File.ReadAllText(CachedFile("document.js"));
            // The regex captures the Base64 literal inside getDocumentFile, and Single requires
            // exactly one such definition.
            var documents = Regex.Matches(script, "function getDocumentFile\\(\\) \\{ return \"([^\"]*)\"; \\}");
            Assert.Single(documents);
            var document = new StiReport().LoadDocument(Convert.FromBase64String(documents[0].Groups[1].Value));
            Assert.True(document.IsDocument);
            return document.RenderedPages.SelectMany(p => p.Components).Select(c => c.Text).ToArray();
        }

        [Fact]
        public void CreatingTheControlHostsADockedBrowserAndWritesNothingYet()
        {
            var browser = Assert.IsType<WebBrowser>(Assert.Single(viewer.Controls.Cast<Control>()));
            Assert.Equal(DockStyle.Fill, browser.Dock);
            Assert.False(Directory.Exists(cacheFolder));
        }

        [Fact]
        public void AssigningAReportExtractsTheViewerFilesAndWritesItsDocument()
        {
            viewer.Report = RenderedReport("Hello");

            Assert.Equal(Embedded("ViewerSL.xap"), File.ReadAllBytes(CachedFile("ViewerSL.xap")));
            Assert.Equal(Embedded("Viewer.SLTestPage.html"), File.ReadAllBytes(CachedFile("Viewer.SLTestPage.html")));
            Assert.Equal(new[] { "Hello" }, DocumentTexts());
        }

        [Fact]
        public void AssigningTheSameReportAgainRewritesNothing()
        {
            var report = RenderedReport("Hello");
            viewer.Report = report;
            // The marker would be lost if reassigning the same report rewrote the script.
            File.WriteAllText(CachedFile("document.js"), "kept");

            viewer.Report = report;

            Assert.Equal("kept", File.ReadAllText(CachedFile("document.js")));
        }

        [Fact]
        public void AssigningAnotherReportReplacesTheScript()
        {
            viewer.Report = RenderedReport("First");
            viewer.Report = RenderedReport("Second");

            Assert.Equal(new[] { "Second" }, DocumentTexts());
        }

        [Fact]
        public void ClearingTheReportLeavesAnEmptyDocument()
        {
            viewer.Report = RenderedReport("Hello");
            viewer.Report = null;

            // With no report, getDocumentFile returns an empty string.
            Assert.Contains("function getDocumentFile() { return \"\"; }", File.ReadAllText(CachedFile("document.js")));
        }

        [Fact]
        public void DeleteTempFilesRemovesTheExtractedFilesAndKeepsTheDocument()
        {
            viewer.Report = RenderedReport("Hello");

            viewer.DeleteTempFiles();
            // The second call finds the files already gone and is expected to pass quietly.
            viewer.DeleteTempFiles();

            Assert.Equal(new[] { "document.js" }, Directory.GetFiles(cacheFolder).Select(Path.GetFileName).ToArray());
        }

        [Fact]
        public void ANewControlReplacesTheFilesOfAnEarlierRun()
        {
            // Stale files from an earlier run must be overwritten, not kept.
            Directory.CreateDirectory(cacheFolder);
            foreach (var fileName in new[] { "ViewerSL.xap", "Viewer.SLTestPage.html", "document.js" })
                File.WriteAllText(CachedFile(fileName), "left by an earlier run");

            viewer.Report = RenderedReport("Hello");

            Assert.Equal(Embedded("ViewerSL.xap"), File.ReadAllBytes(CachedFile("ViewerSL.xap")));
            Assert.Equal(Embedded("Viewer.SLTestPage.html"), File.ReadAllBytes(CachedFile("Viewer.SLTestPage.html")));
            Assert.Equal(new[] { "Hello" }, DocumentTexts());
        }
    }
}

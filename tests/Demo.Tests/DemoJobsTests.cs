/*
 * Covers the demo's report helpers, each run against a template file that Template writes into a
 * temporary folder of its own. xUnit makes a new instance for each test, so the constructor gives
 * every test a fresh folder and Dispose removes it with everything the helpers wrote there. The
 * tests cover reading report info on a worker task, making and caching thumbnails, compiling only
 * templates without check errors, and quoting paths for the designer.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Demo.Helpers;
using Stimulsoft.Dashboard.Components;
using Stimulsoft.Report;
using Stimulsoft.Report.Check;
using Stimulsoft.Report.Components;
using Xunit;

namespace Demo.Tests
{
    public class DemoJobsTests : IDisposable
    {
        /// <summary>
        /// The GUID in "N" form (32 hex digits, no hyphens) keeps the folders of concurrent test
        /// runs apart.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "DemoTests" + Guid.NewGuid().ToString("N"));

        public DemoJobsTests() => Directory.CreateDirectory(folder);

        /// <summary>
        /// Deletes recursively, so the .stimulsoft/thumbnails subfolder that the thumbnail tests
        /// create goes too.
        /// </summary>
        public void Dispose() => Directory.Delete(folder, true);

        /// <summary>
        /// Saves a one-page template named name.mrt whose alias is name. The page is a StiDashboard
        /// when dashboard is set. When dataSource is given, a data band refers to that source, but
        /// the template registers no data, so the compile test expects check errors for it.
        /// </summary>
        string Template(string name, bool dashboard, string dataSource = null)
        {
            var report = new StiReport { ReportAlias = name };
            var page = dashboard ? new StiDashboard() : new StiPage();
            page.Name = "Page1";
            if (dataSource != null) page.Components.Add(new StiDataBand { Name = "Data1", DataSourceName = dataSource });
            report.Pages.Add(page);
            var path = Path.Combine(folder, name + ".mrt");
            report.Save(path);
            return path;
        }

        /// <summary>
        /// A PNG starts with an 8-byte signature, then the IHDR chunk's 4-byte length and 4-byte
        /// type, so the width is the big-endian 32-bit value at bytes 16–19; bytes 00 00 00 E4 give
        /// 228.
        /// </summary>
        static int PngWidth(byte[] png) => (png[16] << 24) | (png[17] << 16) | (png[18] << 8) | png[19];

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public async Task ReportListReadsNameAndDashboardFlagOnWorkerThreads(bool dashboard)
        {
            var path = Template("Sales", dashboard);

            // The path is passed as the task's state object, so GetReportInfoTask runs on a pool
            // thread, as the report list calls it.
            var info = await Task<StiReportInfo>.Factory.StartNew(StiReportInfoHelper.GetReportInfoTask, path);

            Assert.Equal(("Sales", dashboard, path), (info.ReportName, info.ContainsDbs, info.Path));
        }

        [Theory]
        [InlineData(false, 228)]
        [InlineData(true, 456)]
        public void ThumbnailIsMadeOnceCachedThenRead(bool dashboard, int width)
        {
            var path = Template("Sales", dashboard);

            // The first call makes the image and writes it to the cache. The second call must come
            // back with the same bytes read from that file, carrying IsDbs but no name.
            var first = StiThumbnailHelper.GetThumbnailFromTemplate(path);
            var cached = StiThumbnailHelper.GetThumbnailFromTemplate(path);

            Assert.Equal(("Sales", dashboard, width), (first.Name, first.IsDbs, PngWidth(first.Image)));
            Assert.Equal(Path.Combine(folder, ".stimulsoft", "thumbnails", "Sales.thumb"), StiThumbnailHelper.GetThumbnailPath(path));
            Assert.Equal(first.Image, File.ReadAllBytes(StiThumbnailHelper.GetThumbnailPath(path)));
            Assert.Equal(first.Image, cached.Image);
            Assert.Equal((dashboard, (string)null), (cached.IsDbs, cached.Name));
        }

        [Fact]
        public void WelcomeDashboardWithOwnPictureSkipsTheImage()
        {
            var path = Template("Financial", true);

            // With the second argument true, the dashboard keeps its name and flag, but no image
            // is made and nothing is written to the cache.
            var thumbnail = StiThumbnailHelper.GetThumbnailFromTemplate(path, true);

            Assert.Equal(("Financial", true, (byte[])null), (thumbnail.Name, thumbnail.IsDbs, thumbnail.Image));
            Assert.False(File.Exists(StiThumbnailHelper.GetThumbnailPath(path)));
        }

        [Fact]
        public void ThumbnailIsReplacedAfterRenderOnlyWhenPagesWereRendered()
        {
            var path = Template("Sales", false);
            var report = new StiReport().Load(path);

            // An unrendered report has no pages to draw, so SaveThumbnail returns null and leaves
            // no file.
            Assert.Null(StiThumbnailHelper.SaveThumbnail(report, path));
            Assert.False(File.Exists(StiThumbnailHelper.GetThumbnailPath(path)));

            report.Render();
            var bytes = StiThumbnailHelper.SaveThumbnail(report, path);
            Assert.Equal(bytes, File.ReadAllBytes(StiThumbnailHelper.GetThumbnailPath(path)));
        }

        [Theory]
        [InlineData(null, false)]
        [InlineData("Customers", true)]
        public void PreviewCompilesOnlyReportsWithoutCheckErrors(string missingSource, bool balloon)
        {
            var path = Template("Sales", false, missingSource);
            var report = new StiReport().Load(path);
            StiCheckHelper checkHelper = null;

            // Compile returns the report itself when the check finds no errors. When it finds
            // errors it returns null and leaves them in checkHelper, which the preview shows as a
            // balloon.
            var compiled = StiReportCompiler.Compile(path, report, ref checkHelper);

            Assert.Equal(balloon ? null : report, compiled);
            Assert.Equal(balloon, checkHelper != null && checkHelper.ErrorsCount > 0);
        }

        /// <summary>
        /// A path with a space is wrapped in quotes, and a trailing backslash is dropped first,
        /// since under the usual Windows argument parsing a backslash just before the closing quote
        /// would escape it; a path without spaces and null both pass through unchanged.
        /// </summary>
        [Theory]
        [InlineData(@"C:\My Reports\a.mrt", "\"C:\\My Reports\\a.mrt\"")]
        [InlineData(@"C:\My Reports\", "\"C:\\My Reports\"")]
        [InlineData(@"C:\Reports\a.mrt", @"C:\Reports\a.mrt")]
        [InlineData(null, null)]
        public void DesignerGetsPathsWithSpacesQuoted(string path, string expected)
        {
            Assert.Equal(expected, StiDesignerLauncher.QuotePath(path));
        }
    }
}

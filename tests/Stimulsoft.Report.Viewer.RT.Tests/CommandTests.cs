/*
 * Drives StiGotoBookmarkViewerCommand against a stub viewer that records each component passed to
 * ShowBookmark. ViewerWithDocument builds rendered pages that each carry their name as a bookmark,
 * plus a text bookmarked "Total". The tests read the report's Bookmark tree as a root with one
 * node per page, in page order, each holding a "Total" child. A path can be given as nodes from
 * that tree, as fresh nodes matched by text, or as one manual bookmark.
 */
using System.Collections.Generic;
using System.Linq;
using Stimulsoft.Report.Components;
using Stimulsoft.Report.Viewer.RT.Commands;
using Xunit;

namespace Stimulsoft.Report.Viewer.RT.Tests
{
    public class CommandTests
    {
        private sealed class Viewer : IStiViewerControl
        {
            public readonly List<StiComponent> Shown = new List<StiComponent>();
            public StiReport Report { get; set; }
            /// <summary>
            /// The components of all rendered pages are flattened, which is what the command
            /// searches.
            /// </summary>
            public StiComponentsCollection GetComponentsOnPages() => new StiComponentsCollection(Report.RenderedPages.SelectMany(p => p.GetComponents()));
            public void ShowBookmark(StiComponent component) => Shown.Add(component);
        }

        private static Viewer ViewerWithDocument(params string[] pages)
        {
            var report = new StiReport { ReportAlias = "Sales" };
            foreach (var name in pages)
            {
                var page = new StiPage { Report = report, BookmarkValue = name };
                page.Components.Add(new StiText { Report = report, Text = name + " total", BookmarkValue = "Total" });
                report.RenderedPages.Add(page);
            }
            return new Viewer { Report = report };
        }

        [Fact]
        public void GotoBookmarkShowsTheComponentTheChosenBookmarkNames()
        {
            var viewer = ViewerWithDocument("North", "South");
            var south = viewer.Report.Bookmark.Bookmarks[1];

            // Both pages have a "Total" bookmark, so only the South parent in the path picks the
            // right text.
            new StiGotoBookmarkViewerCommand(new List<StiBookmark> { viewer.Report.Bookmark, south, south.Bookmarks[0] }).Invoke(viewer);

            Assert.Equal("South total", Assert.Single(viewer.Shown).Text);
        }

        [Fact]
        public void GotoBookmarkByPathShowsTheLastEntryUnderItsParent()
        {
            var viewer = ViewerWithDocument("North", "South");
            // These nodes are new objects matched only by text, with the report alias "Sales" as
            // the root.
            var path = new[] { "Sales", "South", "Total" }.Select(text => new StiBookmark { Text = text }).ToList();

            new StiGotoBookmarkViewerCommand(path).Invoke(viewer);

            // Last rather than Single allows other components to be shown first.
            Assert.Equal("South total", viewer.Shown.Last().Text);
        }

        [Fact]
        public void GotoBookmarkByPathFindsThePageOfASinglePageDocument()
        {
            var viewer = ViewerWithDocument("North");
            // The path ends at a page bookmark, so the page itself is shown.
            var path = new[] { "Sales", "North" }.Select(text => new StiBookmark { Text = text }).ToList();

            new StiGotoBookmarkViewerCommand(path).Invoke(viewer);

            Assert.Same(viewer.Report.RenderedPages[0], Assert.Single(viewer.Shown));
        }

        [Fact]
        public void GotoManualBookmarkFindsItByText()
        {
            var viewer = ViewerWithDocument("North", "South");

            // A manual bookmark is a single entry found by its text alone, here the second page.
            new StiGotoBookmarkViewerCommand(new List<StiBookmark> { new StiBookmark { Text = "South", IsManualBookmark = true } }).Invoke(viewer);

            Assert.Same(viewer.Report.RenderedPages[1], Assert.Single(viewer.Shown));
        }
    }
}

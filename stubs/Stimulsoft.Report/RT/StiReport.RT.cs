// Stand-in for the vendor's report engine (see StiReport.cs): the members the Windows Runtime viewer
// uses: the current page, the edited flag, rendering as a task and the document's bookmark tree.
using System.Threading.Tasks;
using Stimulsoft.Report.Components;

namespace Stimulsoft.Report
{
    public partial class StiReport
    {
        /// <summary>The zero-based index of the rendered page the viewer shows.</summary>
        public int CurrentPrintPage { get; set; }

        /// <summary>Set once a text is edited in the viewer's preview.</summary>
        public bool IsEditedInViewer { get; set; }

        partial void CopyPageSettings(StiPage page, StiPage rendered)
        {
            rendered.Margins = page.Margins;
            rendered.Orientation = page.Orientation;
            rendered.Border = page.Border;
            rendered.Brush = page.Brush;
            rendered.SegmentPerWidth = page.SegmentPerWidth;
            rendered.SegmentPerHeight = page.SegmentPerHeight;
            rendered.Watermark = page.Watermark;
        }

        /// <summary>Renders at once; the task is already complete.</summary>
        public Task RenderAsync()
        {
            Render(false);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Built from the rendered pages on each get: under a root named by the report's alias, one bookmark
        /// for each page or component whose BookmarkValue is set, nested as its containers are, in document
        /// order; each points at its component by Guid.
        /// </summary>
        public StiBookmark Bookmark
        {
            get
            {
                var root = new StiBookmark { Text = ReportAlias };
                foreach (var page in RenderedPages)
                    AddBookmarks(AddBookmark(root, page), page);
                return root;
            }
        }

        static void AddBookmarks(StiBookmark parent, StiContainer container)
        {
            foreach (var component in container.Components)
            {
                var bookmark = AddBookmark(parent, component);
                if (component is StiContainer inner) AddBookmarks(bookmark, inner);
            }
        }

        /// <summary>The component's bookmark added under parent, or parent when the component has none.</summary>
        static StiBookmark AddBookmark(StiBookmark parent, StiComponent component)
        {
            if (component.BookmarkValue == null) return parent;
            var bookmark = new StiBookmark { Text = component.BookmarkValue.ToString(), ComponentGuid = component.Guid };
            parent.Bookmarks.Add(bookmark);
            return bookmark;
        }
    }

    public enum StiPageOrientation
    {
        Portrait,
        Landscape
    }
}

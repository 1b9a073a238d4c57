/*
 * Defines viewer commands that act on an IStiViewerControl when invoked: one assigns a report to
 * the viewer, the other scrolls the viewer to a bookmark's target. The bookmark command receives a
 * path of bookmarks from the root to the target and resolves only the last one. It tries the
 * component GUID first, then the manual bookmark text, and otherwise walks the path level by level
 * through the viewer's page components. Neither command asks to open a new page.
 */
using System.Collections.Generic;
using System.Linq;
using Stimulsoft.Report.Components;

namespace Stimulsoft.Report.Viewer.RT.Commands
{
    #region StiCommand.Apply

    public class StiApplyDocumentViewerCommand : IStiViewerCommand
    {
        #region Fields

        private readonly StiReport _report;

        #endregion
        #region Properties

        public bool IsOpenNewPage
        {
            get
            {
                return false;
            }
        }

        #endregion
        #region Methods

        public void Invoke(IStiViewerControl viewer)
        {
            viewer.Report = _report;
        }

        #endregion
        #region Constructors

        public StiApplyDocumentViewerCommand(StiReport report)
        {
            _report = report;
        }

        #endregion
    }

    #endregion

    internal class StiGotoBookmarkViewerCommand : IStiViewerCommand
    {
        #region Fields

        private readonly List<StiBookmark> _bookmarks;

        #endregion
        #region Properties

        public bool IsOpenNewPage
        {
            get
            {
                return false;
            }
        }

        #endregion
        #region Methods

        public void Invoke(IStiViewerControl viewer)
        {
            // Without a loaded report there is nothing to search, so the command does nothing.
            var report = viewer.Report;
            if (report == null) return;

            var components = viewer.GetComponentsOnPages();

            // The target is the last entry of the path, so the list must not be empty.
            var bookmark = _bookmarks[_bookmarks.Count - 1];
            if (!string.IsNullOrEmpty(bookmark.ComponentGuid))
            {
                // Rendered pages are searched before components, so a page with a matching GUID
                // wins over a component.
                var target = report.RenderedPages.Cast<StiPage>().FirstOrDefault(page => page.Guid == bookmark.ComponentGuid) ??
                                    components.Cast<StiComponent>().FirstOrDefault(component => component.Guid == bookmark.ComponentGuid);
                if (target != null)
                    viewer.ShowBookmark(target);
            }
            else if (bookmark.IsManualBookmark)
            {
                // Manual bookmarks match when the string form of BookmarkValue equals the bookmark
                // text, with pages again checked first.
                var target = report.RenderedPages.Cast<StiPage>().FirstOrDefault(page => page.BookmarkValue != null && page.BookmarkValue.ToString() == bookmark.Text) ??
                                    components.Cast<StiComponent>().FirstOrDefault(component => component.BookmarkValue != null && component.BookmarkValue.ToString() == bookmark.Text);
                if (target != null)
                    viewer.ShowBookmark(target);
            }
            else
            {
                // Collects the path texts from the last entry up to the root. With a path of root,
                // A, B, C this gives C, B, A, root.
                var texts = new List<string>();
                int i = _bookmarks.Count;
                while (--i >= 0)
                {
                    texts.Add(_bookmarks[i].Text);
                }

                int index = 0;
                StiComponent component = null;
                StiPage page = null;
                i = texts.Count;
                // Reads the list backwards, from root down to C. Each level's search resumes at
                // the index where its parent was found, so the matches follow document order; a
                // level without a match shows nothing and the next level searches from the start.
                while (--i >= 0)
                {
                    string text = texts[i];
                    component = null;
                    while (index < components.Count)
                    {
                        var comp = components[index];
                        // A component's page is tested once, when the scan first reaches a
                        // component on a different page, so a page bookmark is found before the
                        // components on that page.
                        if (page != comp.Page)
                        {
                            page = comp.Page;
                            if (page.BookmarkValue != null && page.BookmarkValue.ToString() == text)
                            {
                                component = page;
                                break;
                            }
                        }
                        if (comp.BookmarkValue != null && comp.BookmarkValue.ToString() == text)
                        {
                            component = comp;
                            break;
                        }
                        index++;
                    }
                    // Each matched level is shown in turn, so the viewer ends on the last level
                    // that matched.
                    if (component != null)
                        viewer.ShowBookmark(component);
                    else
                    {
                        index = 0;
                        // Resetting page as well makes the next scan test the first page's own
                        // bookmark again.
                        page = null;
                    }
                }
            }
        }

        #endregion
        #region Constructors

        /// <summary>
        /// Keeps the caller's list reference rather than a copy; the bookmarks page passes in its
        /// own path list.
        /// </summary>
        public StiGotoBookmarkViewerCommand(List<StiBookmark> bookmarks)
        {
            _bookmarks = bookmarks;
        }

        #endregion
    }
}

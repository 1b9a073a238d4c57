/*
 * Tests StiViewerHelperInternal, whose state is static and shared by the whole process; parallel
 * runs are turned off and the constructor calls Collect before each test. Locks nest: navigation
 * stays locked until every Lock has its Unlock. The check and bookmark helpers set flags from the
 * components on a report's rendered pages.
 */
using Stimulsoft.Report.Components;
using Stimulsoft.Report.Viewer.RT.Helpers;
using Xunit;

// The viewer helper is process-wide static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Stimulsoft.Report.Viewer.RT.Tests
{
    public class ViewerHelperTests
    {
        public ViewerHelperTests() => StiViewerHelperInternal.Collect();

        [Fact]
        public void NestedLocksHoldNavigationUntilTheLastUnlockAndTheLatestCheckWins()
        {
            // Two locks and one unlock still leave navigation locked, and StateCheckCommands takes
            // the value of the latest Lock, false.
            StiViewerHelperInternal.Lock(true);
            StiViewerHelperInternal.Lock(false);
            StiViewerHelperInternal.Unlock();

            Assert.True(StiViewerHelperInternal.LockNavigation);
            Assert.False(StiViewerHelperInternal.StateCheckCommands);
            StiViewerHelperInternal.Unlock();
            Assert.False(StiViewerHelperInternal.LockNavigation);
        }

        [Theory]
        [InlineData(true, null, true, false)]
        [InlineData(false, "Intro", false, true)]
        public void ReportFlagsTellEditableFieldsAndBookmarks(bool editable, string bookmark, bool isEditable, bool hasBookmarks)
        {
            var report = new StiReport();
            var page = new StiPage { Report = report };
            page.Components.Add(new StiText { Report = report, Editable = editable, BookmarkValue = bookmark });
            report.RenderedPages.Add(page);

            StiViewerHelperInternal.Editable.CheckEditableComponents(report);
            StiViewerHelperInternal.Bookmarks.CheckBookmarks(report);

            Assert.Equal(isEditable, StiViewerHelperInternal.Editable.IsEditableComponentsPresent);
            Assert.Equal(hasBookmarks, StiViewerHelperInternal.Bookmarks.IsBookmarksPresent);
        }
    }
}

using System.Collections.Generic;
using Stimulsoft.Report.Components;
using Stimulsoft.Report.Export;
using Stimulsoft.Report.Viewer.RT.Commands;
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
            StiViewerHelperInternal.Lock(true);
            StiViewerHelperInternal.Lock(false);
            StiViewerHelperInternal.Unlock();

            Assert.True(StiViewerHelperInternal.LockNavigation);
            Assert.False(StiViewerHelperInternal.StateCheckCommands);
            StiViewerHelperInternal.Unlock();
            Assert.False(StiViewerHelperInternal.LockNavigation);
        }

        [Fact]
        public void QueuedExportOpensANewPageOnlyWhileNavigationIsLockedForCommands()
        {
            StiViewerHelperInternal.Command.AddCommand(new StiApplyDocumentViewerCommand(new StiReport()));
            StiViewerHelperInternal.Command.AddCommand(new StiExportDocumentViewerCommand(new StiPdfExportService()));
            Assert.False(StiViewerHelperInternal.Command.IsOpenNewPage);

            StiViewerHelperInternal.Lock(true);
            Assert.True(StiViewerHelperInternal.Command.IsOpenNewPage);
            StiViewerHelperInternal.Lock(false);
            Assert.False(StiViewerHelperInternal.Command.IsOpenNewPage);
        }

        [Fact]
        public void CollectResetsEveryPart()
        {
            StiViewerHelperInternal.Lock(true);
            StiViewerHelperInternal.Command.AddCommand(new StiApplyDocumentViewerCommand(null));
            StiViewerHelperInternal.Parameters.DataColumnsVariables = new Dictionary<string, object> { { "A", null } };
            StiViewerHelperInternal.Interaction.Reports.Add(new StiReport());
            StiViewerHelperInternal.Interaction.SelectedCurrentPrintPage = 3;
            var findHelper = StiViewerHelperInternal.Tools.FindHelper;

            StiViewerHelperInternal.Collect();

            Assert.False(StiViewerHelperInternal.LockNavigation);
            Assert.False(StiViewerHelperInternal.StateCheckCommands);
            Assert.Empty(StiViewerHelperInternal.Command.Commands);
            Assert.Null(StiViewerHelperInternal.Parameters.DataColumnsVariables);
            Assert.Empty(StiViewerHelperInternal.Interaction.Reports);
            Assert.Equal(-1, StiViewerHelperInternal.Interaction.SelectedCurrentPrintPage);
            Assert.NotSame(findHelper, StiViewerHelperInternal.Tools.FindHelper);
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

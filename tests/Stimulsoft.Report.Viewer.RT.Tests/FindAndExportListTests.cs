/*
 * Covers the viewer's search and export list. IsMatch compares case-insensitively unless matchCase
 * is set, and wholeWord needs the hit to stand alone. Trace: "Summary" and "sum_1" fail, but
 * "Summary, sum." passes on its second "sum". FindNext marks the current hit Active, other hits
 * Selected and the rest Unknown. Repeating a search moves to the next hit and wraps round, while a
 * new search starts over. A search with no hits returns null and clears every mark.
 */
using System.Linq;
using Stimulsoft.Report.Components;
using Stimulsoft.Report.Viewer.RT.Export;
using Stimulsoft.Report.Viewer.RT.Find;
using Xunit;

namespace Stimulsoft.Report.Viewer.RT.Tests
{
    public class FindAndExportListTests
    {
        [Theory]
        [InlineData("Total sum", "SUM", false, false, true)]
        [InlineData("Total sum", "SUM", true, false, false)]
        [InlineData("Summary", "sum", false, true, false)]
        [InlineData("sum_1", "sum", false, true, false)]
        [InlineData("Summary, sum.", "sum", false, true, true)]
        [InlineData("", "sum", false, false, false)]
        public void TextMatchesWithCaseAndWholeWord(string text, string find, bool matchCase, bool wholeWord, bool expected)
        {
            Assert.Equal(expected, StiFindHelper.IsMatch(text, find, matchCase, wholeWord));
        }

        [Fact]
        public void FindNextStepsThroughTheHitsAndANewSearchStartsOver()
        {
            var apple = new StiText { Text = "Apple" };
            var banana = new StiText { Text = "Banana" };
            var pie = new StiText { Text = "apple pie" };
            var components = new StiComponent[] { apple, banana, pie };
            var helper = new StiFindHelper();

            Assert.Same(apple, helper.FindNext(components, "apple", false, false));
            Assert.Equal(new[] { StiHighlightState.Active, StiHighlightState.Unknown, StiHighlightState.Selected }, components.Select(c => c.HighlightState));
            // The same search again moves on to the next hit, "apple pie", and demotes "Apple" to
            // Selected.
            Assert.Same(pie, helper.FindNext(components, "apple", false, false));
            Assert.Equal(StiHighlightState.Selected, apple.HighlightState);
            // Past the last hit the search wraps back to the first.
            Assert.Same(apple, helper.FindNext(components, "apple", false, false));

            Assert.Same(banana, helper.FindNext(components, "banana", false, false));
            Assert.Equal(new[] { StiHighlightState.Unknown, StiHighlightState.Active, StiHighlightState.Unknown }, components.Select(c => c.HighlightState));
            // A search with no hits gives null and resets every component to Unknown.
            Assert.Null(helper.FindNext(components, "cherry", false, false));
            Assert.All(components, c => Assert.Equal(StiHighlightState.Unknown, c.HighlightState));
        }

        [Fact]
        public void ExportListGroupsTheServicesByCategory()
        {
            var groups = StiExportData.GetGroupsByCategory();

            // The fourth category group is expected to hold the three Excel formats in this order.
            Assert.Equal(new[] { StiExportFormat.Excel, StiExportFormat.Excel2007, StiExportFormat.ExcelXml }, groups[3].Select(i => i.Id));
        }
    }
}

/*
 * Checks StiListButtonXControl.BuildResult, which turns row values into the report list type named
 * by StiListType and drops rows that do not convert.
 */
using System;
using System.Linq;
using Stimulsoft.Report.Viewer.RT.Parameters.List;
using Xunit;

namespace Stimulsoft.Report.Viewer.RT.Tests
{
    public class ListParameterTests
    {
        [Theory]
        [InlineData("IntList", "1|x||3", "1|3")]
        [InlineData("CharList", "a|ab", "a")]
        public void ListResultReadsEachRowTextAndLeavesOutWhatDoesNotRead(string listType, string rows, string expected)
        {
            var result = StiListButtonXControl.BuildResult(Enum.Parse<StiListType>(listType), rows.Split('|'));

            // The list type's full name is "Stimulsoft.Report." plus the enum name.
            Assert.Equal("Stimulsoft.Report." + listType, result.GetType().FullName);
            Assert.Equal(expected, string.Join("|", result.Cast<object>()));
        }

        [Fact]
        public void BoolListKeepsTheRowsValues()
        {
            // Rows that already hold bool values are kept as they are.
            var result = StiListButtonXControl.BuildResult(StiListType.BoolList, new object[] { true, false });

            Assert.Equal(new[] { true, false }, Assert.IsType<BoolList>(result));
        }
    }
}

/*
 * Checks how StiTextInfo builds its Font from FontName, FontSize and FontStyle: the size is scaled
 * from 16 to 12 points, and style bits outside the known FontStyle flags are dropped.
 */
using System.Drawing;
using Stimulsoft.Helper.RT.Helpers;
using Xunit;

namespace Stimulsoft.Helper.RT.Tests
{
    public class StiTextInfoTests
    {
        [Theory]
        [InlineData(FontStyle.Bold | FontStyle.Underline, FontStyle.Bold | FontStyle.Underline)]
        [InlineData(FontStyle.Italic | FontStyle.Strikeout | (FontStyle)16, FontStyle.Italic | FontStyle.Strikeout)]
        [InlineData(FontStyle.Regular, FontStyle.Regular)]
        public void FontTakesNamePointSizeAndKnownStyles(FontStyle set, FontStyle expected)
        {
            var info = new StiTextInfo { FontName = "Tahoma", FontSize = 16 };
            // Bold is set first and then overwritten, so a later set replaces the style rather
            // than adding to it.
            info.FontStyle = FontStyle.Bold;
            info.FontStyle = set;

            var font = info.Font;

            Assert.Equal("Tahoma", font.Name);
            // A FontSize of 16 becomes 12 points, three quarters of the set value.
            Assert.Equal(12f, font.Size);
            Assert.Equal(expected, font.Style);
        }
    }
}

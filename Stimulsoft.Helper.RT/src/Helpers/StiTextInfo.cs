/*
 * Carries the settings for drawing one piece of text: its content, font, brush, bounds, rotation
 * angle, alignment, wrapping, trimming and flow direction. The size is stored in FontSize, and
 * FontSizeInPoints reads and writes that same field through a scale factor. The four style flags
 * are kept as separate booleans, which the FontStyle property packs and unpacks. Font combines the
 * name, the point size and the style into a System.Drawing font.
 */
using Windows.Foundation;
using Windows.UI;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Media.Imaging;

namespace Stimulsoft.Helper.RT.Helpers
{
    public class StiTextInfo
    {
        public double FontSize = 12;
        /// <summary>
        /// Points are three quarters of FontSize, so 12 reads as 9, and setting 9 stores 12 again.
        /// </summary>
        public double FontSizeInPoints
        {
            get
            {
                return this.FontSize * 3 / 4;
            }
            set
            {
                this.FontSize = value * 4 / 3;
            }
        }

        public string FontName = "Arial";

        private bool _fontStyleBold = false;
        private bool _fontStyleItalic = false;
        private bool _fontStyleUnderline = false;
        private bool _fontStyleStrikeout = false;
        /// <summary>
        /// Only the setter is public, and Font is what reads the combined value. Setting Regular
        /// clears all four flags, while Bold | Italic sets exactly those two.
        /// </summary>
        public System.Drawing.FontStyle FontStyle
        {
            private get
            {
                System.Drawing.FontStyle style = System.Drawing.FontStyle.Regular;
                if (this._fontStyleBold) style |= System.Drawing.FontStyle.Bold;
                if (this._fontStyleItalic) style |= System.Drawing.FontStyle.Italic;
                if (this._fontStyleStrikeout) style |= System.Drawing.FontStyle.Strikeout;
                if (this._fontStyleUnderline) style |= System.Drawing.FontStyle.Underline;
                return style;
            }
            set
            {
                this._fontStyleBold = ((value & System.Drawing.FontStyle.Bold) > 0);
                this._fontStyleItalic = ((value & System.Drawing.FontStyle.Italic) > 0);
                this._fontStyleStrikeout = ((value & System.Drawing.FontStyle.Strikeout) > 0);
                this._fontStyleUnderline = ((value & System.Drawing.FontStyle.Underline) > 0);
            }
        }
        /// <summary>
        /// Builds a new Font on every read, so later changes to the name, size or style appear in
        /// the next read.
        /// </summary>
        public System.Drawing.Font Font {
            get
            {
                return new System.Drawing.Font(FontName, (float)this.FontSizeInPoints, this.FontStyle);
            }
        }

        public FlowDirection FlowDirection = Windows.UI.Xaml.FlowDirection.LeftToRight;

        public double Angle;

        public Rect Rect;

        public Brush Brush;
        
        public TextTrimming TextTrimming = TextTrimming.WordEllipsis;

        public TextWrapping TextWrapping = TextWrapping.Wrap;

        public TextAlignment HorizontalAlignment = TextAlignment.Center;

        public VerticalAlignment VerticalAlignment = VerticalAlignment.Center;

        public string Text = string.Empty;
    }
}

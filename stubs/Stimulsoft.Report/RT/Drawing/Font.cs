// Stand-in for System.Drawing's Font, FontStyle and ContentAlignment, which the Windows Runtime lacks.
namespace System.Drawing
{
    [Flags]
    public enum FontStyle
    {
        Regular = 0,
        Bold = 1,
        Italic = 2,
        Underline = 4,
        Strikeout = 8
    }

    public enum ContentAlignment
    {
        TopLeft = 1,
        TopCenter = 2,
        TopRight = 4,
        MiddleLeft = 16,
        MiddleCenter = 32,
        MiddleRight = 64,
        BottomLeft = 256,
        BottomCenter = 512,
        BottomRight = 1024
    }

    public sealed partial class Font
    {
        public string Name { get; }
        /// <summary>The size in points.</summary>
        public float Size { get; }
        public FontStyle Style { get; }
        public bool Bold => (Style & FontStyle.Bold) != 0;
        public bool Italic => (Style & FontStyle.Italic) != 0;

        /// <summary>
        /// Unlike System.Drawing's Font, which throws ArgumentException for a size that is zero,
        /// negative, infinite or NaN, this stub accepts any size.
        /// </summary>
        public Font(string name, float size, FontStyle style)
        {
            Name = name;
            Size = size;
            Style = style;
        }
    }
}

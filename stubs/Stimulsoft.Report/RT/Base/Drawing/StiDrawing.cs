// Stand-in for the vendor's drawing types (Stimulsoft.Base.Drawing) as the Windows Runtime parts use them:
// a rectangle of doubles, a solid brush and a border of one size and colour.
using Windows.UI;

namespace Stimulsoft.Base.Drawing
{
    public struct RectangleD
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }

        public RectangleD(double x, double y, double width, double height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }
    }

    public class StiBrush
    {
        public Color Color { get; set; }

        public StiBrush(Color color)
        {
            Color = color;
        }
    }

    public class StiBorder
    {
        /// <summary>The width of the border's line; 0 draws none.</summary>
        public double Size { get; set; }
        public Color Color { get; set; } = Color.FromArgb(255, 0, 0, 0);
    }
}

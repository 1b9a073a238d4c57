// Stand-in for the vendor's Windows Runtime extension methods (Stimulsoft.Base.RT.Extensions).
using Windows.Foundation;
using Windows.UI;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Documents;
using Windows.UI.Xaml.Media;

namespace Stimulsoft.Base.RT.Extensions
{
    public static partial class StiRTExtensions
    {
        public static void AddRun(this InlineCollection inlines, string text)
        {
            inlines.Add(new Run { Text = text });
        }

        public static void AddBold(this InlineCollection inlines, string text, Color color)
        {
            var bold = new Bold { Foreground = new SolidColorBrush(color) };
            bold.Inlines.Add(new Run { Text = text });
            inlines.Add(bold);
        }

        public static void AddLineSegment(this PathSegmentCollection segments, double x, double y)
        {
            segments.Add(new LineSegment { Point = new Point(x, y) });
        }

        public static void AddBezierSegment(this PathSegmentCollection segments, Point point1, Point point2, Point point3)
        {
            segments.Add(new BezierSegment { Point1 = point1, Point2 = point2, Point3 = point3 });
        }

        /// <summary>Adds a column of the given width.</summary>
        public static void AddToGrid(this ColumnDefinitionCollection columns, double value, GridUnitType type)
        {
            columns.Add(new ColumnDefinition { Width = new GridLength(value, type) });
        }

        /// <summary>Adds the element in the given cell of the grid.</summary>
        public static void AddToGrid(this UIElementCollection children, UIElement element, int row, int column)
        {
            Grid.SetRow((FrameworkElement)element, row);
            Grid.SetColumn((FrameworkElement)element, column);
            children.Add(element);
        }
    }
}

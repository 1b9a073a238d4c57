// Stand-in for the vendor's Windows Runtime extension methods (Stimulsoft.Base.RT.Extensions): the ones the viewer calls.
using Stimulsoft.Base.Drawing;
using Windows.UI;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media;

namespace Stimulsoft.Base.RT.Extensions
{
    public static partial class StiRTExtensions
    {
        /// <summary>Adds a row of the given height.</summary>
        public static void AddToGrid(this RowDefinitionCollection rows, double value, GridUnitType type)
        {
            rows.Add(new RowDefinition { Height = new GridLength(value, type) });
        }

        /// <summary>Adds the element in the given row of the grid, column 0.</summary>
        public static void AddToGrid(this UIElementCollection children, UIElement element, int row)
        {
            children.AddToGrid(element, row, 0);
        }

        public static Visibility ToVisibility(this bool value)
        {
            return value ? Visibility.Visible : Visibility.Collapsed;
        }

        public static Brush ToWinRTBrush(this StiBrush brush)
        {
            return new SolidColorBrush(brush.Color);
        }

        /// <summary>The brush's colour made opaque.</summary>
        public static Brush ToWinRTBrushWithoutTransparency(this StiBrush brush)
        {
            return new SolidColorBrush(Color.FromArgb(255, brush.Color.R, brush.Color.G, brush.Color.B));
        }

        /// <summary>The same size on every side.</summary>
        public static Thickness ToBorderThickness(this StiBorder border, double size)
        {
            return new Thickness(size);
        }
    }
}

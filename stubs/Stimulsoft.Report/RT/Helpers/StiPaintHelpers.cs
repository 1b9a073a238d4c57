// Stand-in for the vendor's Windows Runtime painting helpers: a page's paint size and a plain drawing of a
// component (its text in a box at its place; page units are hundredths of an inch, drawn at 96 dpi); a
// transparency as an opacity, a text as a Guid.
using Stimulsoft.Base.Drawing;
using Stimulsoft.Report.Components;
using Stimulsoft.Report.RT.VisualComponents.Viewer;
using Windows.UI;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media;

namespace Stimulsoft.Report.RT.Helpers
{
    public static class StiGlobalHelper
    {
        /// <summary>A transparency of 0 (opaque) to 255 (invisible) as an opacity of 1 to 0.</summary>
        public static double OpacityToRTOpacity(int transparency)
        {
            return (255 - transparency) / 255.0;
        }

        /// <summary>The Guid the text writes; Guid.Empty when it writes none.</summary>
        public static System.Guid StringToGuid(string text)
        {
            System.Guid guid;
            return System.Guid.TryParse(text, out guid) ? guid : System.Guid.Empty;
        }
    }

    public static class StiRoundHelper
    {
        /// <summary>Pixels (1/96 inch) in one page unit (1/100 inch).</summary>
        internal const double PixelsPerUnit = 0.96;

        /// <summary>The page's size: in page units when inPageUnits is set (the paper size), else in pixels.</summary>
        public static RectangleD GetPaintRectangle(StiPage page, bool inPageUnits)
        {
            var scale = inPageUnits ? 1 : PixelsPerUnit;
            return new RectangleD(0, 0, page.PageWidth * scale, page.PageHeight * scale);
        }
    }

    public static class StiVisualComponentHelper
    {
        /// <summary>The component's text, wrapped, in a box of its size at its place on the page's canvas.</summary>
        public static UIElement GetViewerVisualComponent(StiComponent component)
        {
            var visual = new StiViewerComponentVisual(component)
            {
                Width = component.Width * StiRoundHelper.PixelsPerUnit,
                Height = component.Height * StiRoundHelper.PixelsPerUnit,
                Content = new TextBlock { Text = component.Text ?? "", TextWrapping = TextWrapping.Wrap, Foreground = new SolidColorBrush(Colors.Black) }
            };
            Canvas.SetLeft(visual, component.Left * StiRoundHelper.PixelsPerUnit);
            Canvas.SetTop(visual, component.Top * StiRoundHelper.PixelsPerUnit);
            return visual;
        }

        private sealed class StiViewerComponentVisual : UserControl, IStiViewerComponentVisual
        {
            public StiComponent Comp { get; }

            public StiViewerComponentVisual(StiComponent component)
            {
                Comp = component;
            }
        }
    }
}

namespace Stimulsoft.Report.RT.VisualComponents.Viewer
{
    /// <summary>A drawn component on the viewer's page canvas.</summary>
    public interface IStiViewerComponentVisual
    {
        StiComponent Comp { get; }
    }
}

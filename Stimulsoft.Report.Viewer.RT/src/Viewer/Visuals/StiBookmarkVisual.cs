/*
 * Draws a bookmark marker as a red one-pixel frame over a semi-transparent white fill, replacing
 * the base border styling.
 */
using Windows.UI;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Media;
using Brushes = Windows.UI.Xaml.Media.Brushes;
using SolidColorBrush = Windows.UI.Xaml.Media.SolidColorBrush;

namespace Stimulsoft.Report.Viewer.RT.Viewer.Visuals
{
    internal sealed class StiBookmarkVisual : StiVisual
    {
        protected override void InitBorder()
        {
            BorderInternal.BorderThickness = new Thickness(1);
            // Alpha 150 of 255 lets the page show through the white fill.
            BorderInternal.Background = new SolidColorBrush(Color.FromArgb(150, 255, 255, 255));
            BorderInternal.BorderBrush = Brushes.Red;
        }
    }
}

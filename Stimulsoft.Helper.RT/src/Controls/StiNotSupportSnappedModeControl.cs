/*
 * A placeholder that fills its space with the root background brush and shows a centered, wrapping
 * white message saying the page does not support snapped mode.
 */
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media;

namespace Stimulsoft.Helper.RT.Controls
{
    public class StiNotSupportSnappedModeControl : UserControl
    {
        public StiNotSupportSnappedModeControl()
        {
            var label = new TextBlock
            {
                FontSize = 25,
                Foreground = Brushes.White,
                VerticalAlignment = VerticalAlignment.Center,
                HorizontalAlignment = HorizontalAlignment.Center,
                TextAlignment = TextAlignment.Center,
                TextWrapping = TextWrapping.Wrap,
                Text = "Page does not support Snapped mode."
            };

            Content = new Border
            {
                Background = StiStoreColors.RootBackground,
                Child = label
            };
        }
    }
}

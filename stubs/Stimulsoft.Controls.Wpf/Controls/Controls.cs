// Stand-in for the vendor's WPF controls: menu item, separator, bordered panel and the footer corner radius.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Stimulsoft.Controls.Wpf
{
    public class StiMenuItem : MenuItem
    {
    }

    public class StiHorizontalSeparator : Separator
    {
    }

    public class StiTransparentPanelWithBorder : Label
    {
        public StiTransparentPanelWithBorder()
        {
            Background = Brushes.Transparent;
            BorderBrush = Brushes.LightGray;
            BorderThickness = new Thickness(1);
            Padding = new Thickness(0);
        }
    }

    public static class StiWpfV3Helper
    {
        public static CornerRadius WindowsFooterCornerRadius => new CornerRadius(0, 0, 8, 8);
    }
}

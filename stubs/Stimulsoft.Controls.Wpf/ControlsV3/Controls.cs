// Stand-in for the vendor's V3 controls: plain WPF controls under the vendor's names (labels, panels, tab
// control without headers, progress bars shown while active, buttons, check box).
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Stimulsoft.Controls.Wpf.ControlsV3
{
    public class StiRibbonMainMenuBackground : Border
    {
        public StiRibbonMainMenuBackground()
        {
            Background = Brushes.WhiteSmoke;
        }
    }

    public class StiPanel : Border
    {
        public StiPanel()
        {
            Background = Brushes.White;
        }
    }

    public class ProgressWithoutDelayControl : ProgressBar
    {
        public ProgressWithoutDelayControl()
        {
            IsIndeterminate = true;
            Width = 100;
            Height = 6;
            Visibility = Visibility.Collapsed;
        }

        public bool IsActive
        {
            get => Visibility == Visibility.Visible;
            set => Visibility = value ? Visibility.Visible : Visibility.Collapsed;
        }
    }

    public class ProgressWhiteControl : ProgressWithoutDelayControl
    {
    }

    public class StiLabelDefault : TextBlock
    {
    }

    public class StiLabelDescription : TextBlock
    {
        public StiLabelDescription()
        {
            Foreground = Brushes.Gray;
        }
    }

    public class StiLabelColor : TextBlock
    {
        public StiLabelColor()
        {
            Foreground = Brushes.SteelBlue;
            FontSize = 20;
        }
    }

    /// <summary>The tabs' headers are hidden; code switches the tab shown.</summary>
    public class StiDesignerEmptyTabControlV2 : TabControl
    {
        public StiDesignerEmptyTabControlV2()
        {
            BorderThickness = new Thickness(0);
            Padding = new Thickness(0);
        }
    }

    public class StiDesignerEmptyTabItemV2 : TabItem
    {
        public StiDesignerEmptyTabItemV2()
        {
            Visibility = Visibility.Collapsed;
        }
    }

    public class StiCheckBox : CheckBox
    {
    }

    public class StiButtonColor : Button
    {
    }

    public class StiButton3 : Button
    {
    }
}

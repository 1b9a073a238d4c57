using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Demo.Controls
{
    /// <summary>
    /// Hidden from the designer toolbox; checked, the main window collapses its side panel.
    /// </summary>
    [DesignTimeVisible(false)]
    public class DemoHamburgerToggleButton : ToggleButton
    {
        public static readonly DependencyProperty CornerRadiusProperty = Border.CornerRadiusProperty.AddOwner(typeof(DemoHamburgerToggleButton));

        public CornerRadius CornerRadius
        {
            get => (CornerRadius)GetValue(CornerRadiusProperty);
            set => SetValue(CornerRadiusProperty, value);
        }
    }
}

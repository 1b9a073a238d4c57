/*
 * A sealed button, hidden from the designer toolbox, that adds a single CornerRadius value which
 * its style or template can bind to.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Button = System.Windows.Controls.Button;

namespace Demo.Controls
{
    [DesignTimeVisible(false)]
    public sealed class DemoShowMoreToggleButton : Button
    {
        /// <summary>
        /// AddOwner reuses Border's registration, so the value keeps Border's metadata and default.
        /// </summary>
        public static readonly DependencyProperty CornerRadiusProperty = Border.CornerRadiusProperty.AddOwner(typeof(DemoShowMoreToggleButton));

        public DemoShowMoreToggleButton()
        {            
        }

        public CornerRadius CornerRadius
        {
            get => (CornerRadius)GetValue(CornerRadiusProperty);
            set => SetValue(CornerRadiusProperty, value);
        }
    }
}

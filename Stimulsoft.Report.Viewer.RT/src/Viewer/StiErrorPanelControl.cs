using System;
using Stimulsoft.Helper.RT;
using Windows.UI;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Media.Animation;

namespace Stimulsoft.Report.Viewer.RT.Viewer
{
    /// <summary>
    /// A bar at the bottom of a page telling that a box holds a wrong value; its button puts the
    /// default value back into the box. Hidden until AnimateTo(1).
    /// </summary>
    internal sealed class StiErrorPanelControl : UserControl
    {
        #region Fields
        private readonly TextBlock _message;
        private readonly Button _buttonDefault;
        private TextBox _target;
        private object _defaultValue;
        #endregion

        #region Methods
        public void SetErrorInformation(TextBox target, object defaultValue, string message)
        {
            _target = target;
            _defaultValue = defaultValue;
            _message.Text = message;
            _buttonDefault.Content = Convert.ToString(defaultValue);
            target.Focus(FocusState.Programmatic);
        }

        /// <summary>
        /// Fades to the opacity; at 0 the panel takes no input.
        /// </summary>
        public void AnimateTo(double opacity)
        {
            IsHitTestVisible = opacity > 0;

            var animation = new DoubleAnimation { From = Opacity, To = opacity, Duration = TimeSpan.FromSeconds(0.3) };
            Storyboard.SetTarget(animation, this);
            Storyboard.SetTargetProperty(animation, "Opacity");
            var storyboard = new Storyboard();
            storyboard.Children.Add(animation);
            storyboard.Begin();
            Opacity = opacity;
        }

        private void ButtonDefaultClick(object sender, RoutedEventArgs e)
        {
            _target.Text = Convert.ToString(_defaultValue);
            AnimateTo(0);
        }
        #endregion

        public StiErrorPanelControl()
        {
            _message = new TextBlock { Foreground = new SolidColorBrush(Colors.White), TextWrapping = TextWrapping.Wrap, VerticalAlignment = VerticalAlignment.Center, Margin = new Thickness(20, 10, 20, 10) };
            _buttonDefault = new Button { Style = StiStoreColors.DialogButtonStyle, Margin = new Thickness(0, 10, 20, 10) };
            _buttonDefault.Click += ButtonDefaultClick;

            Content = new Border
            {
                Background = new SolidColorBrush(Color.FromArgb(230, 180, 30, 30)),
                Child = new StackPanel { Orientation = Orientation.Horizontal, Children = { _message, _buttonDefault } }
            };
            // Over every row of the page's grid, at its bottom.
            Grid.SetRowSpan(this, 100);
            VerticalAlignment = VerticalAlignment.Bottom;
            Opacity = 0;
            IsHitTestVisible = false;
        }
    }
}

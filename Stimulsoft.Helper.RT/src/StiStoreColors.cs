using Windows.UI;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Shapes;

namespace Stimulsoft.Helper.RT
{
    /// <summary>
    /// Colors and text styles of the pages and dialogs; every get makes a new brush or style, so each
    /// element gets its own.
    /// </summary>
    public static class StiStoreColors
    {
        #region Brushes
        /// <summary>
        /// Header shape, About header and borders.
        /// </summary>
        public static Brush HeaderBrush => new SolidColorBrush(Color.FromArgb(255, 255, 125, 32));

        public static Brush DialogBackground => new SolidColorBrush(Color.FromArgb(255, 45, 45, 45));

        public static Brush RootBackground => new SolidColorBrush(Color.FromArgb(255, 90, 90, 90));

        public static Brush AppBarBackground => new SolidColorBrush(Color.FromArgb(255, 60, 60, 60));

        /// <summary>
        /// Label text, check box text, separators and frames on the dark dialogs.
        /// </summary>
        public static Brush DialogLabelForeground => new SolidColorBrush(Color.FromArgb(255, 230, 230, 230));
        #endregion

        #region Styles
        /// <summary>
        /// Page title beside the back button.
        /// </summary>
        public static Style DialogHeaderTextStyle => CreateTextStyle(42, HeaderBrush, new Thickness(0, 0, 30, 40));

        /// <summary>
        /// Heading of a group of settings.
        /// </summary>
        public static Style DialogCategoryTextBlockStyle => CreateTextStyle(20, HeaderBrush, new Thickness(0, 10, 0, 5));

        public static Style DialogLabelStyle => CreateTextStyle(15, DialogLabelForeground, new Thickness(0, 5, 0, 5));

        public static Style DialogButtonStyle
        {
            get
            {
                var style = new Style(typeof(Button));
                style.Setters.Add(new Setter(Control.ForegroundProperty, DialogLabelForeground));
                style.Setters.Add(new Setter(Control.BorderBrushProperty, DialogLabelForeground));
                style.Setters.Add(new Setter(FrameworkElement.MinWidthProperty, 100d));
                return style;
            }
        }

        private static Style CreateTextStyle(double fontSize, Brush foreground, Thickness margin)
        {
            var style = new Style(typeof(TextBlock));
            style.Setters.Add(new Setter(TextBlock.FontSizeProperty, fontSize));
            style.Setters.Add(new Setter(TextBlock.ForegroundProperty, foreground));
            style.Setters.Add(new Setter(FrameworkElement.MarginProperty, margin));
            style.Setters.Add(new Setter(FrameworkElement.VerticalAlignmentProperty, VerticalAlignment.Center));
            return style;
        }
        #endregion

        /// <summary>
        /// A thin upright line between groups of app bar buttons.
        /// </summary>
        public static UIElement CreateVerticalSeparator()
        {
            return new Rectangle
            {
                Width = 1,
                Margin = new Thickness(10, 15, 10, 15),
                Fill = DialogLabelForeground
            };
        }
    }
}

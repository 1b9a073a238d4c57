using System;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Data;

namespace Stimulsoft.Report.Viewer.RT.Converters
{
    internal class StiVisibilityToBoolConverter : IValueConverter
    {
        #region Methods

        /// <summary>
        /// The value must be a boxed Visibility; null or any other type throws.
        /// </summary>
        public object Convert(object value, Type type, object parameter, string language)
        {
            return (Visibility)value == Visibility.Visible;
        }

        public object ConvertBack(object value, Type type, object parameter, string language)
        {
            // The value must be a boxed bool; null or any other type throws, as in Convert.
            return (bool) value ? Visibility.Visible : Visibility.Collapsed;
        }

        #endregion
        #region Fields

        public static readonly StiVisibilityToBoolConverter Converter = new StiVisibilityToBoolConverter();

        #endregion
    }
}

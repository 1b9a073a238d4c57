// Stand-in for the vendor's WPF exception window: a message box with the exception's message (its full
// text with showDetails), owned by the given window if any.
using System;
using System.Windows;

namespace Stimulsoft.Controls.Wpf.Exceptions
{
    public static class StiWpfExceptionProvider
    {
        public static void Show(Exception exception) => Show(exception, null, false);

        public static void Show(Exception exception, Window owner, bool showDetails)
        {
            var text = showDetails ? exception.ToString() : exception.Message;
            if (owner != null) MessageBox.Show(owner, text, exception.GetType().Name, MessageBoxButton.OK, MessageBoxImage.Error);
            else MessageBox.Show(text, exception.GetType().Name, MessageBoxButton.OK, MessageBoxImage.Error);
        }
    }
}

// Stand-in for the vendor's exception window: shows the exception's message in a WPF message box.
using System;
using System.Windows;

namespace Stimulsoft.Base
{
    public static class StiExceptionProvider
    {
        public static void Show(Exception exception) =>
            MessageBox.Show(exception.Message, exception.GetType().Name, MessageBoxButton.OK, MessageBoxImage.Error);
    }
}

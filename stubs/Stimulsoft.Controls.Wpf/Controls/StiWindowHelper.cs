// Stand-in for the vendor's window state store: a window's place, size and state kept in the user settings
// under its type name.
using System;
using System.Windows;
using Stimulsoft.Base;

namespace Stimulsoft.Controls.Wpf
{
    public static class StiWindowHelper
    {
        static readonly DependencyProperty ClosingRestoreBoundsProperty =
            DependencyProperty.RegisterAttached("ClosingRestoreBounds", typeof(Rect), typeof(StiWindowHelper), new PropertyMetadata(Rect.Empty));

        /// <summary>The stored place and size, or the default size; with restoreMaximized also a maximized state.
        /// The window keeps its restore bounds when it starts closing, for SaveStateWindow.</summary>
        public static void LoadStateWindow(Window window, System.Drawing.Size defaultSize, bool restoreMaximized)
        {
            var key = window.GetType().Name;
            window.Width = StiSettings.GetInt(key, "Width", defaultSize.Width, false);
            window.Height = StiSettings.GetInt(key, "Height", defaultSize.Height, false);
            var left = StiSettings.GetInt(key, "Left", int.MinValue, false);
            var top = StiSettings.GetInt(key, "Top", int.MinValue, false);
            if (left != int.MinValue && top != int.MinValue)
            {
                window.WindowStartupLocation = WindowStartupLocation.Manual;
                window.Left = left;
                window.Top = top;
            }
            if (restoreMaximized && StiSettings.GetBool(key, "Maximized", false)) window.WindowState = WindowState.Maximized;
            window.Closing += (sender, e) => window.SetValue(ClosingRestoreBoundsProperty, window.RestoreBounds);
        }

        /// <summary>A maximized or minimized window keeps the place and size it has when restored (as kept when it started closing).</summary>
        public static void SaveStateWindow(Window window, System.Drawing.Size defaultSize)
        {
            var key = window.GetType().Name;
            var bounds = window.WindowState == WindowState.Normal ? new Rect(window.Left, window.Top, window.Width, window.Height) : (Rect)window.GetValue(ClosingRestoreBoundsProperty);
            if (bounds.IsEmpty) bounds = new Rect(window.Left, window.Top, defaultSize.Width, defaultSize.Height);
            StiSettings.Set(key, "Left", (int)bounds.Left);
            StiSettings.Set(key, "Top", (int)bounds.Top);
            StiSettings.Set(key, "Width", (int)bounds.Width);
            StiSettings.Set(key, "Height", (int)bounds.Height);
            StiSettings.Set(key, "Maximized", window.WindowState == WindowState.Maximized);
            StiSettings.Save();
        }
    }
}

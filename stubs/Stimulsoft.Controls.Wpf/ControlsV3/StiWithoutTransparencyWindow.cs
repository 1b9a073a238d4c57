// Stand-in for the vendor's borderless window and its border: the window has no system frame and hands its
// window messages to WndProc; the border lays its content over the whole window with a 40-pixel header at the
// top right holding the header content and the minimize, maximize and close buttons (46 pixels each).
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Markup;

namespace Stimulsoft.Controls.Wpf.ControlsV3
{
    public class StiWithoutTransparencyWindow : Window
    {
        public StiWithoutTransparencyWindow()
        {
            WindowStyle = WindowStyle.None;
        }

        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            HwndSource.FromHwnd(new WindowInteropHelper(this).Handle).AddHook(WndProc);
        }

        protected virtual IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled) => IntPtr.Zero;
    }

    [ContentProperty(nameof(Content))]
    public class StiWithoutTransparencyWindowBorder : Grid
    {
        readonly StackPanel header = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right, VerticalAlignment = VerticalAlignment.Top, Height = 40 };
        readonly ContentPresenter content = new ContentPresenter();
        FrameworkElement rightHeaderContent;

        public StiWithoutTransparencyWindowBorder()
        {
            header.Children.Add(CaptionButton("\u2013", w => w.WindowState = WindowState.Minimized));
            header.Children.Add(CaptionButton("\u25A1", w => w.WindowState = w.WindowState == WindowState.Maximized ? WindowState.Normal : WindowState.Maximized));
            header.Children.Add(CaptionButton("\u2715", w => w.Close()));
            Children.Add(content);
            Children.Add(header);
        }

        Button CaptionButton(string text, Action<Window> action)
        {
            var button = new Button { Content = text, Width = 46 };
            button.Click += (sender, e) => action(Window.GetWindow(this));
            return button;
        }

        public object Content
        {
            get => content.Content;
            set => content.Content = value;
        }

        public FrameworkElement RightHeaderContent
        {
            get => rightHeaderContent;
            set
            {
                if (rightHeaderContent != null) header.Children.Remove(rightHeaderContent);
                rightHeaderContent = value;
                if (value != null) header.Children.Insert(0, value);
            }
        }
    }
}

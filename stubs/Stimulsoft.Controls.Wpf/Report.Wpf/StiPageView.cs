// Stand-in for the vendor's page painting: a page drawn as a white sheet of its size with each component's
// text at its place (a band's children at the band's place plus their own).
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Stimulsoft.Report.Components;

namespace Stimulsoft.Report.Wpf
{
    internal static class StiPageView
    {
        public static FrameworkElement Create(StiPage page)
        {
            var sheet = new Canvas { Width = page.Width, Height = page.Height, Background = Brushes.White, ClipToBounds = true };
            Add(sheet, page, 0, 0);
            return new Border { Child = sheet, BorderBrush = Brushes.Gray, BorderThickness = new Thickness(1), Margin = new Thickness(8) };
        }

        static void Add(Canvas sheet, StiContainer container, double left, double top)
        {
            foreach (var component in container.Components)
            {
                if (component.Text != null)
                {
                    var text = new TextBlock { Text = component.Text, Width = component.Width, Height = component.Height, TextWrapping = TextWrapping.Wrap };
                    Canvas.SetLeft(text, left + component.Left);
                    Canvas.SetTop(text, top + component.Top);
                    sheet.Children.Add(text);
                }
                if (component is StiContainer inner) Add(sheet, inner, left + component.Left, top + component.Top);
            }
        }

        /// <summary>The pages one under another, scrolled.</summary>
        public static FrameworkElement Create(StiPagesCollection pages)
        {
            var panel = new StackPanel();
            foreach (var page in pages) panel.Children.Add(Create(page));
            return new ScrollViewer { Content = panel, HorizontalScrollBarVisibility = ScrollBarVisibility.Auto, Background = Brushes.LightGray };
        }
    }
}

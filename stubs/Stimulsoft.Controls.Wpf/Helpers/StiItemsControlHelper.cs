// Stand-in for the vendor's list helpers: scrolling an item to the middle of its list's view.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Stimulsoft.Controls.Wpf.Helpers
{
    public static class StiItemsControlHelper
    {
        /// <summary>A list that scrolls by items is scrolled by the item's index, one that scrolls by pixels by the item's place.</summary>
        public static void ScrollToCenterOfView(this ItemsControl itemsControl, object item)
        {
            var container = itemsControl.ItemContainerGenerator.ContainerFromItem(item) as FrameworkElement;
            var scrollViewer = FindScrollViewer(itemsControl);
            if (scrollViewer == null)
                container?.BringIntoView();
            else if (scrollViewer.CanContentScroll)
                scrollViewer.ScrollToVerticalOffset(itemsControl.Items.IndexOf(item) - (scrollViewer.ViewportHeight - 1) / 2);
            else if (container != null)
            {
                var top = container.TransformToAncestor(scrollViewer).Transform(new Point()).Y;
                scrollViewer.ScrollToVerticalOffset(scrollViewer.VerticalOffset + top - (scrollViewer.ViewportHeight - container.ActualHeight) / 2);
            }
        }

        static ScrollViewer FindScrollViewer(DependencyObject element)
        {
            for (var i = 0; i < VisualTreeHelper.GetChildrenCount(element); i++)
            {
                var child = VisualTreeHelper.GetChild(element, i);
                var found = child as ScrollViewer ?? FindScrollViewer(child);
                if (found != null) return found;
            }
            return null;
        }
    }
}

/*
 * A WPF ListBox that wraps its data items in DemoReportsListBoxItemCustom containers and is hidden
 * from designer toolboxes.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using ListBox = System.Windows.Controls.ListBox;
using ListBoxItem = System.Windows.Controls.ListBoxItem;

namespace Demo.Controls
{
    [DesignTimeVisible(false)]
    public class DemoReportsListBox : ListBox
    {
        /// <summary>
        /// WPF calls this only for items that are not already a ListBoxItem, so directly added
        /// items keep their own type.
        /// </summary>
        protected override DependencyObject GetContainerForItemOverride()
        {
            return new DemoReportsListBoxItemCustom();
        }

        public DemoReportsListBox()
        {
        }
    }
}

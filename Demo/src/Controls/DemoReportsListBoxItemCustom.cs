/*
 * The ListBoxItem subclass that DemoReportsListBox creates as the container for each generated
 * item, hidden from designers.
 */
using System.ComponentModel;
using System.Windows.Controls;
using ListBoxItem = System.Windows.Controls.ListBoxItem;

namespace Demo.Controls
{
    [DesignTimeVisible(false)]
    public class DemoReportsListBoxItemCustom : ListBoxItem
    {
        public DemoReportsListBoxItemCustom()
        {
        }
    }
}

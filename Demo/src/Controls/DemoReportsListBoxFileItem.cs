/*
 * A ListBoxItem subclass with no added behaviour that stays visible at design time.
 */
using System.Windows.Controls;
using ListBoxItem = System.Windows.Controls.ListBoxItem;

namespace Demo.Controls
{
    public class DemoReportsListBoxFileItem : ListBoxItem
    {
        public DemoReportsListBoxFileItem()
        {
        }
    }
}

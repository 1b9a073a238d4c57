using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using ListBoxItem = System.Windows.Controls.ListBoxItem;

namespace Demo.Controls
{
    /// <summary>
    /// Hidden from the designer toolbox; the header row of a category in the category list. It
    /// takes no clicks or focus, so it is not picked like a report.
    /// </summary>
    [DesignTimeVisible(false)]
    public class DemoReportsListBoxGroupItem : ListBoxItem
    {
        public DemoReportsListBoxGroupItem()
        {
            FontWeight = FontWeights.Bold;
            Focusable = false;
            IsHitTestVisible = false;
        }

        public string Text
        {
            get => Content as string;
            set => Content = value;
        }
    }
}

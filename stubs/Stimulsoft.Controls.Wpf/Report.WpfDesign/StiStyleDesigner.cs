// Stand-in for the vendor's WPF style designer: a window listing the names of the styles it edits,
// owned by the given window if any.
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Stimulsoft.Report.WpfDesign
{
    public class StiStyleDesigner : Window
    {
        public StiStyleDesigner(Window owner, StiReport report, StiStylesCollection styles)
        {
            Owner = owner;
            Title = report.ReportAlias ?? report.ReportName ?? "";
            Content = new ListBox { ItemsSource = styles.Select(s => s.Name).ToList() };
        }
    }
}

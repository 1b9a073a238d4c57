// Stand-in for the vendor's WPF report designer: a window showing the template's pages with each
// component's text (expressions unfilled), in the taskbar when the designer options say so.
using System.Windows;
using Stimulsoft.Report.Wpf;

namespace Stimulsoft.Report.WpfDesign
{
    public class StiWpfDesigner : Window
    {
        public StiWpfDesigner(StiReport report)
        {
            Title = report.ReportAlias ?? report.ReportName ?? "";
            Content = StiPageView.Create(report.Pages);
            ShowInTaskbar = StiOptions.Designer.ShowDesignerInTaskbar;
        }
    }
}

// Stand-in for the vendor's WPF preview of a report: a window with the rendered pages (the report is
// rendered first if it is not yet), modal when asked; and the WPF render, which has no dashboards and shows
// its progress when the engine options allow it.
using System.Windows;

namespace Stimulsoft.Report.Wpf
{
    public static class StiReportWpfExtensions
    {
        public static void ShowWithWpf(this StiReport report, bool dialogWindow)
        {
            if (!report.IsRendered) report.Render();
            var window = new Window
            {
                Title = report.ReportAlias ?? report.ReportName ?? "",
                Content = StiPageView.Create(report.RenderedPages),
                ShowInTaskbar = StiOptions.Viewer.Windows.ShowInTaskbar
            };
            if (dialogWindow) window.ShowDialog();
            else window.Show();
        }

        public static void RenderWithWpf(this StiReport report)
        {
            if (report.Pages.ContainsDashboards) throw new StiDashboardNotSupportedException();
            var progress = StiOptions.Engine.AllowProgressExternalAccess ? report.Progress : null;
            progress?.Show();
            try
            {
                report.Render();
            }
            finally
            {
                progress?.Hide();
            }
        }
    }
}

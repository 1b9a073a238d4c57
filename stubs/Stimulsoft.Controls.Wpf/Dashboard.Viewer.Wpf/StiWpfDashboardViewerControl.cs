// Stand-in for the vendor's WPF dashboard viewer: the report's dashboard (the given index among its
// dashboards, the first for a negative one) drawn like a page, under its localized heading.
using System.Linq;
using System.Windows.Controls;
using Stimulsoft.Base.Localization;
using Stimulsoft.Dashboard.Components;
using Stimulsoft.Report;
using Stimulsoft.Report.Wpf;

namespace Stimulsoft.Dashboard.Viewer.Wpf
{
    public class StiWpfDashboardViewerControl : DockPanel
    {
        readonly TextBlock heading = new TextBlock { FontSize = 16, Margin = new System.Windows.Thickness(8) };

        public StiWpfDashboardViewerControl(StiReport report, int dashboardIndex)
        {
            SetDock(heading, Dock.Top);
            Children.Add(heading);
            var dashboards = report.Pages.OfType<StiDashboard>().ToList();
            var dashboard = dashboards.ElementAtOrDefault(dashboardIndex < 0 ? 0 : dashboardIndex);
            if (dashboard != null)
                Children.Add(new ScrollViewer { Content = StiPageView.Create(dashboard), HorizontalScrollBarVisibility = ScrollBarVisibility.Auto });
            Localize();
        }

        public void Localize() => heading.Text = StiLocalization.Get("Components", "StiDashboard");
    }
}

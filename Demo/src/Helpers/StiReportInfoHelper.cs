using Stimulsoft.Report;

namespace Demo.Helpers
{
    /// <summary>
    /// A template's display name (null when it has none) and whether it holds dashboards.
    /// </summary>
    public class StiReportInfo
    {
        public string Path { get; set; }

        public string ReportName { get; set; }

        public bool ContainsDbs { get; set; }
    }

    /// <summary>
    /// Reads template information. Each call loads its own report and shares nothing, so calls may
    /// run on worker threads at once. A file that does not load throws.
    /// </summary>
    internal static class StiReportInfoHelper
    {
        internal static StiReportInfo GetReportInfo(string path)
        {
            using (var report = new StiReport())
            {
                report.Load(path);
                return new StiReportInfo
                {
                    Path = path,
                    ReportName = string.IsNullOrWhiteSpace(report.ReportAlias) ? null : report.ReportAlias,
                    ContainsDbs = report.Pages.ContainsDashboards
                };
            }
        }

        /// <summary>
        /// For Task.Factory.StartNew: the state is the template's path.
        /// </summary>
        internal static StiReportInfo GetReportInfoTask(object state)
        {
            return GetReportInfo((string)state);
        }
    }
}

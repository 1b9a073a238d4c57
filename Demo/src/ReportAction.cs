/*
 * Enumerates three report actions for callers to choose between: Preview, PreviewInWindow and
 * Print.
 */
using System.Windows.Forms;

using Stimulsoft.Report;
using Stimulsoft.Report.Viewer;
using Stimulsoft.Report.Engine;
using Stimulsoft.Report.Dictionary;

#region Demo
namespace Demo
{
    public enum ReportAction {
        Preview,
        PreviewInWindow,
        Print
    }
}
#endregion

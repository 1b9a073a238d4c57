// Stand-in for the vendor's Silverlight viewer controls assembly, the one 004 inspects: its control class and
// a few controls marked browsable, marked not browsable and unmarked.
using System.Windows;
using Stimulsoft.Report.Design;

namespace Stimulsoft.Report.Viewer
{
    [StiSLToolboxBrowsable(true)]
    public class StiSLViewerControl : FrameworkElement
    {
    }

    /// <summary>Unmarked itself: takes the mark of StiSLViewerControl.</summary>
    public class StiSLViewerFullScreenControl : StiSLViewerControl
    {
    }

    [StiSLToolboxBrowsable(false)]
    public class StiSLViewerToolbar : FrameworkElement
    {
    }

    public class StiSLViewerPage : FrameworkElement
    {
    }

    /// <summary>Marked, but no FrameworkElement.</summary>
    [StiSLToolboxBrowsable(true)]
    public class StiSLViewerSettings
    {
    }
}

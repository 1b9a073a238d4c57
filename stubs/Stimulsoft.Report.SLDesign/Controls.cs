// Stand-in for the vendor's Silverlight designer controls assembly, the one 005 inspects: its control class
// and a few controls marked browsable, marked not browsable and unmarked.
using System.Windows;
using Stimulsoft.Report.Design;

namespace Stimulsoft.Report.SLDesign
{
    [StiSLToolboxBrowsable(true)]
    public class StiSLDesignerControl : FrameworkElement
    {
    }

    /// <summary>Unmarked itself: takes the mark of StiSLDesignerControl.</summary>
    public class StiSLDesignerFullScreenControl : StiSLDesignerControl
    {
    }

    [StiSLToolboxBrowsable(false)]
    public class StiSLDesignerPropertyGrid : FrameworkElement
    {
    }

    public class StiSLDesignerPage : FrameworkElement
    {
    }

    /// <summary>Marked, but no FrameworkElement.</summary>
    [StiSLToolboxBrowsable(true)]
    public class StiSLDesignerSettings
    {
    }
}

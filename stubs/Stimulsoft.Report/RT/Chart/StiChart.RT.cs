// Stand-in for the vendor's chart types (see Chart/StiChart.cs) as the Windows Runtime viewer names them
// for its chart interactions; the stand-in draws no chart.
using Stimulsoft.Report.Components;

namespace Stimulsoft.Report.Chart
{
    public partial class StiChart : StiComponent
    {
    }

    /// <summary>A drawn part of a chart.</summary>
    public class StiCellGeom
    {
    }

    /// <summary>The data of a chart series point under the pointer.</summary>
    public class StiSeriesInteractionData
    {
    }
}

/*
 * Pairs a hyperlink string with chart series interaction data in public fields.
 */
using Stimulsoft.Report.Chart;

namespace Stimulsoft.Report.Viewer.RT.Viewer
{
    internal class StiChartInteractionResult
    {
        public string HyperlinkString;
        public StiSeriesInteractionData InteractionData;
    }
}

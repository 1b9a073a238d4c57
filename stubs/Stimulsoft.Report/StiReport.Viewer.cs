// Stand-in for the vendor's report engine (see StiReport.cs): the members the web viewer uses besides
// the core: the dictionary of variables and the flags of interactive and dialog rendering.
using Stimulsoft.Report.Dictionary;

namespace Stimulsoft.Report
{
    public partial class StiReport
    {
        public StiDictionary Dictionary { get; } = new StiDictionary();
        public bool IsInteractionRendering { get; set; }
        public bool IsSLPreviewDialogs { get; set; }
    }
}

// Stand-in for the vendor's holder of a data band selection request: the report it came with and the
// selected line of each named data band.
namespace Stimulsoft.Report.Viewer
{
    public class StiViewerDatabandSelectedLineContainer
    {
        public StiReport Report { get; set; }
        public string[] DataBandNames { get; set; }
        public int[] SelectedLines { get; set; }
    }
}

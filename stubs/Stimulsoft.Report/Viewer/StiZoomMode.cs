// Stand-in for the vendor's viewer zoom modes.
namespace Stimulsoft.Report.Viewer
{
    public enum StiZoomMode
    {
        Default,
        PageWidth
    }
}

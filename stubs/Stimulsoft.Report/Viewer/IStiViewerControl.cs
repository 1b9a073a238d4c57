// Stand-in for the vendor's viewer-control interface: a control that shows a report. Only the member
// that the Windows Forms viewer control implements.
namespace Stimulsoft.Report.Viewer
{
    public interface IStiViewerControl
    {
        StiReport Report { get; set; }
    }
}

using Stimulsoft.Report.Components;

namespace Stimulsoft.Report.Viewer.RT
{
    /// <summary>
    /// A viewer that the viewer commands act on: its report, the components of its rendered pages,
    /// and showing one of them.
    /// </summary>
    public interface IStiViewerControl
    {
        StiReport Report { get; set; }

        /// <summary>Every component of every rendered page, in page order.</summary>
        StiComponentsCollection GetComponentsOnPages();

        /// <summary>Turns to the component's page and marks the component.</summary>
        void ShowBookmark(StiComponent component);
    }
}

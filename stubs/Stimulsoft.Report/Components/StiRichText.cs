// Stand-in for the vendor's rich text component: a component whose picture is a blank white image of
// its size times the zoom.
using System.Drawing;
using Stimulsoft.Report.Export;

namespace Stimulsoft.Report.Components
{
    public class StiRichText : StiComponent
    {
        public Image GetImage(ref float zoom, StiExportFormat format) => StiComponentImage.GetBlankImage(this, zoom);
    }
}

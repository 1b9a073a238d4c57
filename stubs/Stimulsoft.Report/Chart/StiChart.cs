// Stand-in for the vendor's chart component: a component whose picture is a blank white image of its
// size times the zoom.
using System;
using System.Drawing;
using Stimulsoft.Report.Components;
using Stimulsoft.Report.Export;

namespace Stimulsoft.Report.Chart
{
    public partial class StiChart : StiComponent
    {
        public Image GetImage(ref float zoom, StiExportFormat format) => StiComponentImage.GetBlankImage(this, zoom);
    }
}

namespace Stimulsoft.Report.Components
{
    internal static class StiComponentImage
    {
        public static Image GetBlankImage(StiComponent component, float zoom) =>
            StiImageExportService.CreateBlankImage(Math.Max(1, (int)Math.Round(component.Width * zoom)), Math.Max(1, (int)Math.Round(component.Height * zoom)));
    }
}

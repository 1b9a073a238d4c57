// Stand-in for the vendor's report engine (see StiReport.cs): pages made for a report, their thumbnails (blank
// PNG images of the page's proportions), dashboards (a dashboard is saved as a Page element with
// Dashboard="true"), the template's own image, and disposing a report.
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Stimulsoft.Dashboard.Components;
using Stimulsoft.Report.Components;
using Stimulsoft.Report.Export;

namespace Stimulsoft.Report
{
    public partial class StiReport : IDisposable
    {
        /// <summary>An image stored with the template; the stand-in's templates store none.</summary>
        public System.Drawing.Image ReportImage { get; set; }

        public bool ContainsDashboard => Pages.ContainsDashboards;

        public void Dispose()
        {
            Pages.Clear();
            RenderedPages.Clear();
            DataStore.Clear();
        }
    }

    public partial class StiPagesCollection
    {
        public bool ContainsDashboards => this.Any(p => p is StiDashboard);
    }
}

namespace Stimulsoft.Report.Components
{
    public partial class StiPage
    {
        public StiPage()
        {
        }

        public StiPage(StiReport report)
        {
            Report = report;
        }

        /// <summary>A blank PNG whose longer side is the given size, in the page's proportions (square when it has no size).</summary>
        public byte[] GetThumbnailAsBytes(int size)
        {
            var ratio = Width > 0 && Height > 0 ? Width / Height : 1;
            var width = Math.Max(1, (int)Math.Round(ratio >= 1 ? size : size * ratio));
            var height = Math.Max(1, (int)Math.Round(ratio >= 1 ? size / ratio : size));
            using (var image = StiImageExportService.CreateBlankImage(width, height))
            using (var stream = new MemoryStream())
            {
                image.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }
    }
}

namespace Stimulsoft.Dashboard.Components
{
    public class StiDashboard : StiPage
    {
        internal override XElement ToXml()
        {
            var element = base.ToXml();
            element.Add(new XAttribute("Dashboard", true));
            return element;
        }
    }
}

namespace Stimulsoft.Report.Dashboard.Helpers
{
    /// <summary>Marks a dashboard while its thumbnail is made; the stand-in's thumbnails need no model.</summary>
    public static class StiDbsThumbnaiModelHelper
    {
        public static void Add(StiPage page)
        {
        }

        public static void Remove(StiPage page)
        {
        }
    }
}

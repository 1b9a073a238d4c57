// Stand-in for the vendor's web export helper: writes the report, in the format the request names, to
// the page's response as a file to save. The request is <ExportReport Format="Pdf"><Report>packed
// document</Report></ExportReport>; the report comes from it when none is given. The file is the
// stand-in's plain export layout headed by the format's name.
using System.IO;
using System.Web.UI;
using System.Xml.Linq;
using Stimulsoft.Report.Export;

namespace Stimulsoft.Report.Viewer
{
    public static class StiExportHelper
    {
        public static void StartExport(Page page, StiReport report, string xml)
        {
            var root = XElement.Parse(xml);
            if (report == null) report = new StiReport().LoadPackedDocumentFromString((string)root.Element("Report"));
            var format = (string)root.Attribute("Format") ?? "Document";
            var stream = new MemoryStream();
            StiPlainExport.Write(report, stream, format);

            var response = page.Response;
            response.ClearContent();
            response.ClearHeaders();
            response.ContentType = "application/octet-stream";
            response.AddHeader("Content-Disposition", "attachment; filename=\"" + (string.IsNullOrEmpty(report.ReportAlias) ? report.ReportName : report.ReportAlias) + "." + format.ToLowerInvariant() + "\"");
            response.BinaryWrite(stream.ToArray());
            response.End();
        }
    }
}

// Stand-in for the vendor's export services: the document formats write the rendered pages in the
// plain layout of StiPlainExport headed by the format's name; the image formats (net48 only,
// StiExportServices.Net48.cs) write a blank white image of the first selected page's size (times the zoom).
using System;
using System.IO;
using System.Text;

namespace Stimulsoft.Report.Export
{
    public abstract partial class StiExportService
    {
        /// <summary>
        /// The bytes are text lines, not the named format's file structure, so a file exported this
        /// way is no valid PDF, Word or Excel document; the library's exports write the real
        /// formats.
        /// </summary>
        internal static void Write(StiReport report, Stream stream, string formatName, StiExportSettings settings, Encoding encoding = null)
        {
            if (!report.IsRendered) report.Render(false);
            StiPlainExport.Write(report, stream, formatName, settings.PageRange.GetPageIndexes(report.RenderedPages.Count), encoding);
        }
    }

    public partial class StiPdfExportService : StiExportService
    {
        public void ExportPdf(StiReport report, Stream stream, StiPdfExportSettings settings) => Write(report, stream, "PDF", settings);
    }

    public class StiXpsExportService : StiExportService
    {
        public void ExportXps(StiReport report, Stream stream, StiXpsExportSettings settings) => Write(report, stream, "XPS", settings);
    }

    public partial class StiPpt2007ExportService : StiExportService
    {
        public void ExportPowerPoint(StiReport report, Stream stream, StiPpt2007ExportSettings settings) => Write(report, stream, "PowerPoint 2007", settings);
    }

    public partial class StiHtmlExportService : StiExportService
    {
        public void ExportHtml(StiReport report, Stream stream, StiHtmlExportSettings settings) => Write(report, stream, "HTML", settings);
    }

    public class StiMhtExportService : StiExportService
    {
        public void ExportMht(StiReport report, Stream stream, StiMhtExportSettings settings) => Write(report, stream, "MHT", settings);
    }

    public partial class StiTxtExportService : StiExportService
    {
    }

    public class StiRtfExportService : StiExportService
    {
        public void ExportRtf(StiReport report, Stream stream, StiRtfExportSettings settings) => Write(report, stream, "RTF", settings);
    }

    public partial class StiWord2007ExportService : StiExportService
    {
        public void ExportWord(StiReport report, Stream stream, StiWord2007ExportSettings settings) => Write(report, stream, "Word 2007", settings);
    }

    public class StiOdtExportService : StiExportService
    {
        public void ExportOdt(StiReport report, Stream stream, StiOdtExportSettings settings) => Write(report, stream, "ODT", settings);
    }

    public partial class StiExcelExportService : StiExportService
    {
        public void ExportExcel(StiReport report, Stream stream, StiExcelExportSettings settings) => Write(report, stream, "Excel", settings);
    }

    public partial class StiExcelXmlExportService : StiExportService
    {
        public void ExportExcel(StiReport report, Stream stream, StiExcelXmlExportSettings settings) => Write(report, stream, "Excel XML", settings);
    }

    public partial class StiExcel2007ExportService : StiExportService
    {
        public void ExportExcel(StiReport report, Stream stream, StiExcel2007ExportSettings settings) => Write(report, stream, "Excel 2007", settings);
    }

    public class StiOdsExportService : StiExportService
    {
        public void ExportOds(StiReport report, Stream stream, StiOdsExportSettings settings) => Write(report, stream, "ODS", settings);
    }

    public partial class StiCsvExportService : StiExportService
    {
        public void ExportCsv(StiReport report, Stream stream, StiCsvExportSettings settings) => Write(report, stream, "CSV", settings, settings.Encoding);
    }

    public partial class StiDbfExportService : StiExportService
    {
        public void ExportDbf(StiReport report, Stream stream, StiDbfExportSettings settings)
        {
            Encoding encoding = null;
            // A code page that this runtime has no table for (Mono: 620, 895, 10006, ...) writes the UTF-8 text, as Default does.
            try { if (settings.CodePage != StiDbfCodePages.Default) encoding = Encoding.GetEncoding((int)settings.CodePage); }
            catch (NotSupportedException) { }
            Write(report, stream, "DBF", settings, encoding);
        }
    }

    public class StiDifExportService : StiExportService
    {
        public void ExportDif(StiReport report, Stream stream, StiDifExportSettings settings) =>
            Write(report, stream, "DIF", settings, settings.UseDefaultSystemEncoding ? Encoding.Default : settings.Encoding);
    }

    public class StiSylkExportService : StiExportService
    {
        public void ExportSylk(StiReport report, Stream stream, StiSylkExportSettings settings) =>
            Write(report, stream, "SYLK", settings, settings.UseDefaultSystemEncoding ? Encoding.Default : settings.Encoding);
    }

    public class StiXmlExportService : StiExportService
    {
        public void ExportXml(StiReport report, Stream stream) => Write(report, stream, "XML", new StiExportSettings());
    }
}

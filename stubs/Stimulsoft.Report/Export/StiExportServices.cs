// Stand-in for the vendor's export services: the document formats write the rendered pages in the
// plain layout of StiPlainExport headed by the format's name; the image formats write a blank white
// image of the first selected page's size (times the zoom).
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using Stimulsoft.Report.Components;

namespace Stimulsoft.Report.Export
{
    public abstract class StiExportService
    {
        internal static void Write(StiReport report, Stream stream, string formatName, StiExportSettings settings, Encoding encoding = null)
        {
            if (!report.IsRendered) report.Render(false);
            StiPlainExport.Write(report, stream, formatName, settings.PageRange.GetPageIndexes(report.RenderedPages.Count), encoding);
        }
    }

    public class StiPdfExportService : StiExportService
    {
        public void ExportPdf(StiReport report, Stream stream, StiPdfExportSettings settings) => Write(report, stream, "PDF", settings);
    }

    public class StiXpsExportService : StiExportService
    {
        public void ExportXps(StiReport report, Stream stream, StiXpsExportSettings settings) => Write(report, stream, "XPS", settings);
    }

    public class StiPpt2007ExportService : StiExportService
    {
        public void ExportPowerPoint(StiReport report, Stream stream, StiPpt2007ExportSettings settings) => Write(report, stream, "PowerPoint 2007", settings);
    }

    public class StiHtmlExportService : StiExportService
    {
        public void ExportHtml(StiReport report, Stream stream, StiHtmlExportSettings settings) => Write(report, stream, "HTML", settings);
    }

    public class StiMhtExportService : StiExportService
    {
        public void ExportMht(StiReport report, Stream stream, StiMhtExportSettings settings) => Write(report, stream, "MHT", settings);
    }

    public class StiTxtExportService : StiExportService
    {
        public void ExportTxt(StiReport report, Stream stream, StiTxtExportSettings settings) => Write(report, stream, "Text", settings, settings.Encoding);
    }

    public class StiRtfExportService : StiExportService
    {
        public void ExportRtf(StiReport report, Stream stream, StiRtfExportSettings settings) => Write(report, stream, "RTF", settings);
    }

    public class StiWord2007ExportService : StiExportService
    {
        public void ExportWord(StiReport report, Stream stream, StiWord2007ExportSettings settings) => Write(report, stream, "Word 2007", settings);
    }

    public class StiOdtExportService : StiExportService
    {
        public void ExportOdt(StiReport report, Stream stream, StiOdtExportSettings settings) => Write(report, stream, "ODT", settings);
    }

    public class StiExcelExportService : StiExportService
    {
        public void ExportExcel(StiReport report, Stream stream, StiExcelExportSettings settings) => Write(report, stream, "Excel", settings);
    }

    public class StiExcelXmlExportService : StiExportService
    {
        public void ExportExcel(StiReport report, Stream stream, StiExcelXmlExportSettings settings) => Write(report, stream, "Excel XML", settings);
    }

    public class StiExcel2007ExportService : StiExportService
    {
        public void ExportExcel(StiReport report, Stream stream, StiExcel2007ExportSettings settings) => Write(report, stream, "Excel 2007", settings);
    }

    public class StiOdsExportService : StiExportService
    {
        public void ExportOds(StiReport report, Stream stream, StiOdsExportSettings settings) => Write(report, stream, "ODS", settings);
    }

    public class StiCsvExportService : StiExportService
    {
        public void ExportCsv(StiReport report, Stream stream, StiCsvExportSettings settings) => Write(report, stream, "CSV", settings, settings.Encoding);
    }

    public class StiDbfExportService : StiExportService
    {
        public void ExportDbf(StiReport report, Stream stream, StiDbfExportSettings settings) =>
            Write(report, stream, "DBF", settings, settings.CodePage == StiDbfCodePages.Default ? null : Encoding.GetEncoding((int)settings.CodePage));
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

    /// <summary>Writes a blank white image of the first selected page's size, times ImageZoom.</summary>
    public abstract class StiImageExportService : StiExportService
    {
        public void ExportImage(StiReport report, Stream stream, StiImageExportSettings settings)
        {
            if (!report.IsRendered) report.Render(false);
            var index = settings.PageRange.GetPageIndexes(report.RenderedPages.Count).FirstOrDefault();
            var page = report.RenderedPages.Count > 0 ? report.RenderedPages[index] : new StiPage();
            var width = Math.Max(1, (int)Math.Round(page.Width * settings.ImageZoom));
            var height = Math.Max(1, (int)Math.Round(page.Height * settings.ImageZoom));
            WriteImage(stream, width, height);
        }

        protected abstract void WriteImage(Stream stream, int width, int height);

        internal static Bitmap CreateBlankImage(int width, int height)
        {
            var image = new Bitmap(width, height);
            using (var graphics = Graphics.FromImage(image)) graphics.Clear(Color.White);
            return image;
        }

        protected static void WriteBitmap(Stream stream, int width, int height, ImageFormat format)
        {
            using (var image = CreateBlankImage(width, height)) image.Save(stream, format);
        }
    }

    public class StiBmpExportService : StiImageExportService
    {
        protected override void WriteImage(Stream stream, int width, int height) => WriteBitmap(stream, width, height, ImageFormat.Bmp);
    }

    public class StiGifExportService : StiImageExportService
    {
        protected override void WriteImage(Stream stream, int width, int height) => WriteBitmap(stream, width, height, ImageFormat.Gif);
    }

    public class StiJpegExportService : StiImageExportService
    {
        protected override void WriteImage(Stream stream, int width, int height) => WriteBitmap(stream, width, height, ImageFormat.Jpeg);
    }

    public class StiPngExportService : StiImageExportService
    {
        protected override void WriteImage(Stream stream, int width, int height) => WriteBitmap(stream, width, height, ImageFormat.Png);
    }

    public class StiTiffExportService : StiImageExportService
    {
        protected override void WriteImage(Stream stream, int width, int height) => WriteBitmap(stream, width, height, ImageFormat.Tiff);
    }

    /// <summary>A one-bit PCX image, every pixel white, its lines run-length encoded.</summary>
    public class StiPcxExportService : StiImageExportService
    {
        protected override void WriteImage(Stream stream, int width, int height)
        {
            var bytesPerLine = ((width + 15) / 16) * 2;
            var writer = new BinaryWriter(stream);
            writer.Write(new byte[] { 10, 5, 1, 1 });
            foreach (var value in new[] { 0, 0, width - 1, height - 1, 96, 96 }) writer.Write((ushort)value);
            var palette = new byte[48];
            palette[3] = palette[4] = palette[5] = 255;
            writer.Write(palette);
            writer.Write(new byte[] { 0, 1 });
            writer.Write((ushort)bytesPerLine);
            writer.Write((ushort)1);
            writer.Write(new byte[58]);
            for (var line = 0; line < height; line++)
                for (var left = bytesPerLine; left > 0; left -= 63)
                    writer.Write(new byte[] { (byte)(0xC0 | Math.Min(63, left)), 0xFF });
            writer.Flush();
        }
    }

    /// <summary>An enhanced metafile holding only its header and end records: a blank picture of the page's size.</summary>
    public class StiEmfExportService : StiImageExportService
    {
        protected override void WriteImage(Stream stream, int width, int height)
        {
            var writer = new BinaryWriter(stream);
            // header record: type, size, bounds (pixels), frame (0.01 mm at 96 dpi), signature, version, file size, records, handles
            writer.Write(1); writer.Write(88);
            foreach (var value in new[] { 0, 0, width - 1, height - 1, 0, 0, width * 2540 / 96, height * 2540 / 96 }) writer.Write(value);
            writer.Write(0x464D4520); writer.Write(0x10000); writer.Write(88 + 20); writer.Write(2);
            writer.Write((ushort)1); writer.Write((ushort)0);
            // description, palette, reference device in pixels and millimetres
            foreach (var value in new[] { 0, 0, 0, width, height, width * 254 / 960, height * 254 / 960 }) writer.Write(value);
            // end record
            foreach (var value in new[] { 14, 20, 0, 16, 20 }) writer.Write(value);
            writer.Flush();
        }
    }

    public class StiSvgExportService : StiImageExportService
    {
        internal static string GetSvg(int width, int height) =>
            $"<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"{width}\" height=\"{height}\"><rect width=\"{width}\" height=\"{height}\" fill=\"white\"/></svg>";

        protected override void WriteImage(Stream stream, int width, int height)
        {
            var bytes = Encoding.UTF8.GetBytes(GetSvg(width, height));
            stream.Write(bytes, 0, bytes.Length);
        }
    }

    public class StiSvgzExportService : StiImageExportService
    {
        protected override void WriteImage(Stream stream, int width, int height)
        {
            var bytes = Encoding.UTF8.GetBytes(StiSvgExportService.GetSvg(width, height));
            using (var gzip = new GZipStream(stream, CompressionMode.Compress, true)) gzip.Write(bytes, 0, bytes.Length);
        }
    }
}

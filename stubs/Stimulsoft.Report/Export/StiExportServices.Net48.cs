// Stand-in for the vendor's export services (see StiExportServices.cs), net48 only: the image formats, drawn
// with System.Drawing, and the text export, whose encoding is a System.Text one there.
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
    public partial class StiTxtExportService : StiExportService
    {
        public void ExportTxt(StiReport report, Stream stream, StiTxtExportSettings settings) => Write(report, stream, "Text", settings, settings.Encoding);
    }

    /// <summary>Writes a blank white image of the first selected page's size, times ImageZoom.</summary>
    public abstract class StiImageExportService : StiExportService
    {
        /// <summary>
        /// ImageFormat and CutEdges are not read here, unlike the library's image exports, which
        /// apply them; only one page is written.
        /// </summary>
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

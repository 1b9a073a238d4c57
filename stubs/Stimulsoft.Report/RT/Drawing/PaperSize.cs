// Stand-in for System.Drawing.Printing.PaperSize as the vendor's Windows Runtime engine has it: a paper
// size in hundredths of an inch (the page unit of the stand-in), the standard sizes, and the printer's
// media size for a page.
using System.Collections.Generic;
using Stimulsoft.Base.Drawing;
using Windows.Graphics.Printing;

namespace System.Drawing.Printing
{
    public sealed class PaperSize
    {
        public double Width { get; }
        public double Height { get; }
        /// <summary>The media size of the standard paper; Default for a size of the page's own.</summary>
        private readonly PrintMediaSize mediaSize;
        private readonly string name;

        public PaperSize(double width, double height) : this(null, width, height, PrintMediaSize.Default)
        {
        }

        private PaperSize(string name, double width, double height, PrintMediaSize mediaSize)
        {
            this.name = name;
            Width = width;
            Height = height;
            this.mediaSize = mediaSize;
        }

        public static IEnumerable<PaperSize> PaperSizes { get; } = new[]
        {
            new PaperSize("Letter", 850, 1100, PrintMediaSize.NorthAmericaLetter),
            new PaperSize("Legal", 850, 1400, PrintMediaSize.NorthAmericaLegal),
            new PaperSize("A3", 1169, 1654, PrintMediaSize.IsoA3),
            new PaperSize("A4", 827, 1169, PrintMediaSize.IsoA4),
            new PaperSize("A5", 583, 827, PrintMediaSize.IsoA5)
        };

        /// <summary>
        /// The media size of the standard paper that the page fits in either orientation (within a hundredth
        /// of an inch), else Default; the orientation becomes Landscape for a page wider than high, else Portrait.
        /// </summary>
        public static PrintMediaSize GetPrintMediaSize(RectangleD pageSize, ref PrintOrientation orientation)
        {
            orientation = pageSize.Width > pageSize.Height ? PrintOrientation.Landscape : PrintOrientation.Portrait;
            var shortSide = Math.Min(pageSize.Width, pageSize.Height);
            var longSide = Math.Max(pageSize.Width, pageSize.Height);
            foreach (var paper in PaperSizes)
                if (Math.Abs(paper.Width - shortSide) <= 1 && Math.Abs(paper.Height - longSide) <= 1) return paper.mediaSize;
            return PrintMediaSize.Default;
        }

        /// <summary>The combo box of the page size page shows this text.</summary>
        public override string ToString() => (name == null ? "" : name + " ") + Width + " x " + Height;
    }
}

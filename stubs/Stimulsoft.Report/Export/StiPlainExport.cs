// Stand-in for the vendor's export engines: every export service of the stand-in writes through this
// one plain layout: a line with the format's name, then per rendered page a page line and the texts of
// its components, one a line.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Stimulsoft.Report.Export
{
    internal static class StiPlainExport
    {
        public static void Write(StiReport report, Stream stream, string formatName, IEnumerable<int> pageIndexes = null, Encoding encoding = null)
        {
            if (!report.IsRendered) report.Render(false);
            var writer = new StreamWriter(stream, encoding ?? new UTF8Encoding(false));
            writer.WriteLine(formatName);
            foreach (var index in pageIndexes ?? Enumerable.Range(0, report.RenderedPages.Count))
            {
                if (index < 0 || index >= report.RenderedPages.Count) continue;
                var page = report.RenderedPages[index];
                writer.WriteLine("Page " + (index + 1) + ": " + page.Name);
                foreach (var component in page.GetComponents().Where(c => c.Text != null))
                    writer.WriteLine(component.Text);
            }
            writer.Flush();
        }
    }
}

// Stand-in for the vendor's page range: the pages to export, given as text such as "1,3-5" (page
// numbers from 1); empty text or "All" means every page.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Stimulsoft.Report.Export
{
    public class StiPagesRange
    {
        public static StiPagesRange All => new StiPagesRange("All");

        public string PageRanges { get; }

        public StiPagesRange(string pageRanges)
        {
            PageRanges = pageRanges ?? "";
        }

        /// <summary>The zero-based indexes of the selected pages of a document with pageCount pages, in order.</summary>
        public IEnumerable<int> GetPageIndexes(int pageCount)
        {
            var text = PageRanges.Trim();
            if (text.Length == 0 || text.Equals("All", StringComparison.OrdinalIgnoreCase))
                return Enumerable.Range(0, pageCount);
            var indexes = new List<int>();
            foreach (var part in text.Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var bounds = part.Split('-');
                var first = int.Parse(bounds[0].Trim());
                var last = bounds.Length > 1 ? int.Parse(bounds[1].Trim()) : first;
                for (var number = first; number <= last; number++)
                    if (number >= 1 && number <= pageCount && !indexes.Contains(number - 1)) indexes.Add(number - 1);
            }
            return indexes;
        }
    }
}

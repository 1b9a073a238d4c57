// Stand-in for the vendor's page range: the pages to export, given as text such as "1,3-5" (page
// numbers from 1); empty text or "All" means every page, and a part that is no number or range is skipped.
// A range of type All or CurrentPage ignores the text.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Stimulsoft.Report
{
    public class StiPagesRange
    {
        public static StiPagesRange All => new StiPagesRange("All");

        public string PageRanges { get; }
        public StiRangeType RangeType { get; } = StiRangeType.Pages;
        /// <summary>The zero-based index of the page that CurrentPage selects.</summary>
        public int CurrentPage { get; }

        public StiPagesRange(string pageRanges)
        {
            PageRanges = pageRanges ?? "";
        }

        public StiPagesRange(StiRangeType rangeType, string pageRanges, int currentPage) : this(pageRanges)
        {
            RangeType = rangeType;
            CurrentPage = currentPage;
        }

        /// <summary>The zero-based indexes of the selected pages of a document with pageCount pages, in order.</summary>
        public IEnumerable<int> GetPageIndexes(int pageCount)
        {
            if (RangeType == StiRangeType.All) return Enumerable.Range(0, pageCount);
            if (RangeType == StiRangeType.CurrentPage)
                return CurrentPage >= 0 && CurrentPage < pageCount ? new[] { CurrentPage } : new int[0];
            var text = PageRanges.Trim();
            if (text.Length == 0 || text.Equals("All", StringComparison.OrdinalIgnoreCase))
                return Enumerable.Range(0, pageCount);
            var indexes = new List<int>();
            foreach (var part in text.Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var bounds = part.Split('-');
                int first, last;
                if (bounds.Length > 2 || !int.TryParse(bounds[0], out first) || !int.TryParse(bounds[bounds.Length - 1], out last)) continue;
                for (var number = Math.Max(first, 1); number <= Math.Min(last, pageCount); number++)
                    if (!indexes.Contains(number - 1)) indexes.Add(number - 1);
            }
            return indexes;
        }
    }

    public enum StiRangeType
    {
        All, CurrentPage, Pages
    }
}

// Stand-in for the vendor's report checker: plain checks of the stand-in's model. An error is a data band
// whose data source is not registered; a warning a component reaching past its page; an information message
// a page without components; a rendering message a data band whose data source has no rows.
using System.Collections.Generic;
using System.Linq;
using Stimulsoft.Report.Components;

namespace Stimulsoft.Report.Check
{
    public class StiCheckHelper
    {
        public int ErrorsCount { get; private set; }
        public int WarningsCount { get; private set; }
        public int InformationMessagesCount { get; private set; }
        public int ReportRenderingMessagesCount { get; private set; }

        public void BuildChecks(StiReport report)
        {
            ErrorsCount = WarningsCount = InformationMessagesCount = ReportRenderingMessagesCount = 0;
            foreach (var page in report.Pages)
            {
                var components = page.GetComponents().ToList();
                if (components.Count == 0) InformationMessagesCount++;
                if (page.Width > 0 && page.Height > 0)
                    WarningsCount += page.Components.Count(c => c.Left + c.Width > page.Width || c.Top + c.Height > page.Height);
                foreach (var band in components.OfType<StiDataBand>().Where(b => b.DataSourceName != null))
                {
                    var table = report.DataStore.FirstOrDefault(t => t.TableName == band.DataSourceName);
                    if (table == null) ErrorsCount++;
                    else if (table.Rows.Count == 0) ReportRenderingMessagesCount++;
                }
            }
        }
    }
}

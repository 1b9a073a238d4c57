// Stand-in for the vendor's configuration (Windows Runtime): the platform flag and the services it offers.
using System.Collections.Generic;
using Stimulsoft.Base.Services;
using Stimulsoft.Report.Export;

namespace Stimulsoft.Report
{
    public static class StiConfig
    {
        /// <summary>Null until the program says which Windows Runtime it runs on.</summary>
        public static bool? IsWinRT10 { get; set; }

        /// <summary>A new instance of each service of the kind: for Export the document exports of the stand-in.</summary>
        public static IEnumerable<object> GetServices(StiLoadServiceType serviceType)
        {
            if (serviceType != StiLoadServiceType.Export) return new object[0];
            return new StiExportService[]
            {
                new StiPdfExportService(), new StiPpt2007ExportService(), new StiHtmlExportService(), new StiWord2007ExportService(),
                new StiTxtExportService(), new StiExcelExportService(), new StiExcel2007ExportService(), new StiExcelXmlExportService(),
                new StiCsvExportService(), new StiDbfExportService()
            };
        }
    }
}

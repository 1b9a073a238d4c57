// Stand-in for the vendor's export settings (see Export/StiExportSettings.cs): the Windows Runtime members.
using Windows.Storage.Streams;

namespace Stimulsoft.Report.Export
{
    public partial class StiExportSettings
    {
        /// <summary>Opens the exported file in its program once written.</summary>
        public bool OpenAfterExport { get; set; }
    }

    public partial class StiTxtExportSettings
    {
        public UnicodeEncoding Encoding { get; set; } = UnicodeEncoding.Utf8;
    }

    public partial class StiWord2007ExportSettings
    {
        public bool RemoveEmptySpaceAtBottom { get; set; } = true;
    }

    public partial class StiHtmlExportSettings
    {
        public StiHtmlExportQuality ExportQuality { get; set; }
    }
}

// Stand-in for the vendor's export settings (see StiExportSettings.cs), net48 only: the text export's encoding.
using System.Text;

namespace Stimulsoft.Report.Export
{
    public partial class StiTxtExportSettings
    {
        public Encoding Encoding { get; set; } = new UTF8Encoding(false);
    }
}

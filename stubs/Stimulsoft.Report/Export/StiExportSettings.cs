// Stand-in for the vendor's export settings: one class per format with the options the callers set.
// The plain exports of the stand-in honour the page range and the text encodings; the other options
// are kept but change nothing in the plain layout. The text export's encoding is net48 only
// (StiExportSettings.Net48.cs): the Windows Runtime's is another type.
using System.Text;

namespace Stimulsoft.Report.Export
{
    public partial class StiExportSettings
    {
        public StiPagesRange PageRange { get; set; } = StiPagesRange.All;
    }

    public class StiPdfExportSettings : StiExportSettings
    {
        public float ImageResolution { get; set; } = 100;
        public float ImageQuality { get; set; } = 0.75f;
        public StiPdfImageCompressionMethod ImageCompressionMethod { get; set; }
        public bool StandardPdfFonts { get; set; }
        public bool EmbeddedFonts { get; set; } = true;
        public bool UseUnicode { get; set; } = true;
        public bool Compressed { get; set; } = true;
        public bool ExportRtfTextAsImage { get; set; }
        public StiUserAccessPrivileges UserAccessPrivileges { get; set; } = StiUserAccessPrivileges.All;
        public string PasswordInputUser { get; set; } = "";
        public string PasswordInputOwner { get; set; } = "";
        public StiPdfEncryptionKeyLength KeyLength { get; set; }
        public bool UseDigitalSignature { get; set; }
        public bool GetCertificateFromCryptoUI { get; set; }
        public string SubjectNameString { get; set; } = "";
    }

    public class StiXpsExportSettings : StiExportSettings
    {
        public float ImageResolution { get; set; } = 100;
        public float ImageQuality { get; set; } = 0.75f;
        public bool ExportRtfTextAsImage { get; set; }
    }

    public class StiPpt2007ExportSettings : StiExportSettings
    {
        public float ImageResolution { get; set; } = 100;
        public float ImageQuality { get; set; } = 0.75f;
    }

    public partial class StiHtmlExportSettings : StiExportSettings
    {
        public double Zoom { get; set; } = 1;
        public System.Drawing.Imaging.ImageFormat ImageFormat { get; set; } = System.Drawing.Imaging.ImageFormat.Png;
        public StiHtmlExportMode ExportMode { get; set; }
        public bool AddPageBreaks { get; set; } = true;
    }

    public class StiMhtExportSettings : StiHtmlExportSettings
    {
    }

    public partial class StiTxtExportSettings : StiExportSettings
    {
        public bool KillSpaceLines { get; set; } = true;
        public bool PutFeedPageCode { get; set; } = true;
        public bool DrawBorder { get; set; } = true;
        public bool CutLongLines { get; set; } = true;
        public StiTxtBorderType BorderType { get; set; }
        public float ZoomX { get; set; } = 1;
        public float ZoomY { get; set; } = 1;
    }

    public class StiRtfExportSettings : StiExportSettings
    {
        public float ImageResolution { get; set; } = 100;
        public float ImageQuality { get; set; } = 0.75f;
        public StiRtfExportMode ExportMode { get; set; }
        public bool UsePageHeadersAndFooters { get; set; }
    }

    public partial class StiWord2007ExportSettings : StiExportSettings
    {
        public float ImageResolution { get; set; } = 100;
        public float ImageQuality { get; set; } = 0.75f;
        public bool UsePageHeadersAndFooters { get; set; }
    }

    public class StiOdtExportSettings : StiWord2007ExportSettings
    {
    }

    public class StiExcelExportSettings : StiExportSettings
    {
        public float ImageResolution { get; set; } = 100;
        public float ImageQuality { get; set; } = 0.75f;
        public bool ExportDataOnly { get; set; }
        public bool ExportObjectFormatting { get; set; } = true;
        public bool UseOnePageHeaderAndFooter { get; set; }
        public bool ExportEachPageToSheet { get; set; }
        public bool ExportPageBreaks { get; set; }
    }

    public class StiExcel2007ExportSettings : StiExcelExportSettings
    {
    }

    public class StiExcelXmlExportSettings : StiExportSettings
    {
    }

    public class StiOdsExportSettings : StiExportSettings
    {
        public float ImageResolution { get; set; } = 100;
        public float ImageQuality { get; set; } = 0.75f;
    }

    public class StiCsvExportSettings : StiExportSettings
    {
        public Encoding Encoding { get; set; } = new UTF8Encoding(false);
        public string Separator { get; set; } = ";";
        public bool SkipColumnHeaders { get; set; }
    }

    public class StiDbfExportSettings : StiExportSettings
    {
        public StiDbfCodePages CodePage { get; set; }
    }

    public class StiDifExportSettings : StiExportSettings
    {
        public bool ExportDataOnly { get; set; }
        public bool UseDefaultSystemEncoding { get; set; } = true;
        public Encoding Encoding { get; set; } = new UTF8Encoding(false);
    }

    public class StiSylkExportSettings : StiDifExportSettings
    {
    }

    public class StiImageExportSettings : StiExportSettings
    {
        public double ImageZoom { get; set; } = 1;
        public StiImageFormat ImageFormat { get; set; }
        public bool CutEdges { get; set; }
        public bool MultipleFiles { get; set; }
    }

    public class StiBmpExportSettings : StiImageExportSettings { }
    public class StiGifExportSettings : StiImageExportSettings { }
    public class StiJpegExportSettings : StiImageExportSettings { }
    public class StiPcxExportSettings : StiImageExportSettings { }
    public class StiPngExportSettings : StiImageExportSettings { }
    public class StiTiffExportSettings : StiImageExportSettings { }
    public class StiEmfExportSettings : StiImageExportSettings { }
    public class StiSvgExportSettings : StiImageExportSettings { }
    public class StiSvgzExportSettings : StiImageExportSettings { }
}

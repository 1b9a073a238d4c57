// Stand-in for the vendor's export formats and the export options that are chosen by name (the
// client sends the member names as text) or from a list.
using System;

namespace Stimulsoft.Report
{
    public enum StiExportFormat
    {
        None, Pdf, Xps, Ppt2007, Html, Mht, Text, Rtf, Word2007, Odt, Excel, ExcelXml, Excel2007, Ods, Csv, Dbf, Xml, Dif, Sylk,
        Bmp, Gif, Jpeg, Pcx, Png, Tiff, Emf, Svg, Svgz, ImageBmp
    }
}

namespace Stimulsoft.Report.Export
{
    /// <summary>The colours of an exported image.</summary>
    public enum StiImageFormat
    {
        Color, Grayscale, Monochrome
    }

    public enum StiPdfImageCompressionMethod
    {
        Jpeg, Flate
    }

    public enum StiPdfEncryptionKeyLength
    {
        Bit40, Bit128
    }

    [Flags]
    public enum StiUserAccessPrivileges
    {
        None = 0, Printing = 1, Modifications = 2, Extraction = 4, Annotations = 8,
        All = Printing | Modifications | Extraction | Annotations
    }

    public enum StiHtmlExportMode
    {
        Span, Div, Table
    }

    /// <summary>The quality of the exported HTML's images; the plain export has none.</summary>
    public enum StiHtmlExportQuality
    {
        High, Low
    }

    public enum StiTxtBorderType
    {
        Simple, UnicodeSingle, UnicodeDouble
    }

    public enum StiRtfExportMode
    {
        Table, Frame
    }

    /// <summary>Code pages of a DBF file: each member's value is its code page number, Default the UTF-8 text of the stand-in.</summary>
    public enum StiDbfCodePages
    {
        Default = 0, Dos437 = 437, Dos850 = 850, Windows1250 = 1250, Windows1251 = 1251, Windows1252 = 1252,
        Ibm437 = 437, Ibm620 = 620, Ibm737 = 737, Ibm850 = 850, Ibm852 = 852, Ibm857 = 857, Ibm861 = 861, Ibm865 = 865,
        Ibm866 = 866, Ibm895 = 895, Win1250 = 1250, Win1251 = 1251, Win1252 = 1252, Win1253 = 1253, Win1254 = 1254,
        Mac10000 = 10000, Mac10006 = 10006, Mac10007 = 10007, Mac10029 = 10029
    }
}

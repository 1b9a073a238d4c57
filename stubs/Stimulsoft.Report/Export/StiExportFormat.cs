// Stand-in for the vendor's export formats and the export options that are chosen by name (the
// client sends the member names as text).
using System;

namespace Stimulsoft.Report.Export
{
    public enum StiExportFormat
    {
        None, Pdf, Xps, Ppt2007, Html, Mht, Text, Rtf, Word2007, Odt, Excel, ExcelXml, Excel2007, Ods, Csv, Dbf, Xml, Dif, Sylk,
        Bmp, Gif, Jpeg, Pcx, Png, Tiff, Emf, Svg, Svgz, ImageBmp
    }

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
        Default = 0, Dos437 = 437, Dos850 = 850, Windows1250 = 1250, Windows1251 = 1251, Windows1252 = 1252
    }
}

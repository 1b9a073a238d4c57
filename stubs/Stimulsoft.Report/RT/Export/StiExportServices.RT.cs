// Stand-in for the vendor's export services (see Export/StiExportServices.cs) on the Windows Runtime: each
// service's place in the viewer's export list, its setup page (opened in the viewer's frame, found by type
// name in the viewer assembly), the file picker for the target file, and the export to a picked file (the
// plain layout, then the file opened when the settings ask for it).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using Stimulsoft.Base;
using Windows.Storage;
using Windows.Storage.Pickers;
using Windows.System;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media;

namespace Stimulsoft.Report.Export
{
    public abstract partial class StiExportService
    {
        public bool ServiceEnabled { get; set; } = true;
        public virtual StiExportFormat ExportFormat => StiExportFormat.None;
        public virtual string ExportNameInMenu => ExportFormat + " File...";
        public virtual string GroupCategory => "Document";
        public virtual int GroupCategoryIndex => 0;
        /// <summary>With the dot.</summary>
        internal virtual string FileExtension => "." + ExportFormat.ToString().ToLowerInvariant();
        /// <summary>The setup page's class in the viewer assembly's Export.Native namespace.</summary>
        internal virtual string SetupPageName => null;

        /// <summary>Opens the service's setup page, with this service and the report, in the frame that shows element.</summary>
        public void Export(StiReport report, FrameworkElement element)
        {
            var pageType = StiTypeFinder.GetType("Stimulsoft.Report.Viewer.RT.Export.Native." + SetupPageName + ", Stimulsoft.Report.Viewer.RT");
            GetFrame(element).Navigate(pageType, new object[] { this, report });
        }

        static Frame GetFrame(DependencyObject element)
        {
            for (var parent = element; parent != null; parent = VisualTreeHelper.GetParent(parent))
                if (parent is Frame frame) return frame;
            return Window.Current.Content as Frame;
        }

        /// <summary>The file the user picks to save to, named fileName by default; null when the picker is cancelled.</summary>
        public async Task<StorageFile> GetFileStream(string fileName)
        {
            var picker = new FileSavePicker { SuggestedStartLocation = PickerLocationId.DocumentsLibrary, SuggestedFileName = fileName };
            picker.FileTypeChoices.Add(ExportNameInMenu.Replace("...", string.Empty), new List<string> { FileExtension });
            return await picker.PickSaveFileAsync();
        }

        internal static async Task WriteAsync(StiReport report, StorageFile file, string formatName, StiExportSettings settings, Encoding encoding = null)
        {
            using (var stream = await file.OpenStreamForWriteAsync())
            {
                stream.SetLength(0);
                Write(report, stream, formatName, settings, encoding);
            }
            if (settings.OpenAfterExport) await Launcher.LaunchFileAsync(file);
        }
    }

    public partial class StiPdfExportService
    {
        public override StiExportFormat ExportFormat => StiExportFormat.Pdf;
        public override string ExportNameInMenu => "PDF File...";
        internal override string SetupPageName => "StiPdfExportSetupPage";

        public Task ExportPdfAsync(StiReport report, StorageFile file, StiPdfExportSettings settings) => WriteAsync(report, file, "PDF", settings);
    }

    public partial class StiPpt2007ExportService
    {
        public override StiExportFormat ExportFormat => StiExportFormat.Ppt2007;
        public override string ExportNameInMenu => "PowerPoint 2007 File...";
        internal override string FileExtension => ".pptx";
        internal override string SetupPageName => "StiXpsExportSetupPage";

        public Task ExportPowerPointAsync(StiReport report, StorageFile file, StiPpt2007ExportSettings settings) => WriteAsync(report, file, "PowerPoint 2007", settings);
    }

    public partial class StiHtmlExportService
    {
        public override StiExportFormat ExportFormat => StiExportFormat.Html;
        public override string ExportNameInMenu => "HTML File...";
        public override string GroupCategory => "Web";
        public override int GroupCategoryIndex => 1;
        internal override string SetupPageName => "StiHtmlExportSetupPage";

        public Task ExportHtmlAsync(StiReport report, StorageFile file, StiHtmlExportSettings settings) => WriteAsync(report, file, "HTML", settings);
    }

    public partial class StiWord2007ExportService
    {
        public override StiExportFormat ExportFormat => StiExportFormat.Word2007;
        public override string ExportNameInMenu => "Word 2007 File...";
        public override string GroupCategory => "Word";
        public override int GroupCategoryIndex => 2;
        internal override string FileExtension => ".docx";
        internal override string SetupPageName => "StiWord2007ExportSetupPage";

        public Task ExportWordAsync(StiReport report, StorageFile file, StiWord2007ExportSettings settings) => WriteAsync(report, file, "Word 2007", settings);
    }

    public partial class StiTxtExportService
    {
        public override StiExportFormat ExportFormat => StiExportFormat.Text;
        public override string ExportNameInMenu => "Text File...";
        public override string GroupCategory => "Word";
        public override int GroupCategoryIndex => 2;
        internal override string FileExtension => ".txt";
        internal override string SetupPageName => "StiTxtExportSetupPage";

        public Task ExportTxtAsync(StiReport report, StorageFile file, StiTxtExportSettings settings)
        {
            var encoding = settings.Encoding == Windows.Storage.Streams.UnicodeEncoding.Utf16LE ? new UnicodeEncoding(false, false)
                : settings.Encoding == Windows.Storage.Streams.UnicodeEncoding.Utf16BE ? new UnicodeEncoding(true, false) : null;
            return WriteAsync(report, file, "Text", settings, encoding);
        }
    }

    public partial class StiExcelExportService
    {
        public override StiExportFormat ExportFormat => StiExportFormat.Excel;
        public override string ExportNameInMenu => "Excel File...";
        public override string GroupCategory => "Excel";
        public override int GroupCategoryIndex => 3;
        internal override string FileExtension => ".xls";
        internal override string SetupPageName => "StiExcelExportSetupPage";

        public Task ExportExcelAsync(StiReport report, StorageFile file, StiExcelExportSettings settings) => WriteAsync(report, file, "Excel", settings);
    }

    public partial class StiExcel2007ExportService
    {
        public override StiExportFormat ExportFormat => StiExportFormat.Excel2007;
        public override string ExportNameInMenu => "Excel 2007 File...";
        public override string GroupCategory => "Excel";
        public override int GroupCategoryIndex => 3;
        internal override string FileExtension => ".xlsx";
        internal override string SetupPageName => "StiExcelExportSetupPage";

        public Task ExportExcelAsync(StiReport report, StorageFile file, StiExcel2007ExportSettings settings) => WriteAsync(report, file, "Excel 2007", settings);
    }

    public partial class StiExcelXmlExportService
    {
        public override StiExportFormat ExportFormat => StiExportFormat.ExcelXml;
        public override string ExportNameInMenu => "Excel XML File...";
        public override string GroupCategory => "Excel";
        public override int GroupCategoryIndex => 3;
        internal override string FileExtension => ".xml";
        internal override string SetupPageName => "StiExcelXmlExportSetupPage";

        public Task ExportExcelAsync(StiReport report, StorageFile file, StiExcelXmlExportSettings settings) => WriteAsync(report, file, "Excel XML", settings);
    }

    public partial class StiCsvExportService
    {
        public override StiExportFormat ExportFormat => StiExportFormat.Csv;
        public override string ExportNameInMenu => "CSV File...";
        public override string GroupCategory => "Data";
        public override int GroupCategoryIndex => 4;
        internal override string SetupPageName => "StiCsvExportSetupPage";

        public Task ExportCsvAsync(StiReport report, StorageFile file, StiCsvExportSettings settings) => WriteAsync(report, file, "CSV", settings, settings.Encoding);
    }

    public partial class StiDbfExportService
    {
        public override StiExportFormat ExportFormat => StiExportFormat.Dbf;
        public override string ExportNameInMenu => "DBF File...";
        public override string GroupCategory => "Data";
        public override int GroupCategoryIndex => 4;
        internal override string SetupPageName => "StiDbfExportSetupPage";

        /// <summary>A code page that .NET lacks (620, 895) writes as Default.</summary>
        public Task ExportDbfAsync(StiReport report, StorageFile file, StiDbfExportSettings settings) =>
            WriteAsync(report, file, "DBF", settings, settings.CodePage == StiDbfCodePages.Default ? null : CodePagesEncodingProvider.Instance.GetEncoding((int)settings.CodePage));
    }
}

/*
 * Presents Excel XML export options for a report and runs the export. Navigation hands the page an
 * object array holding the export service and the report. The page stores both and starts the page
 * range control at the report's current print page. On the export click, the service supplies a
 * target file. The chosen page range and the open-after-export flag are then packed into settings,
 * and the service exports asynchronously while a progress ring covers the root grid. The
 * open-after-export choice is read from stored settings at construction and written back only
 * after a successful export.
 */
namespace Stimulsoft.Report.Viewer.RT.Export.Native
{
    #region Using Directives

    using System;

    using Windows.Storage;
    using Windows.UI.Xaml;
    using Windows.UI.Xaml.Controls;
    using Windows.UI.Xaml.Controls.Primitives;
    using Windows.UI.Xaml.Shapes;
    using Windows.UI.Xaml.Automation;
    using Windows.UI.Xaml.Navigation;
    using Stimulsoft.Helper.RT.Controls;
    using Stimulsoft.Helper.RT.MessageBox;
    using Stimulsoft.Helper.RT;
    using Stimulsoft.Base.Localization;
    using Stimulsoft.Helper.RT.PageNavigation;
    using Stimulsoft.Report.Export;

    #endregion

    public sealed partial class StiExcelXmlExportSetupPage : StiPageNavigation
    {
		#region Variables
        /// <summary>
        /// Assigned in OnNavigatedTo and used by the click handler, so navigation must happen
        /// before any export.
        /// </summary>
        private StiExcelXmlExportService _exportService;
        private StiReport _report;
		#endregion

		#region Properties
        /// <summary>
        /// The base page receives the grid holding the content; the progress ring is also shown
        /// inside it.
        /// </summary>
        protected override Grid RootGrid
        {
            get
            {
                return this.gridRoot;
            }
        }

        protected override string HeaderText
        {
            get
            {
                return StiLocalization.Get("Export", "title");
            }
        }
		#endregion

        #region Constructors
        public StiExcelXmlExportSetupPage()
        {
            StiInitializeComponent();

            // In the designer the constructor stops after loading the XAML, so no name,
            // localization, theme or stored setting is applied.
            if (Windows.ApplicationModel.DesignMode.DesignModeEnabled) return;

            // The name is the settings key for OpenAfterExport, so it must be set before the
            // stored value is read below and must stay unchanged for SaveSettings to write to the
            // same key.
            this.Name = "ExcelXmlExportSetupPage";

            this.Localize();

            this.InitTheme();
            // Falls back to off when nothing has been stored yet.
            this.checkBoxOpenAfterExport.IsOn = StiSettings.GetBool(this.Name, "OpenAfterExport", false);
        }

        /// <summary>
        /// The _contentLoaded guard makes a second call do nothing; the fields are then filled by
        /// looking up named elements in the loaded XAML.
        /// </summary>
        private void StiInitializeComponent()
        {
            if (_contentLoaded) return;
            _contentLoaded = true;
            Application.LoadComponent(this, new Uri("ms-appx:///Stimulsoft.Report.Viewer.RT/Export/Native/StiExcelXmlExportSetupPage.xaml"), ComponentResourceLocation.Nested);
            this.appBar = (AppBar)this.FindName("appBar");
            this.buttonExport = (StiButton)this.FindName("buttonExport");
            this.gridRoot = (Grid)this.FindName("gridRoot");
            this.pagesRange = (StiPagesRangeControl)this.FindName("pagesRange");
            this.line1 = (Polyline)this.FindName("line1");
            this.checkBoxOpenAfterExport = (ToggleSwitch)this.FindName("checkBoxOpenAfterExport");
        }

        private void Localize()
        {
            AutomationProperties.SetName(this.buttonExport, StiLocalization.Get("Buttons", "Export"));

            this.checkBoxOpenAfterExport.Header = StiLocalization.GetEx("Export", "OpenAfterExport", 7);
            this.checkBoxOpenAfterExport.OnContent = StiLocalization.Get("FormFormatEditor", "nameOn");
            this.checkBoxOpenAfterExport.OffContent = StiLocalization.Get("FormFormatEditor", "nameOff");
        }
        #endregion

        #region Methods
        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);

            // The parameter must be an object array with the export service at index 0 and the
            // report at index 1; any other shape makes these casts throw.
            var parameters = (object[])e.Parameter;
            this._exportService = (StiExcelXmlExportService)parameters[0];
            this._report = (StiReport)parameters[1];
            this.pagesRange.CurrentPage = this._report.CurrentPrintPage;
        }

        private void InitTheme()
        {
            this.appBar.Background = StiStoreColors.AppBarBackground;
            this.appBar.BorderBrush = StiStoreColors.HeaderBrush;

            this.line1.Stroke = StiStoreColors.DialogLabelForeground;
        }

        protected override void Dispose()
        {
            base.Dispose();

            this.buttonExport = null;
            this.appBar = null;
            this.BottomAppBar = null;
            this.pagesRange = null;
            this.gridRoot = null;
            this.Content = null;
        }

        private void SaveSettings()
        {
            StiSettings.Set(this.Name, "OpenAfterExport", this.checkBoxOpenAfterExport.IsOn);
        }

        /// <summary>
        /// async void so the XAML Click handler can await; an exception from the file picker is not
        /// observed by any caller, one from the export is shown. The progress ring is hidden once
        /// the export ends, and settings are saved only after it finishes without throwing.
        /// </summary>
        private async void ButtonExportClick(object sender, RoutedEventArgs e)
        {
            var file = await this._exportService.GetFileStream(this._report.ReportName);
            // A null file ends the handler before the progress ring is shown or the page is
            // disabled, so nothing has to be restored.
            if (file == null) return;

            StiExportReportPage.ShowProgressRing(this.gridRoot);
            // The page is disabled while the export runs, so its back button cannot leave it
            // midway.
            this.IsEnabled = false;

            var exportSettings = new StiExcelXmlExportSettings
            {
                PageRange = this.pagesRange.GetPagesRange(),
                OpenAfterExport = this.checkBoxOpenAfterExport.IsOn
            };

            try
            {
                await this._exportService.ExportExcelAsync(this._report, file, exportSettings);
            }
            catch (Exception exception)
            {
                // The message uses the page header as its title; after the return, settings are
                // not saved and LockGoBack is not called.
                await StiMessageBox.ShowAsync(exception.Message, this.HeaderText, StiMessageBoxButton.Ok);
                return;
            }
            finally
            {
                StiExportReportPage.HideProgressRing(this.gridRoot);
                this.IsEnabled = true;
            }

            this.SaveSettings();
            // Reached only when the export finished without throwing.
            this.LockGoBack(false);
        }
        #endregion
    }
}

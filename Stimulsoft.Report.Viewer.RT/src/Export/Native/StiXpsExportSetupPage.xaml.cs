/*
 * Export setup page for a report: it takes an export service and a report from navigation, lets
 * the user pick a page range and whether to open the result, and runs the export when the export
 * button is clicked. The open-after-export toggle is read from stored settings at construction and
 * written back only after an export succeeds. While the export runs, the page is disabled and the
 * shared progress ring from StiExportReportPage sits on its grid. OnNavigatedTo must run before
 * the click handler, which reads the fields it sets.
 */
using System;
using Windows.ApplicationModel;
using Windows.Storage;
using Stimulsoft.Base.Localization;
using Stimulsoft.Report.Export;
using Stimulsoft.Report.Viewer.RT.Commands;
using Windows.Storage.Pickers;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Automation;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Navigation;
using Windows.UI.Xaml.Shapes;
using Stimulsoft.Helper.RT;
using Stimulsoft.Helper.RT.Controls;
using Stimulsoft.Helper.RT.MessageBox;
using Stimulsoft.Helper.RT.PageNavigation;

namespace Stimulsoft.Report.Viewer.RT.Export.Native
{
    public sealed partial class StiXpsExportSetupPage : StiPageNavigation
    {
        #region Fields
        /// <summary>
        /// Set in OnNavigatedTo from navigation parameter 0; it supplies the target file and
        /// performs the export.
        /// </summary>
        private StiExportService _exportService;
        /// <summary>
        /// Set from navigation parameter 1; its ReportName is passed to the file request and its
        /// CurrentPrintPage seeds the range control.
        /// </summary>
        private StiReport _report;
        #endregion

        #region Properties
        public StiXpsExportSetupPage()
        {
            this.StiInitializeComponent();
            // In the designer only the markup is loaded, so settings, localization and theme are
            // left alone.
            if (DesignMode.DesignModeEnabled) return;
            // Name must be set before the settings read below, because it is the settings key that
            // SaveSettings writes to as well.
            Name = "XpsExportSetupPage";
            Localize();
            InitTheme();
            this.checkBoxOpenAfterExport.IsOn = StiSettings.GetBool(Name, "OpenAfterExport");
        }

        protected override Grid RootGrid => this.gridRoot;
        protected override string HeaderText => StiLocalization.Get("Export", "title");
        #endregion

        #region Methods
        private void StiInitializeComponent()
        {
            if (this._contentLoaded) return;
            this._contentLoaded = true;

            Application.LoadComponent(this, new Uri("ms-appx:///Stimulsoft.Report.Viewer.RT/Export/Native/StiXpsExportSetupPage.xaml"), ComponentResourceLocation.Nested);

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

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);
            // The parameter must be an object array holding the service at index 0 and the report
            // at index 1; any other shape fails the casts or indexing.
            var parameters = (object[])e.Parameter;

            this._exportService = (StiExportService)parameters[0];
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
            StiSettings.Set(Name, "OpenAfterExport", this.checkBoxOpenAfterExport.IsOn);
        }
        #endregion

        #region Handlers
        private async void ButtonExportClick(object sender, RoutedEventArgs e)
        {
            // A null file ends the handler with nothing exported and no settings saved.
            var file = await this._exportService.GetFileStream(this._report.ReportName);

            if (file == null) return;

            // Export runs only when the service is a StiPpt2007ExportService; for any other
            // service the handler ends once the file is obtained.
            var service = this._exportService as StiPpt2007ExportService;

            if (service != null)
            {
                StiExportReportPage.ShowProgressRing(this.gridRoot);
                // The page is disabled while the export runs, so its back button cannot leave it
                // midway.
                this.IsEnabled = false;

                var settings = new StiPpt2007ExportSettings
                {
                    PageRange = this.pagesRange.GetPagesRange(),
                    OpenAfterExport = this.checkBoxOpenAfterExport.IsOn
                };

                // The progress ring covers row 1 of the grid while the export runs, and it is
                // removed once the export ends; a failed export is reported and the page stays.
                try
                {
                    await service.ExportPowerPointAsync(this._report, file, settings);
                }
                catch (Exception exception)
                {
                    // The return skips SaveSettings and LockGoBack, so after a failure the toggle
                    // value is not stored; the finally block still restores the page first.
                    await StiMessageBox.ShowAsync(exception.Message, this.HeaderText, StiMessageBoxButton.Ok);
                    return;
                }
                finally
                {
                    StiExportReportPage.HideProgressRing(this.gridRoot);
                    this.IsEnabled = true;
                }

                this.SaveSettings();
                this.LockGoBack(false);
            }
        }
        #endregion
    }
}

/*
 * Shows the options for exporting a report to PDF and runs the export. Navigation passes in the
 * export service and the report, and the constructor restores the last-used options from settings
 * under this page's name. On the export click, the service supplies a target file and the page
 * builds a settings object from the controls. The page then awaits the export. Options are saved
 * only after a successful export. OnNavigatedTo must run before the click, because the click
 * handler relies on the fields it fills.
 */
using Stimulsoft.Report.Export;
using System;
using Windows.Foundation;
using Windows.Foundation.Collections;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Navigation;
using Stimulsoft.Helper.RT;
using Stimulsoft.Helper.RT.MessageBox;
using Stimulsoft.Helper.RT.PageNavigation;
using Stimulsoft.Base.Localization;

namespace Stimulsoft.Report.Viewer.RT.Export.Native
{
	public sealed partial class StiPdfExportSetupPage : StiPageNavigation
	{
		/// <summary>
		/// Set only in OnNavigatedTo from the navigation parameter, and read by the click handler.
		/// </summary>
		private StiPdfExportService _exportService;
		private StiReport _report;

		public StiPdfExportSetupPage()
		{
			this.StiInitializeComponent();

            // In the designer only the markup loads: localization, theme and saved settings are
            // skipped.
            if (Windows.ApplicationModel.DesignMode.DesignModeEnabled) return;

            // Name is the settings section used both here and in SaveSettings, so it must be set
            // before the reads below.
            this.Name = "PdfExportSetupPage";
            this.Localize();
			this.InitTheme();

            this.checkBoxOpenAfterExport.IsOn = StiSettings.GetBool(this.Name, "OpenAfterExport", false);
			// The slider holds a percentage, and the default of 100 becomes an image quality of
			// 1.0 at export.
			this.sliderImageQuality.Value = StiSettings.GetInt(this.Name, "ImageQuality", 100);
            this.checkBoxStandardPdfFonts.IsOn = StiSettings.GetBool(this.Name, "StandardPdfFonts", false);
            this.checkBoxCompressed.IsOn = StiSettings.GetBool(this.Name, "Compressed", true);
		}

        /// <summary>
        /// Loads the page markup and binds each named element to its field; the _contentLoaded flag
        /// makes a repeat call do nothing.
        /// </summary>
        private void StiInitializeComponent()
        {
            if (this._contentLoaded) return;
            this._contentLoaded = true;

            Application.LoadComponent(this,
                new Uri("ms-appx:///Stimulsoft.Report.Viewer.RT/Export/Native/StiPdfExportSetupPage.xaml"),
                ComponentResourceLocation.Nested);

            this.appBar = (AppBar)this.FindName("appBar");
            this.buttonExport = (Stimulsoft.Helper.RT.Controls.StiButton)this.FindName("buttonExport");
            this.gridRoot = (Grid)this.FindName("gridRoot");
            this.pagesRange = (StiPagesRangeControl)this.FindName("pagesRange");
            this.line1 = (Windows.UI.Xaml.Shapes.Line)this.FindName("line1");
            this.groupBoxImageQuality = (TextBlock)this.FindName("groupBoxImageQuality");
            this.sliderImageQuality = (Slider)this.FindName("sliderImageQuality");
            this.checkBoxStandardPdfFonts = (ToggleSwitch)this.FindName("checkBoxStandardPdfFonts");
            this.checkBoxCompressed = (ToggleSwitch)this.FindName("checkBoxCompressed");
            this.checkBoxOpenAfterExport = (ToggleSwitch)this.FindName("checkBoxOpenAfterExport");
            this.label1 = (TextBlock)this.FindName("label1");
            this.label2 = (TextBlock)this.FindName("label2");
            this.label3 = (TextBlock)this.FindName("label3");
            this.label4 = (TextBlock)this.FindName("label4");
            this.label5 = (TextBlock)this.FindName("label5");
        }

		protected override Grid RootGrid => this.gridRoot;
		protected override string HeaderText => StiLocalization.Get("Export", "title");

		private void Localize()
		{
			this.groupBoxImageQuality.Text = StiLocalization.Get("Export", "ImageQuality");

            this.checkBoxStandardPdfFonts.Header = StiLocalization.Get("Export", "StandardPDFFonts");
            this.checkBoxStandardPdfFonts.OnContent = StiLocalization.Get("FormFormatEditor", "nameOn");
            this.checkBoxStandardPdfFonts.OffContent = StiLocalization.Get("FormFormatEditor", "nameOff");

            this.checkBoxCompressed.Header = StiLocalization.Get("Export", "Compressed");

            this.checkBoxOpenAfterExport.Header = StiLocalization.GetEx("Export", "OpenAfterExport", StiLocalization.Forms);
            // These switches reuse the on/off texts set on the standard fonts switch above, so
            // this must stay after those assignments.
            this.checkBoxOpenAfterExport.OnContent = this.checkBoxCompressed.OnContent =
                this.checkBoxStandardPdfFonts.OnContent;
            this.checkBoxOpenAfterExport.OffContent = this.checkBoxCompressed.OffContent =
                this.checkBoxStandardPdfFonts.OffContent;

            Windows.UI.Xaml.Automation.AutomationProperties.SetName(this.buttonExport,
                StiLocalization.Get("Buttons", "Export"));
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);
            // The parameter must be an object array with the export service at index 0 and the
            // report at index 1; any other shape throws a cast or index exception.
            object[] parameters = (object[])e.Parameter;
            this._exportService = (StiPdfExportService)parameters[0];
            this._report = (StiReport)parameters[1];

            // Passes the report's current print page to the page range control.
            this.pagesRange.CurrentPage = this._report.CurrentPrintPage;
        }

        private void InitTheme()
        {
            this.groupBoxImageQuality.Style = StiStoreColors.DialogCategoryTextBlockStyle;
            this.label1.Style = StiStoreColors.DialogLabelStyle;
            this.label2.Style = StiStoreColors.DialogLabelStyle;
            this.label3.Style = StiStoreColors.DialogLabelStyle;
            this.label4.Style = StiStoreColors.DialogLabelStyle;
            this.label5.Style = StiStoreColors.DialogLabelStyle;
            this.checkBoxStandardPdfFonts.Foreground = StiStoreColors.DialogLabelForeground;
            this.checkBoxCompressed.Foreground = StiStoreColors.DialogLabelForeground;
            this.line1.Stroke = StiStoreColors.DialogLabelForeground;
            this.appBar.Background = StiStoreColors.AppBarBackground;
            this.appBar.BorderBrush = StiStoreColors.HeaderBrush;
        }

        protected override void Dispose()
        {
            base.Dispose();
            // Clears the references to the named elements after the base cleanup.
            this.buttonExport = null;
            this.appBar = null;
            this.BottomAppBar = null;
            this.pagesRange = null;
            this.line1 = null;
            this.groupBoxImageQuality = null;
            this.sliderImageQuality = null;
            this.label1 = null;
            this.label2 = null;
            this.label3 = null;
            this.label4 = null;
            this.label5 = null;
            this.checkBoxStandardPdfFonts = null;
            this.checkBoxCompressed = null;
            this.gridRoot = null;
            this.Content = null;
        }

        #region Events SaveSettings
        /// <summary>
        /// Writes under the same section and keys that the constructor reads.
        /// </summary>
        private void SaveSettings()
        {
            StiSettings.Set(this.Name, "OpenAfterExport", this.checkBoxOpenAfterExport.IsOn);
            // Stored as an integer, as the constructor reads it back with GetInt (100 when nothing is saved yet).
            StiSettings.Set(this.Name, "ImageQuality", (int)this.sliderImageQuality.Value);
            StiSettings.Set(this.Name, "StandardPdfFonts", this.checkBoxStandardPdfFonts.IsOn);
            StiSettings.Set(this.Name, "Compressed", this.checkBoxCompressed.IsOn);
        }
        #endregion

        #region Events ButtonExportClick
        private async void ButtonExportClick(object sender, RoutedEventArgs e)
		{
            // The file is named after the report; a null result leaves the page untouched and
            // nothing is exported.
            var file = await this._exportService.GetFileStream(this._report.ReportName);
			if (file != null)
			{
				StiExportReportPage.ShowProgressRing(this.gridRoot);
				// The page is disabled while the export runs, so its back button cannot leave it midway.
				this.IsEnabled = false;
				StiPdfExportSettings settings = new StiPdfExportSettings();
				settings.PageRange = this.pagesRange.GetPagesRange();
				// Converts the slider percentage to a fraction: for example, 75 becomes 0.75.
				settings.ImageQuality = (float)(this.sliderImageQuality.Value / 100.0);
                settings.StandardPdfFonts = this.checkBoxStandardPdfFonts.IsOn;
                settings.Compressed = this.checkBoxCompressed.IsOn;
				settings.OpenAfterExport = this.checkBoxOpenAfterExport.IsOn;

				try
				{
					await this._exportService.ExportPdfAsync(this._report, file, settings);
				}
				catch (Exception exception)
				{
					// A failed export is reported and the page stays, so the user can try again or go back.
					await StiMessageBox.ShowAsync(exception.Message, this.HeaderText, StiMessageBoxButton.Ok);
					// Returning skips SaveSettings and LockGoBack, but the finally block still
					// runs first, hiding the ring and re-enabling the page.
					return;
				}
				finally
				{
					StiExportReportPage.HideProgressRing(this.gridRoot);
					this.IsEnabled = true;
				}

				// Reached only when the export did not throw, so failed attempts leave the stored
				// options unchanged.
				this.SaveSettings();
				this.LockGoBack(false);
			}
		}
		#endregion
	}
}

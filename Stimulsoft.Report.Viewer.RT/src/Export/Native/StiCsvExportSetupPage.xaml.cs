/*
 * A setup page for CSV export. The constructor loads the page's controls from XAML, applies the
 * theme and the localized texts, and restores the separator and the two toggles from settings
 * stored under the page name. Navigation to the page supplies the export service and the report.
 * On export the page asks for a file and shows a progress ring. It stays disabled while the CSV is
 * written. A failure is shown in a message box. After a successful export the choices are saved
 * and the page goes back.
 */
using System;
using System.Globalization;
using Stimulsoft.Base;
using Stimulsoft.Base.Localization;
using Stimulsoft.Helper.RT;
using Stimulsoft.Helper.RT.Controls;
using Stimulsoft.Helper.RT.MessageBox;
using Stimulsoft.Helper.RT.PageNavigation;
using Stimulsoft.Report.Export;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Navigation;
using Windows.UI.Xaml.Shapes;

namespace Stimulsoft.Report.Viewer.RT.Export.Native
{
    public sealed partial class StiCsvExportSetupPage : StiPageNavigation
    {		
		#region Fields
		private StiCsvExportService _exportService;
		private StiReport _report;
		#endregion

		#region Properties
		protected override Grid RootGrid => gridRoot;

		protected override string HeaderText => StiLocalization.Get("Export", "title");
		#endregion

		#region Methods

		public StiCsvExportSetupPage()
		{
			StiInitializeComponent();
			// In design mode the constructor stops here, so the designer shows only the bare
			// layout, with no theme, texts or stored values.
			if (Windows.ApplicationModel.DesignMode.DesignModeEnabled)
				return;

			// The name is the key for both reading and saving settings, so it must be set before
			// the stored values are read below.
			Name = "CsvExportSetupPage";

			InitTheme();
			Localize();

			// The default separator is the current culture's list separator, for example "," under
			// en-US.
			textBoxSeparator.Text = StiSettings.GetStr(Name, "Separator", CultureInfo.CurrentCulture.TextInfo.ListSeparator);
			checkBoxSkipColumnHeaders.IsOn = StiSettings.GetBool(Name, "SkipColumnHeaders");
			checkBoxOpenAfterExport.IsOn = StiSettings.GetBool(Name, "OpenAfterExport");
		}

		/// <summary>
		/// The _contentLoaded guard makes repeated calls do nothing. Each control field is resolved
		/// by FindName only after the XAML has been loaded.
		/// </summary>
		private void StiInitializeComponent()
		{
			if (_contentLoaded)
				return;

			_contentLoaded = true;
			Application.LoadComponent(this, new Uri("ms-appx:///Stimulsoft.Report.Viewer.RT/Export/Native/StiCsvExportSetupPage.xaml"), Windows.UI.Xaml.Controls.Primitives.ComponentResourceLocation.Nested);

			appBar = (AppBar)FindName("appBar");
			buttonExport = (StiButton)FindName("buttonExport");
			gridRoot = (Grid)FindName("gridRoot");
			pagesRange = (StiPagesRangeControl)FindName("pagesRange");
			line1 = (Polyline)FindName("line1");
			expanderExportSettings = (TextBlock)FindName("expanderExportSettings");
			checkBoxSkipColumnHeaders = (ToggleSwitch)FindName("checkBoxSkipColumnHeaders");
			checkBoxOpenAfterExport = (ToggleSwitch)FindName("checkBoxOpenAfterExport");
			labelSeparator = (TextBlock)FindName("labelSeparator");
			textBoxSeparator = (TextBox)FindName("textBoxSeparator");
		}

		private void Localize()
		{
			expanderExportSettings.Text = StiLocalization.Get("Export", "Settings");
			labelSeparator.Text = StiLocalization.Get("Export", "Separator");
			checkBoxSkipColumnHeaders.Header = StiLocalization.Get("Export", "SkipColumnHeaders");
			checkBoxOpenAfterExport.Header = StiLocalization.GetEx("Export", "OpenAfterExport", 7);

			checkBoxOpenAfterExport.OnContent = checkBoxSkipColumnHeaders.OnContent = StiLocalization.Get("FormFormatEditor", "nameOn");
			checkBoxOpenAfterExport.OffContent = checkBoxSkipColumnHeaders.OffContent = StiLocalization.Get("FormFormatEditor", "nameOff");

			Windows.UI.Xaml.Automation.AutomationProperties.SetName(buttonExport, StiLocalization.Get("Buttons", "Export"));
		}

		protected override void OnNavigatedTo(NavigationEventArgs e)
		{
			base.OnNavigatedTo(e);

			// The navigation parameter must be an object array with the service at index 0 and the
			// report at index 1. Any other shape throws here.
			var parameters = (object[])e.Parameter;
			_exportService = (StiCsvExportService)parameters[0];
			_report = (StiReport)parameters[1];

			// This gives the range control the report's current print page, so the "current page"
			// choice exports that page.
			pagesRange.CurrentPage = _report.CurrentPrintPage;
		}

		private void InitTheme()
		{
			expanderExportSettings.Style = StiStoreColors.DialogCategoryTextBlockStyle;
			labelSeparator.Style = StiStoreColors.DialogLabelStyle;
            checkBoxSkipColumnHeaders.Foreground = StiStoreColors.DialogLabelForeground;
			appBar.Background = StiStoreColors.AppBarBackground;
			appBar.BorderBrush = StiStoreColors.HeaderBrush;
			line1.Stroke = StiStoreColors.DialogLabelForeground;
		}

		protected override void Dispose()
		{
			base.Dispose();
			buttonExport = null;
			appBar = null;
			BottomAppBar = null;
			pagesRange = null;
			line1 = null;
			expanderExportSettings = null;
			labelSeparator = null;
			textBoxSeparator = null;
			checkBoxSkipColumnHeaders = null;
			gridRoot = null;
			Content = null;
		}

	    /// <summary>
	    /// Called only after an export succeeds, so choices from a failed or cancelled attempt are
	    /// not remembered.
	    /// </summary>
	    private void SaveSettings()
	    {
	        StiSettings.Set(Name, "Separator", textBoxSeparator.Text);
	        StiSettings.Set(Name, "SkipColumnHeaders", checkBoxSkipColumnHeaders.IsOn);
            StiSettings.Set(Name, "OpenAfterExport", checkBoxOpenAfterExport.IsOn);
	    }
		#endregion
		
		#region Events
		private async void ButtonExportClick(object sender, RoutedEventArgs e)
		{
			// When no file comes back, the method returns before the page is disabled or any
			// setting is read.
			var file = await _exportService.GetFileStream(_report.ReportName);
			if (file == null)
				return;

			StiExportReportPage.ShowProgressRing(gridRoot);
			// The page is disabled while the export runs, so its back button cannot leave it midway.
			IsEnabled = false;

			var settings = new StiCsvExportSettings
			    {
			        PageRange = pagesRange.GetPagesRange(),
			        Separator = textBoxSeparator.Text,
			        SkipColumnHeaders = checkBoxSkipColumnHeaders.IsOn,
			        OpenAfterExport = checkBoxOpenAfterExport.IsOn
			    };

			try
			{
				await _exportService.ExportCsvAsync(_report, file, settings);
			}
			catch (Exception exception)
			{
				// A failed export is reported and the page stays, so the user can try again or go back.
				await StiMessageBox.ShowAsync(exception.Message, HeaderText, StiMessageBoxButton.Ok);
				// The finally block still runs after this return, so the ring is hidden and the
				// page re-enabled while the settings stay unsaved.
				return;
			}
			finally
			{
				StiExportReportPage.HideProgressRing(gridRoot);
				IsEnabled = true;
			}

            // Reached only when the export did not throw.
            SaveSettings();

			// The progress ring is hidden before the page goes back.
			LockGoBack(false);
		}
		#endregion
	}
}

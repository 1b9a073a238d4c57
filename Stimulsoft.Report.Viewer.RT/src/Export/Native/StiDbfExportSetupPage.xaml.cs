/*
 * Collects DBF export options (page range, text code page, whether to open the result) and runs
 * the export with them. The constructor loads the layout, localizes and themes it, fills the
 * encoding list from a fixed code page table and restores the last choices from StiSettings.
 * OnNavigatedTo must run before an export, because it supplies the export service and report that
 * ButtonExportClick uses. The click asks the service for a target file, disables the page, builds
 * the settings from the controls and awaits the export. The choices are written back to
 * StiSettings only when the export succeeds.
 */
using System;
using Windows.ApplicationModel;
using Windows.Storage;
using Windows.UI;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Automation;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Navigation;
using Windows.UI.Xaml.Shapes;
using Stimulsoft.Base.Localization;
using Stimulsoft.Helper.RT;
using Stimulsoft.Helper.RT.Controls;
using Stimulsoft.Helper.RT.MessageBox;
using Stimulsoft.Helper.RT.PageNavigation;
using Stimulsoft.Report.Export;
using Windows.UI.Xaml.Documents;
using Windows.UI.Xaml.Controls;

namespace Stimulsoft.Report.Viewer.RT.Export.Native
{
	public sealed partial class StiDbfExportSetupPage : StiPageNavigation
	{
		#region Fields

		private StiDbfExportService _exportService;

		private StiReport _report;

		/// <summary>
		/// Pairs the text shown in the encoding list with the code page value used for export; the
		/// constructor stores that value in each ComboBoxItem's Tag.
		/// </summary>
		private class CodePageInfo
		{
			public readonly string PageName;

			public readonly StiDbfCodePages Code;

			public CodePageInfo(string pageName, StiDbfCodePages code)
			{
				this.PageName = pageName;
				this.Code = code;
			}
		}
		#endregion

		#region Properties
        protected override Grid RootGrid => this.gridRoot;

	    protected override string HeaderText => StiLocalization.Get("Export", "title");

		#endregion

		#region Constructor
		public StiDbfExportSetupPage()
		{
			this.StiInitializeComponent();
			// In the designer the page stops here, so no localization, theming or settings lookup
			// runs.
			if (DesignMode.DesignModeEnabled) return;

			// The Name is the settings key prefix for the reads below and for SaveSettings, so it
			// must be set before them; changing it orphans previously saved choices.
			this.Name = "DbfExportSetupPage";
			this.Localize();
			this.InitTheme();

			foreach (var info in CodePages())
			{
				var item = new ComboBoxItem
				           {
					           Content = info.PageName,
					           Tag = info.Code
				           };
				this.comboBoxEncoding.Items.Add(item);
			}

			// The encoding is restored by list position, defaulting to 0 ("Default"); for example,
			// a stored 12 selects "1251  Russian Windows". Reordering CodePages makes a stored
			// index select a different encoding.
			this.comboBoxEncoding.SelectedIndex = StiSettings.GetInt(this.Name, "Encoding", 0);
			this.checkBoxOpenAfterExport.IsOn = StiSettings.GetBool(this.Name, "OpenAfterExport", false);
		}
		#endregion

		#region Methods
		/// <summary>
		/// Loads the XAML only once, guarded by _contentLoaded, then binds each field by FindName;
		/// the names must match the XAML or the fields stay null and Localize and InitTheme fail on
		/// them.
		/// </summary>
		private void StiInitializeComponent()
		{
			if (this._contentLoaded) return;
			this._contentLoaded = true;

			Application.LoadComponent(this, new Uri("ms-appx:///Stimulsoft.Report.Viewer.RT/Export/Native/StiDbfExportSetupPage.xaml"), ComponentResourceLocation.Nested);

			this.appBar = (AppBar)this.FindName("appBar");
			this.buttonExport = (StiButton)this.FindName("buttonExport");
			this.gridRoot = (Grid)this.FindName("gridRoot");
			this.pagesRange = (StiPagesRangeControl)this.FindName("pagesRange");
			this.line1 = (Polyline)this.FindName("line1");
			this.expanderExportSettings = (TextBlock)this.FindName("expanderExportSettings");
			this.checkBoxOpenAfterExport = (ToggleSwitch)this.FindName("checkBoxOpenAfterExport");
			this.labelEncoding = (TextBlock)this.FindName("labelEncoding");
			this.comboBoxEncoding = (ComboBox)this.FindName("comboBoxEncoding");
		}

		/// <summary>
		/// Returns a new array on each call. Its order fixes the indices saved under "Encoding", so
		/// new entries belong at the end.
		/// </summary>
		private static CodePageInfo[] CodePages()
		{
			return new CodePageInfo[]
			       {
				           new CodePageInfo("Default", StiDbfCodePages.Default), 
				           new CodePageInfo("437  U.S. MS-DOS", StiDbfCodePages.Ibm437), 
				           new CodePageInfo("620  Mazovia (Polish) MS-DOS", StiDbfCodePages.Ibm620), 
				           new CodePageInfo("737  Greek MS-DOS (437G)", StiDbfCodePages.Ibm737), 
				           new CodePageInfo("850  International MS-DOS", StiDbfCodePages.Ibm850), 
				           new CodePageInfo("852  Eastern European MS-DOS", StiDbfCodePages.Ibm852), 
				           new CodePageInfo("861  Icelandic MS-DOS", StiDbfCodePages.Ibm861), 
				           new CodePageInfo("865  Nordic MS-DOS", StiDbfCodePages.Ibm865), 
				           new CodePageInfo("866  Russian MS-DOS", StiDbfCodePages.Ibm866), 
				           new CodePageInfo("895  Kamenicky (Czech) MS-DOS", StiDbfCodePages.Ibm895), 
				           new CodePageInfo("857  Turkish MS-DOS", StiDbfCodePages.Ibm857), 
				           new CodePageInfo("1250  EasternEuropean MS-DOS", StiDbfCodePages.Win1250), 
				           new CodePageInfo("1251  Russian Windows", StiDbfCodePages.Win1251), 
				           new CodePageInfo("1252  Windows ANSI", StiDbfCodePages.Win1252), 
				           new CodePageInfo("1253  Greek Windows", StiDbfCodePages.Win1253), 
				           new CodePageInfo("1254  Turkish Windows", StiDbfCodePages.Win1254), 
				           new CodePageInfo("10000  Standard Macintosh", StiDbfCodePages.Mac10000), 
				           new CodePageInfo("10006  Greek Macintosh", StiDbfCodePages.Mac10006), 
				           new CodePageInfo("10007  Russian Macintosh", StiDbfCodePages.Mac10007), 
				           new CodePageInfo("10029  Eastern European Macintosh", StiDbfCodePages.Mac10029)
			           };
		}

		private void Localize()
		{
		    this.expanderExportSettings.Text = StiLocalization.Get("Export", "Settings");
		    this.labelEncoding.Text = StiLocalization.Get("Export", "Encoding");

			this.checkBoxOpenAfterExport.Header = StiLocalization.GetEx("Export", "OpenAfterExport", 7);
			this.checkBoxOpenAfterExport.OnContent = StiLocalization.Get("FormFormatEditor", "nameOn");
			this.checkBoxOpenAfterExport.OffContent = StiLocalization.Get("FormFormatEditor", "nameOff");

			AutomationProperties.SetName(this.buttonExport, StiLocalization.Get("Buttons", "Export"));
		}

		protected override void OnNavigatedTo(NavigationEventArgs e)
		{
			base.OnNavigatedTo(e);

			// Parameter must be an object array holding the export service at index 0 and the
			// report at index 1; any other shape fails the casts here.
			var parameters = (object[])e.Parameter;
			this._exportService = (StiDbfExportService)parameters[0];
			this._report = (StiReport)parameters[1];

            // Starts the page range control at the report's current print page.
            this.pagesRange.CurrentPage = this._report.CurrentPrintPage;
		}

	    private void InitTheme()
	    {
	        this.expanderExportSettings.Style = StiStoreColors.DialogCategoryTextBlockStyle;
	        this.labelEncoding.Style = StiStoreColors.DialogLabelStyle;

	        this.appBar.Background = StiStoreColors.AppBarBackground;
	        this.appBar.BorderBrush = StiStoreColors.HeaderBrush;

            this.line1.Stroke = StiStoreColors.DialogLabelForeground;
        }

        /// <summary>
        /// Releases the references to the named elements and the page content after the base
        /// cleanup.
        /// </summary>
        protected override void Dispose()
		{
			base.Dispose();

		    this.buttonExport = null;
            this.appBar = null;
			this.BottomAppBar = null;

            this.pagesRange = null;

			this.line1 = null;

            this.expanderExportSettings = null;
		    this.labelEncoding = null;
		    this.comboBoxEncoding = null;

            this.gridRoot = null;

			this.Content = null;
		}

		private void SaveSettings()
		{
			StiSettings.Set(this.Name, "OpenAfterExport", this.checkBoxOpenAfterExport.IsOn);
			StiSettings.Set(this.Name, "Encoding", this.comboBoxEncoding.SelectedIndex);
		}

		private async void ButtonExportClick(object sender, RoutedEventArgs e)
		{
			// The service picks the target file from the report name; when it returns null,
			// nothing is exported and the page is left unchanged.
			StorageFile file = await this._exportService.GetFileStream(this._report.ReportName);
			if (file != null)
			{
			    StiExportReportPage.ShowProgressRing(this.gridRoot);
				// The page is disabled while the export runs, so its back button cannot leave it midway.
				this.IsEnabled = false;

				var settings = new StiDbfExportSettings
				               {
				                   PageRange = this.pagesRange.GetPagesRange(),
				                   CodePage = (StiDbfCodePages) ((ComboBoxItem) this.comboBoxEncoding.SelectedItem).Tag,

				                   OpenAfterExport = this.checkBoxOpenAfterExport.IsOn
				               };
				// The progress ring is hidden once this ends; if the export throws, the failure is
				// shown, the page stays and settings are not saved.
				try
				{
					await this._exportService.ExportDbfAsync(this._report, file, settings);
				}
				catch (Exception exception)
				{
					await StiMessageBox.ShowAsync(exception.Message, this.HeaderText, StiMessageBoxButton.Ok);
					return;
				}
				finally
				{
					StiExportReportPage.HideProgressRing(this.gridRoot);
					this.IsEnabled = true;
				}
                // Reached only after a successful export, because the catch returns first; this
                // keeps a failed attempt from overwriting the saved choices.
                this.SaveSettings();

				this.LockGoBack(false);
			}
		}
		#endregion
	}
}

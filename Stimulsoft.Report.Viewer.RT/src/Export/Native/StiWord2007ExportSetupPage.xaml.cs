/*
 * Provides the setup page where a user picks options for exporting a report to a Word document,
 * then runs the export. The constructor loads the XAML, localizes and styles the controls and
 * restores the last saved choices. Navigation hands the page an export service and a report. The
 * Export button asks the service for a target file, builds the settings from the controls and
 * awaits the export. Only an export that finishes without an exception stores the choices back to
 * settings for the next visit.
 */
using System;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Automation;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Navigation;
using Windows.UI.Xaml.Shapes;
using Windows.ApplicationModel;
using Stimulsoft.Report.Export;
using Stimulsoft.Base.Localization;
using Stimulsoft.Helper.RT;
using Stimulsoft.Helper.RT.Controls;
using Stimulsoft.Helper.RT.MessageBox;
using Stimulsoft.Helper.RT.PageNavigation;

namespace Stimulsoft.Report.Viewer.RT.Export.Native
{
    public sealed partial class StiWord2007ExportSetupPage : StiPageNavigation
    {
        /// <summary>
        /// Both fields are null until OnNavigatedTo fills them, so the Export handler relies on
        /// navigation having happened first.
        /// </summary>
        private StiWord2007ExportService _exportService;
        private StiReport _report;
        
        public StiWord2007ExportSetupPage()
        {
            // Must run before Localize and InitTheme, which dereference the control fields this
            // call assigns.
            StiInitializeComponent();

            // In the designer the page stops here, so no localization, theme or stored settings
            // are read.
            if (DesignMode.DesignModeEnabled)
                return;

            // The name is set before the settings reads below because it is the key they use;
            // SaveSettings writes under the same key.
            this.Name = "Word2007ExportSetupPage";

            Localize();
            InitTheme();

            // Each control falls back to the given default when nothing has been stored yet, for
            // example a quality of 75.
            checkBoxOpenAfterExport.IsOn = StiSettings.GetBool(this.Name, "OpenAfterExport", false);
            comboBoxImageResolution.SelectedIndex = StiSettings.GetInt(this.Name, "ImageResolution", 4);
            sliderImageQuality.Value = StiSettings.GetInt(this.Name, "ImageQuality", 75);
            checkBoxUsePageHeadersAndFooters.IsOn = StiSettings.GetBool(this.Name, "UsePageHeadersAndFooters", false);
            checkboxRemoveEmptySpaceAtBottom.IsOn = StiSettings.GetBool(this.Name, "RemoveEmptySpaceAtBottom", true);
        }

        /// <summary>
        /// Loads the XAML at most once, guarded by _contentLoaded, then binds each named element to
        /// its field through FindName.
        /// </summary>
        private void StiInitializeComponent()
        {
            if (_contentLoaded)
                return;

            _contentLoaded = true;
            Application.LoadComponent(this, new Uri("ms-appx:///Stimulsoft.Report.Viewer.RT/Export/Native/StiWord2007ExportSetupPage.xaml"), ComponentResourceLocation.Nested);

            appBar = (AppBar)FindName("appBar");
            buttonExport = (StiButton)FindName("buttonExport");
            gridRoot = (Grid)FindName("gridRoot");
            pagesRange = (StiPagesRangeControl)FindName("pagesRange");
            line1 = (Polyline)FindName("line1");
            expanderExportSettings = (TextBlock)FindName("expanderExportSettings");
            line2 = (Polyline)FindName("line2");
            groupBoxImageQuality = (TextBlock)FindName("groupBoxImageQuality");
            sliderImageQuality = (Slider)FindName("sliderImageQuality");
            checkBoxUsePageHeadersAndFooters = (ToggleSwitch)FindName("checkBoxUsePageHeadersAndFooters");
            checkboxRemoveEmptySpaceAtBottom = (ToggleSwitch)FindName("checkboxRemoveEmptySpaceAtBottom");
            checkBoxOpenAfterExport = (ToggleSwitch)FindName("checkBoxOpenAfterExport");
            label1 = (TextBlock)FindName("label1");
            label2 = (TextBlock)FindName("label2");
            label3 = (TextBlock)FindName("label3");
            label4 = (TextBlock)FindName("label4");
            label5 = (TextBlock)FindName("label5");
            labelImageResolution = (TextBlock)FindName("labelImageResolution");
            comboBoxImageResolution = (ComboBox)FindName("comboBoxImageResolution");
            labelDpi = (TextBlock)FindName("labelDpi");
        }

        protected override Grid RootGrid => gridRoot;

        protected override string HeaderText => StiLocalization.Get("Export", "title");

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);

            // The navigation parameter must be an object array with the service at index 0 and the
            // report at index 1; any other shape makes these casts throw.
            var parameters = (object[])e.Parameter;
            _exportService = (StiWord2007ExportService)parameters[0];
            _report = (StiReport)parameters[1];
            // Starts the page-range control at the page the report is currently on.
            pagesRange.CurrentPage = _report.CurrentPrintPage;
        }

        private void Localize()
        {
            expanderExportSettings.Text = StiLocalization.Get("Export", "Settings");
            groupBoxImageQuality.Text = StiLocalization.Get("Export", "ImageQuality");
            labelImageResolution.Text = StiLocalization.Get("Export", "ImageResolution");
            checkBoxUsePageHeadersAndFooters.Header = StiLocalization.Get("Export", "UsePageHeadersAndFooters");
            checkBoxUsePageHeadersAndFooters.OnContent = StiLocalization.Get("FormFormatEditor", "nameOn");
            checkBoxUsePageHeadersAndFooters.OffContent = StiLocalization.Get("FormFormatEditor", "nameOff");
            checkboxRemoveEmptySpaceAtBottom.Header = StiLocalization.Get("Export", "RemoveEmptySpaceAtBottom");
            // The other two toggles copy their on and off text from the first toggle, so that
            // toggle must be localized first.
            checkboxRemoveEmptySpaceAtBottom.OnContent = checkBoxUsePageHeadersAndFooters.OnContent;
            checkboxRemoveEmptySpaceAtBottom.OffContent = checkBoxUsePageHeadersAndFooters.OffContent;
            checkBoxOpenAfterExport.Header = StiLocalization.GetEx("Export", "OpenAfterExport");
            checkBoxOpenAfterExport.OnContent = checkBoxUsePageHeadersAndFooters.OnContent;
            checkBoxOpenAfterExport.OffContent = checkBoxUsePageHeadersAndFooters.OffContent;            
            // The Export button gets an accessible name for screen readers.
            AutomationProperties.SetName(buttonExport, StiLocalization.Get("Buttons", "Export"));
        }

        private void InitTheme()
        {
            expanderExportSettings.Style = StiStoreColors.DialogCategoryTextBlockStyle;
            labelImageResolution.Style = StiStoreColors.DialogLabelStyle;
            labelDpi.Style = StiStoreColors.DialogLabelStyle;
            groupBoxImageQuality.Style = StiStoreColors.DialogCategoryTextBlockStyle;
            label1.Style = StiStoreColors.DialogLabelStyle;
            label2.Style = StiStoreColors.DialogLabelStyle;
            label3.Style = StiStoreColors.DialogLabelStyle;
            label4.Style = StiStoreColors.DialogLabelStyle;
            label5.Style = StiStoreColors.DialogLabelStyle;
            checkBoxUsePageHeadersAndFooters.Foreground = StiStoreColors.DialogLabelForeground;            
            checkboxRemoveEmptySpaceAtBottom.Foreground = StiStoreColors.DialogLabelForeground;
            line1.Stroke = StiStoreColors.DialogLabelForeground;
            line2.Stroke = StiStoreColors.DialogLabelForeground;

            appBar.Background = StiStoreColors.AppBarBackground;
            appBar.BorderBrush = StiStoreColors.HeaderBrush;
        }

        /// <summary>
        /// After base cleanup, drops the references to the page's controls and its content.
        /// </summary>
        protected override void Dispose()
        {
            base.Dispose();

            buttonExport = null;
            appBar = null;
            BottomAppBar = null;
            pagesRange = null;
            line1 = null;
            expanderExportSettings = null;
            labelImageResolution = null;
            comboBoxImageResolution = null;
            labelDpi = null;
            line2 = null;
            groupBoxImageQuality = null;
            sliderImageQuality = null;
            label1 = null;
            label2 = null;
            label3 = null;
            label4 = null;
            label5 = null;
            checkBoxUsePageHeadersAndFooters = null;
            checkboxRemoveEmptySpaceAtBottom = null;
            gridRoot = null;
            Content = null;
        }

        /// <summary>
        /// Writes the same keys the constructor reads; the slider value is truncated, so 75.6 is
        /// stored as 75.
        /// </summary>
        private void SaveSettings()
        {
            StiSettings.Set(this.Name, "OpenAfterExport", checkBoxOpenAfterExport.IsOn);
            StiSettings.Set(this.Name, "ImageResolution", comboBoxImageResolution.SelectedIndex);
            StiSettings.Set(this.Name, "ImageQuality", (int)sliderImageQuality.Value);
            StiSettings.Set(this.Name, "UsePageHeadersAndFooters", checkBoxUsePageHeadersAndFooters.IsOn);
            StiSettings.Set(this.Name, "RemoveEmptySpaceAtBottom", checkboxRemoveEmptySpaceAtBottom.IsOn);
        }

        private async void ButtonExportClick(object sender, RoutedEventArgs e)
        {
            // A null result means no file was chosen, and the handler then does nothing.
            var file = await _exportService.GetFileStream(_report.ReportName);
            
            if (file != null)
            {
                StiExportReportPage.ShowProgressRing(gridRoot);
                // The page is disabled while the export runs, so its back button cannot leave it
                // midway.
                IsEnabled = false;
                
                // The resolution comes from the selected item's text with any percent sign
                // removed, so an item reading "100%" gives 100. Quality is scaled from the
                // slider's 0 to 100 range to a fraction, so 75 gives 0.75.
                var settings = new StiWord2007ExportSettings
                {
                    PageRange = pagesRange.GetPagesRange(),
                    UsePageHeadersAndFooters = checkBoxUsePageHeadersAndFooters.IsOn,
                    RemoveEmptySpaceAtBottom = checkboxRemoveEmptySpaceAtBottom.IsOn,
                    ImageResolution = float.Parse(((ComboBoxItem)comboBoxImageResolution.SelectedItem).Content.ToString().Replace("%", string.Empty).Trim()),
                    ImageQuality = (float)(sliderImageQuality.Value / 100),                
                    OpenAfterExport = checkBoxOpenAfterExport.IsOn
                };
                                
                try
                {
                    await _exportService.ExportWordAsync(_report, file, settings);
                }
                catch (Exception exception)
                {
                    // A failed export is reported and the page stays, so the user can try again or
                    // go back.
                    await StiMessageBox.ShowAsync(exception.Message, HeaderText, StiMessageBoxButton.Ok);
                    // The return ends the handler before SaveSettings, so settings from a failed
                    // export are not stored.
                    return;
                }
                finally
                {
                    // Runs after success and after the error message alike, restoring the page
                    // before anything else happens.
                    StiExportReportPage.HideProgressRing(gridRoot);
                    IsEnabled = true;
                }
                // Reached only when the export completed, so the stored choices are ones that
                // worked.
                SaveSettings();
                // The page goes back only once the export has finished.
                LockGoBack(false);
            }
        }

    }
}

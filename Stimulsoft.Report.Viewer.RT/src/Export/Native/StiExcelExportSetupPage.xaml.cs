/*
 * Collects Excel export options from the user, remembers them between sessions and runs the
 * export. The navigation parameter supplies the export service and the report. The constructor
 * loads the XAML elements, localizes and themes them, then restores saved option values. On the
 * export button, the page asks the service for a target file, builds settings for the Excel or
 * Excel 2007 service from the controls, and exports asynchronously while a progress ring shows and
 * the page is disabled; options are saved only when no exception is thrown.
 */
using Stimulsoft.Base.Localization;
using Stimulsoft.Helper.RT;
using Stimulsoft.Helper.RT.Controls;
using Stimulsoft.Helper.RT.MessageBox;
using Stimulsoft.Helper.RT.PageNavigation;
using Stimulsoft.Report.Dictionary;
using Stimulsoft.Report.Export;
using System;
using Windows.ApplicationModel;
using Windows.Storage;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Automation;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Navigation;
using Windows.UI.Xaml.Shapes;

namespace Stimulsoft.Report.Viewer.RT.Export.Native
{
    public sealed partial class StiExcelExportSetupPage : StiPageNavigation
    {
        #region Fields

        /// <summary>
        /// Set in OnNavigatedTo from the first navigation parameter; its runtime type picks which
        /// export branch ButtonExportClick runs.
        /// </summary>
        private StiExportService _exportService;
        /// <summary>
        /// Set from the second navigation parameter; supplies the current print page for the range
        /// control and the name passed when requesting the target file.
        /// </summary>
        private StiReport _report;

        #endregion

        #region Properties.Override

        protected override Grid RootGrid
        {
            get { return gridRoot; }
        }

        protected override string HeaderText
        {
            get { return StiLocalization.Get("Export", "title"); }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Reads the selected item's text, removes any percent sign and trims it before parsing, so
        /// an item showing "100%" yields 100. The selected item must be a ComboBoxItem whose
        /// content text is numeric.
        /// </summary>
        private float Resolution
        {
            get
            {
                return float.Parse(((ComboBoxItem)comboBoxImageResolution.SelectedItem).Content.ToString().Replace("%", string.Empty).Trim());
            }
        }

        /// <summary>
        /// Turns the slider value into a fraction, so the default 75 becomes 0.75.
        /// </summary>
        private float ImageQuality
        {
            get
            {
                return (float)(sliderImageQuality.Value / 100);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Loads the XAML at most once, guarded by _contentLoaded, then binds every named element
        /// to its field with FindName. It must run before any other member touches these fields,
        /// which is why the constructor calls it first.
        /// </summary>
        private void StiInitializeComponent()
        {
            if (_contentLoaded) return;
            _contentLoaded = true;

            Application.LoadComponent(this, new Uri("ms-appx:///Stimulsoft.Report.Viewer.RT/Export/Native/StiExcelExportSetupPage.xaml"), ComponentResourceLocation.Nested);

            appBar = (AppBar)FindName("appBar");
            buttonExport = (StiButton)FindName("buttonExport");
            gridRoot = (Grid)FindName("gridRoot");
            pagesRange = (StiPagesRangeControl)FindName("pagesRange");
            line1 = (Polyline)FindName("line1");
            expanderExportSettings = (TextBlock)FindName("expanderExportSettings");
            line2 = (Polyline)FindName("line2");
            groupBoxImageQuality = (TextBlock)FindName("groupBoxImageQuality");
            checkBoxOpenAfterExport = (ToggleSwitch)FindName("checkBoxOpenAfterExport");
            checkBoxExportEachPageToSheet = (ToggleSwitch)FindName("checkBoxExportEachPageToSheet");
            checkBoxExportPageBreaks = (ToggleSwitch)FindName("checkBoxExportPageBreaks");
            checkBoxExportDataOnly = (ToggleSwitch)FindName("checkBoxExportDataOnly");
            checkBoxUseOnePageHeaderAndFooter = (ToggleSwitch)FindName("checkBoxUseOnePageHeaderAndFooter");
            sliderImageQuality = (Slider)FindName("sliderImageQuality");
            label1 = (TextBlock)FindName("label1");
            label2 = (TextBlock)FindName("label2");
            label3 = (TextBlock)FindName("label3");
            label4 = (TextBlock)FindName("label4");
            label5 = (TextBlock)FindName("label5");
            labelImageResolution = (TextBlock)FindName("labelImageResolution");
            comboBoxImageResolution = (ComboBox)FindName("comboBoxImageResolution");
            labelDpi = (TextBlock)FindName("labelDpi");
        }

        /// <summary>
        /// The on/off captions are fetched once for checkBoxExportDataOnly and copied to the other
        /// toggles, so that toggle must be set first.
        /// </summary>
        private void Localize()
        {
            checkBoxExportDataOnly.Header = StiLocalization.Get("Export", "ExportDataOnly");
            checkBoxExportDataOnly.OnContent = StiLocalization.Get("FormFormatEditor", "nameOn");
            checkBoxExportDataOnly.OffContent = StiLocalization.Get("FormFormatEditor", "nameOff");
            checkBoxUseOnePageHeaderAndFooter.Header = StiLocalization.Get("Export", "UseOnePageHeaderAndFooter");
            checkBoxUseOnePageHeaderAndFooter.OnContent = checkBoxExportDataOnly.OnContent;
            checkBoxUseOnePageHeaderAndFooter.OffContent = checkBoxExportDataOnly.OffContent;
            checkBoxExportEachPageToSheet.Header = StiLocalization.Get("Export", "ExportEachPageToSheet");
            checkBoxExportEachPageToSheet.OnContent = checkBoxExportDataOnly.OnContent;
            checkBoxExportEachPageToSheet.OffContent = checkBoxExportDataOnly.OffContent;
            checkBoxExportPageBreaks.Header = StiLocalization.Get("Export", "ExportPageBreaks");
            checkBoxExportPageBreaks.OnContent = checkBoxExportDataOnly.OnContent;
            checkBoxExportPageBreaks.OffContent = checkBoxExportDataOnly.OffContent;
            checkBoxOpenAfterExport.Header = StiLocalization.GetEx("Export", "OpenAfterExport");
            checkBoxOpenAfterExport.OnContent = checkBoxExportDataOnly.OnContent;
            checkBoxOpenAfterExport.OffContent = checkBoxExportDataOnly.OffContent;

            expanderExportSettings.Text = StiLocalization.Get("Export", "Settings");
            groupBoxImageQuality.Text = StiLocalization.Get("Export", "ImageQuality");
            labelImageResolution.Text = StiLocalization.Get("Export", "ImageResolution");

            // Gives the export button an accessible name.
            AutomationProperties.SetName(buttonExport, StiLocalization.Get("Buttons", "Export"));
        }

        /// <summary>
        /// The parameter must be an object array holding the export service at index 0 and the
        /// report at index 1; any other shape makes the casts below throw.
        /// </summary>
        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);

            var parameters = (object[])e.Parameter;
            _exportService = (StiExportService)parameters[0];
            _report = (StiReport)parameters[1];

            // Preselects the report's current print page in the range control.
            pagesRange.CurrentPage = _report.CurrentPrintPage;
        }

        /// <summary>
        /// Applies the shared dialog styles and brushes to labels, toggles, separators and the app
        /// bar.
        /// </summary>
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

            checkBoxExportDataOnly.Foreground = StiStoreColors.DialogLabelForeground;
            checkBoxUseOnePageHeaderAndFooter.Foreground = StiStoreColors.DialogLabelForeground;
            checkBoxExportEachPageToSheet.Foreground = StiStoreColors.DialogLabelForeground;
            checkBoxExportPageBreaks.Foreground = StiStoreColors.DialogLabelForeground;

            line1.Stroke = StiStoreColors.DialogLabelForeground;
            line2.Stroke = StiStoreColors.DialogLabelForeground;
            appBar.Background = StiStoreColors.AppBarBackground;
            appBar.BorderBrush = StiStoreColors.HeaderBrush;
        }

        /// <summary>
        /// After the base cleanup, drops the page's references to its named elements, its bottom
        /// app bar and its content.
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
            checkBoxExportDataOnly = null;
            checkBoxUseOnePageHeaderAndFooter = null;
            checkBoxExportEachPageToSheet = null;
            checkBoxExportPageBreaks = null;
            gridRoot = null;
            Content = null;
        }

        /// <summary>
        /// Stores each option under this page's Name, using the same keys the constructor reads.
        /// Resolution is kept as the combo box index rather than its value, and quality is
        /// truncated to an integer.
        /// </summary>
        private void SaveSettings()
        {
            StiSettings.Set(this.Name, "OpenAfterExport", checkBoxOpenAfterExport.IsOn);
            StiSettings.Set(this.Name, "ImageResolution", comboBoxImageResolution.SelectedIndex);
            StiSettings.Set(this.Name, "ImageQuality", (int)sliderImageQuality.Value);
            StiSettings.Set(this.Name, "ExportDataOnly", checkBoxExportDataOnly.IsOn);
            StiSettings.Set(this.Name, "UseOnePageHeaderAndFooter", checkBoxUseOnePageHeaderAndFooter.IsOn);
            StiSettings.Set(this.Name, "ExportEachPageToSheet", checkBoxExportEachPageToSheet.IsOn);
            StiSettings.Set(this.Name, "ExportPageBreaks", checkBoxExportPageBreaks.IsOn);
        }

        #endregion

        #region Handlers

        /// <summary>
        /// Under the designer, only the XAML is loaded; localization, theming and saved settings
        /// are skipped.
        /// </summary>
        public StiExcelExportSetupPage()
        {
            this.StiInitializeComponent();
            if (DesignMode.DesignModeEnabled) return;
            // Name must be set before the settings are read, since it is the key they are stored
            // under.
            this.Name = "ExcelExportSetupPage";
            Localize();
            InitTheme();

            //Export Settings
            comboBoxImageResolution.SelectedIndex = StiSettings.GetInt(this.Name, "ImageResolution", 4);
            checkBoxOpenAfterExport.IsOn = StiSettings.GetBool(this.Name, "OpenAfterExport");
            // When nothing is saved yet, quality starts at 75 and the resolution combo box at
            // index 4.
            sliderImageQuality.Value = StiSettings.GetInt(this.Name, "ImageQuality", 75);
            checkBoxExportDataOnly.IsOn = StiSettings.GetBool(this.Name, "ExportDataOnly");
            checkBoxUseOnePageHeaderAndFooter.IsOn = StiSettings.GetBool(this.Name, "UseOnePageHeaderAndFooter");
            checkBoxExportEachPageToSheet.IsOn = StiSettings.GetBool(this.Name, "ExportEachPageToSheet");
            checkBoxExportPageBreaks.IsOn = StiSettings.GetBool(this.Name, "ExportPageBreaks");
        }

        /// <summary>
        /// Export report
        /// </summary>
        private async void ButtonExportClick(object sender, RoutedEventArgs e)
        {
            // A null result means no file was obtained, and the click does nothing.
            var file = await _exportService.GetFileStream(_report.ReportName);
            if (file != null)
            {
                // Shows a progress ring over the root grid for the length of the export.
                StiExportReportPage.ShowProgressRing(gridRoot);
                // The page is disabled while the export runs, so its back button cannot leave it
                // midway.
                IsEnabled = false;

                // Errors from building the settings, such as a Resolution that fails to parse, are
                // caught here as well as errors from the export itself.
                try
                {
                    #region Excel
                    // If the service is neither Excel type, the try block ends without exporting,
                    // yet the settings below are still saved.
                    if (_exportService is StiExcelExportService)
                    {
                        // Copies every control value into the settings; GetPagesRange supplies the
                        // range chosen in the range control.
                        var settings = new StiExcelExportSettings
                        {
                            PageRange = this.pagesRange.GetPagesRange(),
                            UseOnePageHeaderAndFooter = checkBoxUseOnePageHeaderAndFooter.IsOn,
                            ExportDataOnly = checkBoxExportDataOnly.IsOn,
                            ExportEachPageToSheet = checkBoxExportEachPageToSheet.IsOn,
                            ExportPageBreaks = checkBoxExportPageBreaks.IsOn,
                            ImageResolution = this.Resolution,
                            ImageQuality = this.ImageQuality,
                            OpenAfterExport = checkBoxOpenAfterExport.IsOn,
                        };

                        await ((StiExcelExportService)_exportService).ExportExcelAsync(_report, file, settings);
                    }
                    #endregion

                    #region Excel2007
                    else if (_exportService is StiExcel2007ExportService)
                    {
                        // Fills the Excel 2007 settings from the same controls as the Excel
                        // branch.
                        var settings2007 = new StiExcel2007ExportSettings
                        {
                            PageRange = this.pagesRange.GetPagesRange(),
                            UseOnePageHeaderAndFooter = checkBoxUseOnePageHeaderAndFooter.IsOn,
                            ExportDataOnly = checkBoxExportDataOnly.IsOn,
                            ExportEachPageToSheet = checkBoxExportEachPageToSheet.IsOn,
                            ExportPageBreaks = checkBoxExportPageBreaks.IsOn,
                            ImageResolution = this.Resolution,
                            ImageQuality = this.ImageQuality,
                            OpenAfterExport = checkBoxOpenAfterExport.IsOn,
                        };

                        await ((StiExcel2007ExportService)_exportService).ExportExcelAsync(_report, file, settings2007);
                    }
                    #endregion
                }
                catch (Exception exception)
                {
                    // A failed export is reported and the page stays, so the user can try again or
                    // go back.
                    await StiMessageBox.ShowAsync(exception.Message, HeaderText, StiMessageBoxButton.Ok);
                    // Leaves before SaveSettings and LockGoBack, after the finally block has
                    // restored the page.
                    return;
                }
                finally
                {
                    // Runs on success and on failure, so the ring is always removed and the page
                    // re-enabled.
                    StiExportReportPage.HideProgressRing(gridRoot);
                    IsEnabled = true;
                }
                // Reached only when no exception was thrown; the saved values become the defaults
                // the next time this page is constructed.
                SaveSettings();
                // LockGoBack is called with false only on this path, not after a failed export.
                LockGoBack(false);
            }
        }

        #endregion
    }
}

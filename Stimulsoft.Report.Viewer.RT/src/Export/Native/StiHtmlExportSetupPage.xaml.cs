/*
 * Shows a page where the user picks HTML export options for a report, then runs the export when
 * the export button is clicked. Navigation hands the page an export service and a report. The
 * click handler turns the control values into an StiHtmlExportSettings object through the Zoom,
 * ImageFormat and ExportMode properties and awaits the service. The control choices are stored
 * under the page Name and are saved again only after an export succeeds.
 */
using System;
using System.Drawing.Imaging;
using Stimulsoft.Base.Drawing;
using Stimulsoft.Helper.RT.PageNavigation;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Navigation;
using Stimulsoft.Report.Export;
using Stimulsoft.Report;
using Stimulsoft.Base.Localization;
using Windows.UI.Xaml.Documents;
using Windows.UI.Xaml.Media;
using Stimulsoft.Helper.RT;
using Windows.UI.Xaml.Media.Imaging;
using Stimulsoft.Report.Viewer.RT;
using Windows.UI.Xaml.Shapes;
using Stimulsoft.Helper.RT.Controls;
using Stimulsoft.Helper.RT.MessageBox;
using Windows.UI.Core;
using Windows.UI.Xaml.Automation;
using Windows.ApplicationModel;
using Windows.Storage;
using Windows.Foundation;
using Stimulsoft.Base;

namespace Stimulsoft.Report.Viewer.RT.Export.Native
{
    public sealed partial class StiHtmlExportSetupPage : StiPageNavigation
    {
        private StiHtmlExportService _exportService;
        private StiReport _report;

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
                return StiLocalization.Get("Export", "title", true);
            }
        }

        private float Zoom
        {
            get
            {
                // Throws if no item is selected, since the cast then gives null.
                string text = (string)(this.comboBoxZoom.SelectedItem as ComboBoxItem).Content;
                // Drops the final character and parses the rest with the current culture: an item
                // reading "150%" gives 150 / 100 = 1.5.
                text = text.Substring(0, text.Length - 1);
                return float.Parse(text) / 100;
            }
        }

        private ImageFormat ImageFormat
        {
            get
            {
                // Any index other than 0 to 2, including -1 when nothing is selected, falls
                // through to PNG.
                switch (this.comboBoxImageFormat.SelectedIndex)
                {
                    case 0:
                        return ImageFormat.Jpeg;
                    case 1:
                        return ImageFormat.Gif;
                    case 2:
                        return ImageFormat.Bmp;
                    default:
                        return ImageFormat.Png;
                }
            }
        }

        private StiHtmlExportMode ExportMode
        {
            get
            {
                // Index 0, and any unmatched index such as -1, gives Table.
                if (this.comboBoxExportMode.SelectedIndex == 1) return StiHtmlExportMode.Span;
                if (this.comboBoxExportMode.SelectedIndex == 2) return StiHtmlExportMode.Div;
                return StiHtmlExportMode.Table;
            }
        }

        public StiHtmlExportSetupPage()
        {
            StiInitializeComponent();
            // In the designer the constructor stops here, so no settings, localization or theme
            // are applied.
            if (DesignMode.DesignModeEnabled) return;

            // Name is the section key for every StiSettings read and write, so it must be set
            // before the restores below.
            this.Name = "HtmlExportSetupPage";
            Localize();
            InitTheme();

            //Restore Settings
            this.checkBoxOpenAfterExport.IsOn = StiSettings.GetBool(this.Name, "OpenAfterExport", false);
            // The stored values are combo-box indices, and each has a default for a first run
            // (Zoom defaults to index 3).
            this.comboBoxZoom.SelectedIndex = StiSettings.GetInt(this.Name, "Zoom", 3);
            this.comboBoxImageFormat.SelectedIndex = StiSettings.GetInt(this.Name, "ImageFormat", 0);
            // Localize already set this index to 0; this later line replaces it with the stored
            // choice.
            this.comboBoxExportMode.SelectedIndex = StiSettings.GetInt(this.Name, "ExportMode", 0);
            this.checkBoxAddPageBreaks.IsOn = StiSettings.GetBool(this.Name, "AddPageBreaks", false);
        }

        /// <summary>
        /// Loads the XAML only once, guarded by _contentLoaded, and then fills the control fields
        /// by name. Until this runs, every control field is null.
        /// </summary>
        private void StiInitializeComponent()
        {
            if (_contentLoaded) return;
            _contentLoaded = true;

            Application.LoadComponent(this, new Uri("ms-appx:///Stimulsoft.Report.Viewer.RT/Export/Native/StiHtmlExportSetupPage.xaml"), ComponentResourceLocation.Nested);

            this.appBar = (AppBar)this.FindName("appBar");
            this.buttonExport = (StiButton)this.FindName("buttonExport");
            this.gridRoot = (Grid)this.FindName("gridRoot");
            this.pagesRange = (StiPagesRangeControl)this.FindName("pagesRange");
            this.line1 = (Polyline)this.FindName("line1");
            this.expanderExportSettings = (TextBlock)this.FindName("expanderExportSettings");
            this.checkBoxAddPageBreaks = (ToggleSwitch)this.FindName("checkBoxAddPageBreaks");
            this.checkBoxOpenAfterExport = (ToggleSwitch)this.FindName("checkBoxOpenAfterExport");
            this.labelZoom = (TextBlock)this.FindName("labelZoom");
            this.comboBoxZoom = (ComboBox)this.FindName("comboBoxZoom");
            this.labelImageFormat = (TextBlock)this.FindName("labelImageFormat");
            this.comboBoxImageFormat = (ComboBox)this.FindName("comboBoxImageFormat");
            this.labelExportMode = (TextBlock)this.FindName("labelExportMode");
            this.comboBoxExportMode = (ComboBox)this.FindName("comboBoxExportMode");
        }

        private void Localize()
        {
            this.labelImageFormat.Text = StiLocalization.Get("Export", "ImageFormat", true);
            this.labelZoom.Text = StiLocalization.Get("Export", "Zoom", true);
            this.expanderExportSettings.Text = StiLocalization.Get("Export", "Settings", true);
            this.labelExportMode.Text = StiLocalization.Get("Export", "ExportMode", true);

            this.checkBoxAddPageBreaks.Header = StiLocalization.Get("Export", "AddPageBreaks", true);

            // Both toggles share one pair of on and off captions.
            this.checkBoxAddPageBreaks.OffContent = this.checkBoxOpenAfterExport.OffContent = StiLocalization.Get("FormFormatEditor", "nameOff", true);
            this.checkBoxAddPageBreaks.OnContent = this.checkBoxOpenAfterExport.OnContent = StiLocalization.Get("FormFormatEditor", "nameOn", true);

            this.checkBoxOpenAfterExport.Header = StiLocalization.GetEx("Export", "OpenAfterExport");

            this.comboBoxExportMode.SelectedIndex = 0;
            AutomationProperties.SetName(this.buttonExport, StiLocalization.Get("Buttons", "Export", true));
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);

            // The navigation parameter must be an object array with the service at index 0 and the
            // report at index 1. Any other shape throws on the cast.
            var parameters = (object[])e.Parameter;
            _exportService = (StiHtmlExportService)parameters[0];
            _report = (StiReport)parameters[1];

            // Sets the page-range control's current page to the report's current print page.
            pagesRange.CurrentPage = _report.CurrentPrintPage;
        }

        private void InitTheme()
        {
            this.expanderExportSettings.Style = StiStoreColors.DialogCategoryTextBlockStyle;

            this.labelZoom.Style = StiStoreColors.DialogLabelStyle;
            this.labelImageFormat.Style = StiStoreColors.DialogLabelStyle;
            this.labelExportMode.Style = StiStoreColors.DialogLabelStyle;

            this.checkBoxAddPageBreaks.Foreground = StiStoreColors.DialogLabelForeground;

            this.line1.Stroke = StiStoreColors.DialogLabelForeground;

            this.appBar.Background = StiStoreColors.AppBarBackground;
            this.appBar.BorderBrush = StiStoreColors.HeaderBrush;
        }

        protected override void Dispose()
        {
            base.Dispose();

            // After the base cleanup, drops this page's references to its named controls, its app
            // bar and its content.
            this.buttonExport = null;
            this.appBar = null;
            this.BottomAppBar = null;
            this.pagesRange = null;
            this.line1 = null;
            this.expanderExportSettings = null;
            this.labelZoom = null;
            this.comboBoxZoom = null;
            this.labelImageFormat = null;
            this.comboBoxImageFormat = null;
            this.labelExportMode = null;
            this.comboBoxExportMode = null;
            this.checkBoxAddPageBreaks = null;
            this.gridRoot = null;
            this.Content = null;
        }

        private void SaveSettings()
        {
            // Indices are saved instead of the derived values, so the constructor can restore them
            // straight into SelectedIndex.
            StiSettings.Set(this.Name, "OpenAfterExport", this.checkBoxOpenAfterExport.IsOn);
            StiSettings.Set(this.Name, "Zoom", this.comboBoxZoom.SelectedIndex);
            StiSettings.Set(this.Name, "ImageFormat", this.comboBoxImageFormat.SelectedIndex);
            StiSettings.Set(this.Name, "ExportMode", this.comboBoxExportMode.SelectedIndex);
            StiSettings.Set(this.Name, "AddPageBreaks", this.checkBoxAddPageBreaks.IsOn);
        }

        private async void ButtonExportClick(object sender, RoutedEventArgs e)
        {
            // A null result means no target file was obtained, and then the click does nothing.
            var file = await _exportService.GetFileStream(_report.ReportName);
            if (file != null)
            {
                // The progress ring is shown and the page disabled before any awaited export work
                // begins.
                StiExportReportPage.ShowProgressRing(gridRoot);
                // The page is disabled while the export runs, so its back button cannot leave it
                // midway.
                this.IsEnabled = false;
                // The options are read from the controls at this moment. Export quality is always
                // High.
                var settings = new StiHtmlExportSettings
                {
                    PageRange = pagesRange.GetPagesRange(),
                    Zoom = Zoom,
                    ImageFormat = ImageFormat,
                    ExportMode = ExportMode,
                    ExportQuality = StiHtmlExportQuality.High,
                    AddPageBreaks = this.checkBoxAddPageBreaks.IsOn,
                    OpenAfterExport = this.checkBoxOpenAfterExport.IsOn
                };

                try
                {
                    await _exportService.ExportHtmlAsync(_report, file, settings);
                }
                catch (Exception exception)
                {
                    // A failed export is reported and the page stays, so the user can try again or
                    // go back.
                    await StiMessageBox.ShowAsync(exception.Message, this.HeaderText, StiMessageBoxButton.Ok);
                    // Leaving here skips saving the settings and going back. The finally block
                    // still runs first.
                    return;
                }
                finally
                {
                    // Runs after both success and failure, so the ring is always removed and the
                    // page is enabled again.
                    StiExportReportPage.HideProgressRing(gridRoot);
                    this.IsEnabled = true;
                }
                // Reached only after a successful export, so a failed attempt leaves the stored
                // choices unchanged.
                this.SaveSettings();
                // Runs after the export finishes and goes back to the page this one was opened
                // from.
                this.LockGoBack(false);
            }
        }
    }
}

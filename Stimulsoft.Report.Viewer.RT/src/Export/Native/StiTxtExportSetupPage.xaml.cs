/*
 * A page that collects plain-text export options from its controls, runs the export and remembers
 * the choices for next time. The constructor loads the XAML, localizes and themes it, fills the
 * encoding list and restores saved values from StiSettings, keyed by the page's Name.
 * OnNavigatedTo then supplies the export service and the report. The export click builds
 * StiTxtExportSettings from the controls and awaits the export. It saves settings only when the
 * export succeeds. Dispose drops the control references so the visual tree can be released.
 */
namespace Stimulsoft.Report.Viewer.RT.Export.Native
{
    using Base.Localization;
    using Helper.RT;
    using Helper.RT.PageNavigation;
    using Export;
    using System;
    using Windows.ApplicationModel;
    using Windows.Storage.Streams;
    using Windows.UI.Xaml;
    using Windows.UI.Xaml.Automation;
    using Windows.UI.Xaml.Controls;
    using Windows.UI.Xaml.Controls.Primitives;
    using Windows.UI.Xaml.Media;
    using Windows.UI.Xaml.Navigation;
    using Windows.UI.Xaml.Shapes;
    using Helper.RT.Controls;
    using Helper.RT.MessageBox;
    using Stimulsoft.Report.Export;

    public sealed partial class StiTxtExportSetupPage : StiPageNavigation
    {
        #region Properties

        /// <summary>
        /// Set from the navigation parameter; it supplies the target file and performs the export,
        /// so both fail if the page is shown without navigation.
        /// </summary>
        private StiTxtExportService _exportService;

        /// <summary>
        /// The report to export; its ReportName is passed when requesting the file, and its
        /// CurrentPrintPage seeds the page-range control.
        /// </summary>
        private StiReport _report;

        /// <summary>
        /// Gives the base page the XAML root grid, the same grid the progress ring is shown over
        /// during export.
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
                return StiLocalization.Get("Export", "title", true);
            }
        }

        /// <summary>
        /// Checks Unicode single first, then double, and falls back to Simple when neither is
        /// checked. Comparing with true treats a null IsChecked as unchecked.
        /// </summary>
        private StiTxtBorderType BorderType
        {
            get
            {
                if (this.radioButtonUnicodeSingle.IsChecked == true) return StiTxtBorderType.UnicodeSingle;
                return this.radioButtonUnicodeDouble.IsChecked == true ?
                    StiTxtBorderType.UnicodeDouble : StiTxtBorderType.Simple;
            }
        }

        /// <summary>
        /// Turns the displayed text of the selection into a scale factor: "150%" loses its percent
        /// sign, parses to 150 and returns 1.5. With no selection it returns 1. If parsing fails,
        /// TryParse overwrites the 1.0 start value with 0, so the result is 0.
        /// </summary>
        private float ZoomX
        {
            get
            {
                if (this.comboBoxZoomX.SelectionBoxItem == null) return 1f;
                var value = 1.0f;
                float.TryParse(this.comboBoxZoomX.SelectionBoxItem.ToString().Replace("%", string.Empty), out value);
                return value / 100;
            }
        }

        /// <summary>
        /// The vertical counterpart of ZoomX, with the same parsing; for example, "50%" gives 0.5.
        /// </summary>
        private float ZoomY
        {
            get
            {
                if (this.comboBoxZoomY.SelectionBoxItem == null) return 1f;
                var value = 1.0f;
                float.TryParse(this.comboBoxZoomY.SelectionBoxItem.ToString().Replace("%", string.Empty), out value);
                return value / 100;
            }
        }

        #endregion

        #region Methods
        /// <summary>
        /// Loads the XAML at most once, guarded by _contentLoaded, then binds each field by name.
        /// It must run before anything touches a control. A field whose name is not found in the
        /// XAML stays null.
        /// </summary>
        private void StiInitializeComponent()
        {
            if (this._contentLoaded) return;
            this._contentLoaded = true;

            Application.LoadComponent(this, new Uri("ms-appx:///Stimulsoft.Report.Viewer.RT/Export/Native/StiTxtExportSetupPage.xaml"), ComponentResourceLocation.Nested);

            this.appBar = (AppBar)this.FindName("appBar");
            this.buttonExport = (StiButton)this.FindName("buttonExport");
            this.gridRoot = (Grid)this.FindName("gridRoot");
            this.pagesRange = (StiPagesRangeControl)this.FindName("pagesRange");
            this.line1 = (Polyline)this.FindName("line1");
            this.expanderExportSettings = (TextBlock)this.FindName("expanderExportSettings");
            this.line2 = (Polyline)this.FindName("line2");
            this.line3 = (Polyline)this.FindName("line3");
            this.checkBoxOpenAfterExport = (ToggleSwitch)this.FindName("checkBoxOpenAfterExport");
            this.labelEncoding = (TextBlock)this.FindName("labelEncoding");
            this.comboBoxEncoding = (ComboBox)this.FindName("comboBoxEncoding");
            this.groupBoxZoom = (TextBlock)this.FindName("groupBoxZoom");
            this.labelX = (TextBlock)this.FindName("labelX");
            this.comboBoxZoomX = (ComboBox)this.FindName("comboBoxZoomX");
            this.labelY = (TextBlock)this.FindName("labelY");
            this.comboBoxZoomY = (ComboBox)this.FindName("comboBoxZoomY");
            this.groupBoxBorderType = (TextBlock)this.FindName("groupBoxBorderType");
            this.radioButtonSimple = (RadioButton)this.FindName("radioButtonSimple");
            this.radioButtonUnicodeSingle = (RadioButton)this.FindName("radioButtonUnicodeSingle");
            this.radioButtonUnicodeDouble = (RadioButton)this.FindName("radioButtonUnicodeDouble");
            this.checkBoxDrawBorder = (ToggleSwitch)this.FindName("checkBoxDrawBorder");
            this.checkBoxCutLongLines = (ToggleSwitch)this.FindName("checkBoxCutLongLines");
            this.checkBoxKillSpaceLines = (ToggleSwitch)this.FindName("checkBoxKillSpaceLines");
            this.checkBoxPutFeedPageCode = (ToggleSwitch)this.FindName("checkBoxPutFeedPageCode");
        }

        /// <summary>
        /// The on and off captions for every switch are copied from the KillSpaceLines switch. Its
        /// captions must therefore be set before the others read them.
        /// </summary>
        private void Localize()
        {
            this.labelEncoding.Text = StiLocalization.Get("Export", "Encoding", true);
            this.groupBoxBorderType.Text = StiLocalization.Get("Export", "TxtBorderType", true);
            this.radioButtonSimple.Content = StiLocalization.Get("Export", "TxtBorderTypeSimple", true);
            this.radioButtonUnicodeSingle.Content = StiLocalization.Get("Export", "TxtBorderTypeSingle", true);
            this.radioButtonUnicodeDouble.Content = StiLocalization.Get("Export", "TxtBorderTypeDouble", true);
            this.checkBoxKillSpaceLines.Header = StiLocalization.Get("Export", "TxtKillSpaceLines", true);
            this.checkBoxKillSpaceLines.OnContent = StiLocalization.Get("FormFormatEditor", "nameOn", true);
            this.checkBoxKillSpaceLines.OffContent = StiLocalization.Get("FormFormatEditor", "nameOff", true);
            this.checkBoxPutFeedPageCode.Header = StiLocalization.Get("Export", "TxtPutFeedPageCode", true);
            this.checkBoxPutFeedPageCode.OnContent = this.checkBoxKillSpaceLines.OnContent;
            this.checkBoxPutFeedPageCode.OffContent = this.checkBoxKillSpaceLines.OffContent;
            this.checkBoxDrawBorder.Header = StiLocalization.Get("Export", "TxtDrawBorder", true);
            this.checkBoxDrawBorder.OnContent = this.checkBoxKillSpaceLines.OnContent;
            this.checkBoxDrawBorder.OffContent = this.checkBoxKillSpaceLines.OffContent;
            this.checkBoxCutLongLines.Header = StiLocalization.Get("Export", "TxtCutLongLines", true);
            this.checkBoxCutLongLines.OnContent = this.checkBoxKillSpaceLines.OnContent;
            this.checkBoxCutLongLines.OffContent = this.checkBoxKillSpaceLines.OffContent;
            this.checkBoxOpenAfterExport.Header = StiLocalization.GetEx("Export", "OpenAfterExport", 7);
            this.checkBoxOpenAfterExport.OnContent = this.checkBoxKillSpaceLines.OnContent;
            this.checkBoxOpenAfterExport.OffContent = this.checkBoxKillSpaceLines.OffContent;
            this.labelX.Text = StiLocalization.Get("Export", "X", true);
            this.labelY.Text = StiLocalization.Get("Export", "Y", true);
            this.groupBoxZoom.Text = StiLocalization.GetEx("Export", "Zoom", 8);
            this.expanderExportSettings.Text = StiLocalization.Get("Export", "Settings", true);
            AutomationProperties.SetName(this.buttonExport, StiLocalization.Get("Buttons", "Export", true));
        }

        /// <summary>
        /// Expects the navigation parameter to be an object array holding the service at index 0
        /// and the report at index 1. Any other shape throws an invalid cast or index error here.
        /// </summary>
        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);
            var parameters = (object[])e.Parameter;
            this._exportService = (StiTxtExportService)parameters[0];
            this._report = (StiReport)parameters[1];
            this.pagesRange.CurrentPage = this._report.CurrentPrintPage;
        }

        /// <summary>
        /// Applies the shared dialog brushes and text styles to labels, switches, radio buttons,
        /// separator lines and the app bar.
        /// </summary>
        private void InitTheme()
        {
            this.expanderExportSettings.Style = StiStoreColors.DialogCategoryTextBlockStyle;
            this.checkBoxKillSpaceLines.Foreground =  StiStoreColors.DialogLabelForeground;
            this.checkBoxPutFeedPageCode.Foreground =  StiStoreColors.DialogLabelForeground;
            this.checkBoxDrawBorder.Foreground =  StiStoreColors.DialogLabelForeground;
            this.checkBoxCutLongLines.Foreground =  StiStoreColors.DialogLabelForeground;
            this.groupBoxBorderType.Style =  StiStoreColors.DialogCategoryTextBlockStyle;
            this.radioButtonSimple.Foreground =  StiStoreColors.DialogLabelForeground;
            this.radioButtonUnicodeSingle.Foreground =  StiStoreColors.DialogLabelForeground;
            this.radioButtonUnicodeDouble.Foreground =  StiStoreColors.DialogLabelForeground;
            this.groupBoxZoom.Style =  StiStoreColors.DialogCategoryTextBlockStyle;
            this.labelX.Style =  StiStoreColors.DialogLabelStyle;
            this.labelY.Style =  StiStoreColors.DialogLabelStyle;
            this.labelEncoding.Style =  StiStoreColors.DialogCategoryTextBlockStyle;
            this.line1.Stroke = StiStoreColors.DialogLabelForeground;
            this.line2.Stroke = StiStoreColors.DialogLabelForeground;
            this.line3.Stroke = StiStoreColors.DialogLabelForeground;
            this.appBar.Background = StiStoreColors.AppBarBackground;
            this.appBar.BorderBrush = StiStoreColors.HeaderBrush;
        }

        /// <summary>
        /// Runs the base cleanup first, then clears control references, the bottom app bar and
        /// Content. After this, any member that reads a control would hit null.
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
            this.checkBoxKillSpaceLines = null;
            this.checkBoxPutFeedPageCode = null;
            this.checkBoxDrawBorder = null;
            this.checkBoxCutLongLines = null;
            this.line2 = null;
            this.groupBoxBorderType = null;
            this.radioButtonSimple = null;
            this.radioButtonUnicodeSingle = null;
            this.radioButtonUnicodeDouble = null;
            this.groupBoxZoom = null;
            this.labelX = null;
            this.comboBoxZoomX = null;
            this.labelY = null;
            this.comboBoxZoomY = null;
            this.line3 = null;
            this.labelEncoding = null;
            this.comboBoxEncoding = null;
            this.gridRoot = null;                        
            this.Content = null;
        }

        /// <summary>
        /// Stores the switches as booleans and the combo boxes as selected indexes, not values,
        /// under the page's Name. The constructor reads them back with the same keys, so the key
        /// strings in both places must match.
        /// </summary>
        private void SaveSettings()
        {
            StiSettings.Set(this.Name, "OpenAfterExport", this.checkBoxOpenAfterExport.IsOn);
            StiSettings.Set(this.Name, "KillSpaceLines", this.checkBoxKillSpaceLines.IsOn);
            StiSettings.Set(this.Name, "PutFeedPageCode", this.checkBoxPutFeedPageCode.IsOn);
            StiSettings.Set(this.Name, "DrawBorder", this.checkBoxDrawBorder.IsOn);
            StiSettings.Set(this.Name, "CutLongLines", this.checkBoxCutLongLines.IsOn);
            StiSettings.Set(this.Name, "ZoomX", this.comboBoxZoomX.SelectedIndex);
            StiSettings.Set(this.Name, "ZoomY", this.comboBoxZoomY.SelectedIndex);
            StiSettings.Set(this.Name, "Encoding", this.comboBoxEncoding.SelectedIndex);
        }
        #endregion

        /// <summary>
        /// Awaits the file first. If the service returns none, the click ends before the page is
        /// disabled or any setting is read.
        /// </summary>
        private async void ButtonExportClick(object sender, RoutedEventArgs e)
        {
            var file = await this._exportService.GetFileStream(this._report.ReportName);
            if (file == null) return;

            // The ring is hidden once the export ends; if the export throws, the failure is shown
            // and the settings save is skipped. The page is disabled meanwhile, so its back button
            // cannot leave it midway.
            StiExportReportPage.ShowProgressRing(gridRoot);
            IsEnabled = false;

            // Every option is read from the controls at click time. Zoom goes through the ZoomX
            // and ZoomY parsing, so a "200%" selection becomes 2.
            StiTxtExportSettings settings = new StiTxtExportSettings();
            settings.PageRange = this.pagesRange.GetPagesRange();
            // The combo holds the UnicodeEncoding values added in the constructor, so the selected
            // item unboxes straight to the enum.
            settings.Encoding = (UnicodeEncoding)this.comboBoxEncoding.SelectedItem;
            settings.DrawBorder = this.checkBoxDrawBorder.IsOn;
            settings.BorderType = this.BorderType;
            settings.KillSpaceLines = this.checkBoxKillSpaceLines.IsOn;
            settings.PutFeedPageCode = this.checkBoxPutFeedPageCode.IsOn;
            settings.CutLongLines = this.checkBoxCutLongLines.IsOn;
            settings.ZoomX = this.ZoomX;
            settings.ZoomY = this.ZoomY;
            settings.OpenAfterExport = this.checkBoxOpenAfterExport.IsOn;

            // A failure is reported in a message box titled with the page header.
            try
            {
                await _exportService.ExportTxtAsync(_report, file, settings);
            }
            catch (Exception exception)
            {
                await StiMessageBox.ShowAsync(exception.Message, HeaderText, StiMessageBoxButton.Ok);
                // Returning here skips SaveSettings and LockGoBack, while the finally block still
                // hides the ring and re-enables the page.
                return;
            }
            finally
            {
                StiExportReportPage.HideProgressRing(gridRoot);
                IsEnabled = true;
            }

            // Reached only after a successful export, so a failed attempt never overwrites the
            // remembered options.
            SaveSettings();
            LockGoBack(false);
        }

        /// <summary>
        /// The component is loaded before the design-mode check, so the designer still gets its
        /// controls.
        /// </summary>
        public StiTxtExportSetupPage()
        {
            this.StiInitializeComponent();

            // In the designer, the page stops here without localization, theming or settings.
            if (DesignMode.DesignModeEnabled) return;

            // The Name must be set before any settings are read, because it is the key under which
            // they are stored.
            this.Name = "TxtExportSetupPage";
            Localize();
            InitTheme();

            // The order of these items gives each saved index its meaning: 0 is UTF-16 big-endian,
            // 1 is little-endian and 2 is UTF-8. A saved index depends on this order staying the
            // same.
            this.comboBoxEncoding.Items.Add(UnicodeEncoding.Utf16BE);
            this.comboBoxEncoding.Items.Add(UnicodeEncoding.Utf16LE);
            this.comboBoxEncoding.Items.Add(UnicodeEncoding.Utf8);

            this.checkBoxOpenAfterExport.IsOn = StiSettings.GetBool(this.Name, "OpenAfterExport", false);
            this.checkBoxKillSpaceLines.IsOn = StiSettings.GetBool(this.Name, "KillSpaceLines", true);
            this.checkBoxPutFeedPageCode.IsOn = StiSettings.GetBool(this.Name, "PutFeedPageCode", true);
            this.checkBoxDrawBorder.IsOn = StiSettings.GetBool(this.Name, "DrawBorder", true);
            this.checkBoxCutLongLines.IsOn = StiSettings.GetBool(this.Name, "CutLongLines", true);
            // The zoom combos have no items added here, so index 3 refers to an entry defined in
            // the XAML.
            this.comboBoxZoomX.SelectedIndex = StiSettings.GetInt(this.Name, "ZoomX", 3);
            this.comboBoxZoomY.SelectedIndex = StiSettings.GetInt(this.Name, "ZoomY", 3);
            // The default index 2 selects UTF-8. It works only because the items were added just
            // above, before this selection is restored.
            this.comboBoxEncoding.SelectedIndex = StiSettings.GetInt(this.Name, "Encoding", 2);
        }
    }
}

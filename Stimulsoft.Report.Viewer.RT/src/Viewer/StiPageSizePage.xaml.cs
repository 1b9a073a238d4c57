/*
 * Edits the size, margins and orientation of one report page in the viewer. Navigation supplies
 * the page and its report; the page's values fill the text boxes, and a snapshot of them is kept
 * for later scaling. Choosing a paper size or flipping orientation rewrites the text boxes. OK
 * validates all six numbers, writes them to the page, then either rebuilds the report from its
 * template or changes the rendered pages in place. OnNavigatedTo must run before OK, because OK
 * and ApplyResult use the page, report and snapshot it stores.
 */
using System;
using System.Drawing.Printing;
using Windows.ApplicationModel;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Navigation;
using Windows.UI.Xaml.Shapes;
using Stimulsoft.Helper.RT;
using Stimulsoft.Base.Localization;
using Stimulsoft.Helper.RT.PageNavigation;
using Stimulsoft.Helper.RT.Controls;
using Stimulsoft.Report.Components;
using Stimulsoft.Helper.RT.Helpers;

namespace Stimulsoft.Report.Viewer.RT.Viewer
{
    sealed partial class StiPageSizePage : StiPageNavigation
    {
        #region Fields

        /// <summary>
        /// Page being edited; OK writes the new values into it first, and ApplyResult then copies
        /// them from here to other pages.
        /// </summary>
        private StiPage _currentPage;
        private StiReport _report;
        /// <summary>
        /// Snapshot taken in OnNavigatedTo before any edit. ApplyResult divides the new size by
        /// these values to get scale ratios, and restores these margins when scaling follows an
        /// orientation change.
        /// </summary>
        private double _lastPageWidth;
        private double _lastPageHeight;
        private StiMargins _lastMargins;
        private StiPageOrientation _lastOrientation;
        /// <summary>
        /// Created on the first invalid entry in CheckValue, added to gridRoot once and reused
        /// after that.
        /// </summary>
        private StiErrorPanelControl _errorPanel;

        #endregion

        #region Properties

        protected override Grid RootGrid
        {
            get { return gridRoot; }
        }

        protected override string HeaderText
        {
            get
            {
                return StiLocalization.Get("FormTitles", "PageSizeForm");
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Loads the XAML only once, guarded by _contentLoaded, then binds each named element by
        /// FindName. A field name that does not match an element name in the XAML leaves that field
        /// null, and a mismatched element type throws on the cast.
        /// </summary>
        private void StiInitializeComponent()
        {
            if (_contentLoaded) return;
            _contentLoaded = true;

            Application.LoadComponent(this, new Uri("ms-appx:///Stimulsoft.Report.Viewer.RT/Viewer/StiPageSizePage.xaml"), ComponentResourceLocation.Nested);

            appBar = (AppBar)FindName("appBar");
            buttonOk = (StiButton)FindName("buttonOk");
            gridRoot = (Grid)FindName("gridRoot");
            line1 = (Polyline)FindName("line1");
            labelGroupBoxOrientation = (TextBlock)FindName("labelGroupBoxOrientation");
            line2 = (Polyline)FindName("line2");
            line3 = (Polyline)FindName("line3");
            labelGroupApplyTo = (TextBlock)FindName("labelGroupApplyTo");
            line4 = (Polyline)FindName("line4");
            checkBoxScaleContent = (ToggleSwitch)FindName("checkBoxScaleContent");
            checkBoxRebuildReport = (ToggleSwitch)FindName("checkBoxRebuildReport");
            radioApplyToAll = (RadioButton)FindName("radioApplyToAll");
            radioApplyToCurrentPage = (RadioButton)FindName("radioApplyToCurrentPage");
            labelGroupBoxMargins = (TextBlock)FindName("labelGroupBoxMargins");
            labelLeft = (TextBlock)FindName("labelLeft");
            textBoxLeft = (TextBox)FindName("textBoxLeft");
            labelTop = (TextBlock)FindName("labelTop");
            textBoxTop = (TextBox)FindName("textBoxTop");
            labelRight = (TextBlock)FindName("labelRight");
            textBoxRight = (TextBox)FindName("textBoxRight");
            labelBottom = (TextBlock)FindName("labelBottom");
            textBoxBottom = (TextBox)FindName("textBoxBottom");
            radioPortrait = (RadioButton)FindName("radioPortrait");
            radioLandscape = (RadioButton)FindName("radioLandscape");
            labelGroupBoxPaper = (TextBlock)FindName("labelGroupBoxPaper");
            labelSize = (TextBlock)FindName("labelSize");
            comboBoxSize = (ComboBox)FindName("comboBoxSize");
            labelWidth = (TextBlock)FindName("labelWidth");
            textBoxWidth = (TextBox)FindName("textBoxWidth");
            labelHeight = (TextBlock)FindName("labelHeight");
            textBoxHeight = (TextBox)FindName("textBoxHeight");
        }

        /// <summary>
        /// Item 0 is a custom entry built from the current page size, so the fallback always shows
        /// the page's own dimensions. A standard size is selected only when both width and height
        /// match exactly, and a later match replaces an earlier one.
        /// </summary>
        private void Scan()
        {
            comboBoxSize.Items.Add(new PaperSize(_currentPage.PageWidth, _currentPage.PageHeight));

            foreach (var ps in PaperSize.PaperSizes)
            {
                comboBoxSize.Items.Add(ps);
                if ((_currentPage.PageWidth == ps.Width) && (_currentPage.PageHeight == ps.Height))
                    comboBoxSize.SelectedIndex = comboBoxSize.Items.Count - 1;
            }
            if (comboBoxSize.SelectedIndex == -1) comboBoxSize.SelectedIndex = 0;
        }

        private void InitTheme()
        {
            // Category styles
            labelGroupBoxOrientation.Style = StiStoreColors.DialogCategoryTextBlockStyle;
            //Action Style
            radioLandscape.Foreground =
            radioPortrait.Foreground =
            line1.Stroke = line2.Stroke = line3.Stroke = line4.Stroke = 
            radioApplyToAll.Foreground = radioApplyToCurrentPage.Foreground =
            checkBoxScaleContent.Foreground = 
            checkBoxRebuildReport.Foreground = StiStoreColors.DialogLabelForeground;
            // App bar Style
            appBar.Background = StiStoreColors.AppBarBackground;
            appBar.BorderBrush = StiStoreColors.HeaderBrush;

            // Paper style
            labelGroupBoxPaper.Style = StiStoreColors.DialogCategoryTextBlockStyle;
            // Size Style
            labelSize.Style = StiStoreColors.DialogLabelStyle;
            // Width Style
            labelWidth.Style = StiStoreColors.DialogLabelStyle;
            // Height Style
            labelHeight.Style = StiStoreColors.DialogLabelStyle;

            // Margins Style
            labelGroupBoxMargins.Style = StiStoreColors.DialogCategoryTextBlockStyle;
            // Left Style
            labelLeft.Style = StiStoreColors.DialogLabelStyle;
            // Top Style
            labelTop.Style = StiStoreColors.DialogLabelStyle;
            // Right Style
            labelRight.Style = StiStoreColors.DialogLabelStyle;
            // Bottom Style
            labelBottom.Style = StiStoreColors.DialogLabelStyle;

            // Category styles
            labelGroupApplyTo.Style = StiStoreColors.DialogCategoryTextBlockStyle;
        }

        /// <summary>
        /// Returns false if parsing failed or the value is out of range. With lessThanEqual set,
        /// zero and negative values are rejected, so a page width of "0" fails; otherwise only
        /// negatives are rejected, so a margin of "0" passes. On failure the error panel points at
        /// the text box and is given the page's current value as the default.
        /// </summary>
        private Boolean CheckValue(Boolean result, double outValue, String propName, TextBox textBox, Boolean lessThanEqual, object defaultValue)
        {
            bool isValid = true;
            if (!result || (lessThanEqual ? outValue <= 0 : outValue < 0))
            {
                isValid = false;
                if (_errorPanel == null)
                {
                    _errorPanel = new StiErrorPanelControl();
                    gridRoot.Children.Add(_errorPanel);
                }
                String message = String.Format("The property value '{0}' is not correct.", propName);
                _errorPanel.SetErrorInformation(textBox, defaultValue, message);
                _errorPanel.AnimateTo(1);
            }
            return isValid;
        }
        #endregion

        #region Overrides

        /// <summary>
        /// Expects e.Parameter to be an object array holding the page at index 0 and the report at
        /// index 1.
        /// </summary>
        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);

            Object[] args = e.Parameter as Object[];

            _currentPage = args[0] as StiPage;
            _report = args[1] as StiReport;
            _lastPageWidth = _currentPage.PageWidth;
            _lastPageHeight = _currentPage.PageHeight;
            _lastMargins = _currentPage.Margins;
            _lastOrientation = _currentPage.Orientation;

            // ApplyResult checks IsEnabled as well as IsOn, so a disabled toggle always sends it
            // down the rendered-pages path.
            checkBoxRebuildReport.IsEnabled = !_currentPage.Report.IsDocument;

            // The radio buttons are checked before the handlers are attached, so setting the
            // initial state does not swap the width, height and margin texts.
            if (_currentPage.Orientation == StiPageOrientation.Portrait) radioPortrait.IsChecked = true;
            if (_currentPage.Orientation == StiPageOrientation.Landscape) radioLandscape.IsChecked = true;
            radioPortrait.Checked += ButtonOrientationToggled;
            radioLandscape.Checked += ButtonOrientationToggled;

            textBoxWidth.Text = _currentPage.PageWidth.ToString();
            textBoxHeight.Text = _currentPage.PageHeight.ToString();

            textBoxLeft.Text = _currentPage.Margins.Left.ToString();
            textBoxRight.Text = _currentPage.Margins.Right.ToString();
            textBoxTop.Text = _currentPage.Margins.Top.ToString();
            textBoxBottom.Text = _currentPage.Margins.Bottom.ToString();

            // The handler is attached before Scan, so Scan's selection writes the chosen item's
            // width and height into the text boxes.
            comboBoxSize.SelectionChanged += ComboBoxSizeSelectionChanged;
            Scan();

            radioApplyToAll.IsChecked = true;
        }

        /// <summary>
        /// Calls the base first, then clears the references to the controls and to the page
        /// content.
        /// </summary>
        protected override void Dispose()
        {
            base.Dispose();

            appBar = null;
            BottomAppBar= null;
            comboBoxSize = null;
            textBoxWidth = null;
            textBoxHeight = null;
            line1 = null;
            labelGroupBoxOrientation = null;
            radioPortrait = null;
            radioLandscape = null;
            textBoxLeft = null;
            textBoxTop = null;
            textBoxRight = null;
            textBoxBottom = null;
            line3 = null;
            line4 = null;
            radioApplyToAll = null;
            radioApplyToCurrentPage = null;
            checkBoxScaleContent = null;
            checkBoxRebuildReport = null;

            _errorPanel = null;
            gridRoot = null;
            Content = null;
        }

        #endregion

        public StiPageSizePage()
        {
            StiInitializeComponent();

            // In the designer only the XAML is loaded; localization, theming and input scopes are
            // skipped.
            if (DesignMode.DesignModeEnabled) return;
            
            Localize();
            InitTheme();

            textBoxWidth.InputScope = StiInputScopeHelpers.Number;
            textBoxHeight.InputScope = StiInputScopeHelpers.Number;

            textBoxLeft.InputScope = StiInputScopeHelpers.Number;
            textBoxTop.InputScope = StiInputScopeHelpers.Number;
            textBoxRight.InputScope = StiInputScopeHelpers.Number;
            textBoxBottom.InputScope = StiInputScopeHelpers.Number;
        }

        private void Localize()
        {
            //caption
            Windows.UI.Xaml.Automation.AutomationProperties.SetName(buttonOk, StiLocalization.GetEx("Buttons", "Ok", StiLocalization.Direction.Horizontal));

            //GroupBox Size
            labelGroupBoxPaper.Text = StiLocalization.Get("PropertyMain", "Paper");
            labelSize.Text = StiLocalization.Get("PropertyMain", "Size");
            labelWidth.Text = StiLocalization.Get("FormPageSetup", "Width");
            labelHeight.Text = StiLocalization.Get("FormPageSetup", "Height");

            //GroupBox Orientation
            labelGroupBoxOrientation.Text = StiLocalization.Get("PropertyMain", "Orientation");
            radioPortrait.Content = StiLocalization.Get("FormPageSetup", "PageOrientationPortrait");
            radioLandscape.Content = StiLocalization.Get("FormPageSetup", "PageOrientationLandscape");

            //GroupBox Margins
            labelGroupBoxMargins.Text = StiLocalization.Get("PropertyMain", "Margins");
            labelLeft.Text = StiLocalization.Get("FormPageSetup", "Left");
            labelTop.Text = StiLocalization.Get("FormPageSetup", "Top");
            labelRight.Text = StiLocalization.Get("FormPageSetup", "Right");
            labelBottom.Text = StiLocalization.Get("FormPageSetup", "Bottom");

            //GroupBox ApplyTo
            labelGroupApplyTo.Text = StiLocalization.Get("FormPageSetup", "ApplyTo");
            checkBoxScaleContent.Header = StiLocalization.Get("FormPageSetup", "ScaleContent");
            checkBoxScaleContent.OnContent = StiLocalization.Get("FormFormatEditor", "nameOn");
            checkBoxScaleContent.OffContent = StiLocalization.Get("FormFormatEditor", "nameOff");
            
            checkBoxRebuildReport.Header = StiLocalization.Get("FormPageSetup", "RebuildReport");
            // The rebuild toggle uses the same On/Off text as the scale toggle, so this must run
            // after that toggle's text is set.
            checkBoxRebuildReport.OnContent = checkBoxScaleContent.OnContent;
            checkBoxRebuildReport.OffContent = checkBoxScaleContent.OffContent;
        }

        /// <summary>
        /// The method is async void and OK does not await it, so LockGoBack in ButtonOkClick runs
        /// before a rebuild render finishes. The rebuild path returns early; the other path works
        /// on RenderedPages.
        /// </summary>
        private async void ApplyResult()
        {
            if (checkBoxRebuildReport.IsEnabled && checkBoxRebuildReport.IsOn)
            {
                foreach (StiPage page in _report.Pages)
                {
                    // With "current page" selected, only the template page whose Name matches the
                    // edited page is changed, and the break below stops after that first match.
                    if (page.Name != _currentPage.Name && radioApplyToAll.IsChecked != true) continue;

                    page.Orientation = _currentPage.Orientation;
                    page.Width = _currentPage.Width;
                    page.Height = _currentPage.Height;
                    page.Margins = new StiMargins(_currentPage.Margins.Left, _currentPage.Margins.Right, _currentPage.Margins.Top, _currentPage.Margins.Bottom);

                    if (radioApplyToAll.IsChecked != true) break;
                }

                // Clears IsRendered and then renders again, so the template changes above appear
                // in the output.
                _report.IsRendered = false;
                await _report.RenderAsync();
                return;
            }

            //With scaling
            if (checkBoxScaleContent.IsOn)
            {
                // Scaling after an orientation change puts back the margins from navigation time.
                // This replaces the rotated margins that the OK handler took from the text boxes.
                if (_lastOrientation != _currentPage.Orientation)
                {
                    _currentPage.Margins = new StiMargins(_lastMargins.Left, _lastMargins.Right, _lastMargins.Top, _lastMargins.Bottom);
                }
            }

            if (radioApplyToAll.IsChecked == true)
            {
                // Each page gets its own new StiMargins, so no two pages share one margins
                // instance.
                foreach (StiPage page in _report.RenderedPages)
                {
                    if (page == _currentPage) continue;

                    page.Orientation = _currentPage.Orientation;
                    page.Margins = new StiMargins(_currentPage.Margins.Left, _currentPage.Margins.Right, _currentPage.Margins.Top, _currentPage.Margins.Bottom);
                    page.Width = _currentPage.Width;
                    page.Height = _currentPage.Height;

                }
            }

            if (checkBoxScaleContent.IsOn)
            {
                // Example: a page changed from 210×297 to 297×210 gives ratioWidth ≈ 1.414 and
                // ratioHeight ≈ 0.707. With "apply to all", every rendered page is resized, the
                // edited page included.
                double ratioWidth = _currentPage.PageWidth / _lastPageWidth;
                double ratioHeight = _currentPage.PageHeight / _lastPageHeight;
                if (radioApplyToAll.IsChecked == true)
                {
                    foreach (StiPage page in _report.RenderedPages)
                    {
                        page.ResizePage(ratioWidth, ratioHeight);
                    }
                }
                else
                {
                    _currentPage.ResizePage(ratioWidth, ratioHeight);
                }
            }
        }

       
        /// <summary>
        /// Fires when either radio becomes checked. It swaps the width and height texts and rotates
        /// the margins. Example: L=1, R=2, T=3, B=4 becomes L=3, R=4, T=2, B=1 on the switch to
        /// landscape. The portrait branch maps these back to L=1, R=2, T=3, B=4, so a round trip
        /// restores the original values.
        /// </summary>
        private void ButtonOrientationToggled(object sender, RoutedEventArgs e)
        {
            String l = textBoxLeft.Text;
            String r = textBoxRight.Text;
            String t = textBoxTop.Text;
            String b = textBoxBottom.Text;

            String tmp = textBoxHeight.Text;
            textBoxHeight.Text = textBoxWidth.Text;
            textBoxWidth.Text = tmp;

            if (radioPortrait.IsChecked != true)
            {
                textBoxLeft.Text = t;
                textBoxRight.Text = b;
                textBoxTop.Text = r;
                textBoxBottom.Text = l;
            }
            else
            {
                textBoxLeft.Text = b;
                textBoxRight.Text = t;
                textBoxTop.Text = l;
                textBoxBottom.Text = r;
            }
        }

        private void ComboBoxSizeSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Ignores a cleared selection (index -1); otherwise it overwrites the width and height
            // texts with the chosen paper size.
            if (comboBoxSize.SelectedIndex == -1) return;
            PaperSize ps = comboBoxSize.SelectedItem as PaperSize;
            textBoxWidth.Text = ps.Width.ToString();
            textBoxHeight.Text = ps.Height.ToString();
        }

        private void ButtonOkClick(object sender, RoutedEventArgs e)
        {
            // Hides any error left over from a previous attempt before validating again.
            if (_errorPanel != null) _errorPanel.AnimateTo(0);
            double outValue = 0;
            Boolean result;
            double width = 0, height = 0, left = 0, right = 0, top = 0, bottom = 0;

            // TryParse uses the current culture, the same one ToString used to fill the boxes, so
            // values shown unchanged parse back.
            result = Double.TryParse(textBoxWidth.Text, out outValue);
            // The fields are checked in order: width, height, left, right, top, bottom. The first
            // invalid one shows the error and returns, so the page is changed only when all six
            // are valid.
            if (CheckValue(result, outValue, "PageWidth", textBoxWidth, true, _currentPage.PageWidth)) width = outValue;
            else return;

            result = Double.TryParse(textBoxHeight.Text, out outValue);
            if (CheckValue(result, outValue, "PageHeight", textBoxHeight, true, _currentPage.PageHeight)) height = outValue;
            else return;

            result = Double.TryParse(textBoxLeft.Text, out outValue);
            if (CheckValue(result, outValue, "Margins.Left", textBoxLeft, false, _currentPage.Margins.Left)) left = outValue;
            else return;

            result = Double.TryParse(textBoxRight.Text, out outValue);
            if (CheckValue(result, outValue, "Margins.Right", textBoxRight, false, _currentPage.Margins.Right)) right = outValue;
            else return;

            result = Double.TryParse(textBoxTop.Text, out outValue);
            if (CheckValue(result, outValue, "Margins.Top", textBoxTop, false, _currentPage.Margins.Top)) top = outValue;
            else return;

            result = Double.TryParse(textBoxBottom.Text, out outValue);
            if (CheckValue(result, outValue, "Margins.Bottom", textBoxBottom, false, _currentPage.Margins.Bottom)) bottom = outValue;
            else return;

            // Written here, before ApplyResult, because ApplyResult reads the new values from
            // _currentPage.
            _currentPage.Orientation = radioPortrait.IsChecked == true ? StiPageOrientation.Portrait : StiPageOrientation.Landscape;
            _currentPage.PageWidth = width;
            _currentPage.PageHeight = height;
            _currentPage.Margins = new StiMargins(left, right, top, bottom);

            ApplyResult();

            LockGoBack(false);
        }
    }
}

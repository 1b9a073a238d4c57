// Written by hand in place of the UWP XAML compiler's part for StiTxtExportSetupPage.xaml (no such compiler here; the page loads its XAML itself).
namespace Stimulsoft.Report.Viewer.RT.Export.Native
{
    partial class StiTxtExportSetupPage : global::Windows.UI.Xaml.Markup.IComponentConnector
    {
        private global::Windows.UI.Xaml.Controls.AppBar appBar;
        private global::Stimulsoft.Helper.RT.Controls.StiButton buttonExport;
        private global::Windows.UI.Xaml.Controls.Grid gridRoot;
        private global::Stimulsoft.Report.Viewer.RT.Export.StiPagesRangeControl pagesRange;
        private global::Windows.UI.Xaml.Shapes.Polyline line1;
        private global::Windows.UI.Xaml.Controls.TextBlock expanderExportSettings;
        private global::Windows.UI.Xaml.Shapes.Polyline line2;
        private global::Windows.UI.Xaml.Shapes.Polyline line3;
        private global::Windows.UI.Xaml.Controls.ToggleSwitch checkBoxOpenAfterExport;
        private global::Windows.UI.Xaml.Controls.TextBlock labelEncoding;
        private global::Windows.UI.Xaml.Controls.ComboBox comboBoxEncoding;
        private global::Windows.UI.Xaml.Controls.TextBlock groupBoxZoom;
        private global::Windows.UI.Xaml.Controls.TextBlock labelX;
        private global::Windows.UI.Xaml.Controls.ComboBox comboBoxZoomX;
        private global::Windows.UI.Xaml.Controls.TextBlock labelY;
        private global::Windows.UI.Xaml.Controls.ComboBox comboBoxZoomY;
        private global::Windows.UI.Xaml.Controls.TextBlock groupBoxBorderType;
        private global::Windows.UI.Xaml.Controls.RadioButton radioButtonSimple;
        private global::Windows.UI.Xaml.Controls.RadioButton radioButtonUnicodeSingle;
        private global::Windows.UI.Xaml.Controls.RadioButton radioButtonUnicodeDouble;
        private global::Windows.UI.Xaml.Controls.ToggleSwitch checkBoxDrawBorder;
        private global::Windows.UI.Xaml.Controls.ToggleSwitch checkBoxCutLongLines;
        private global::Windows.UI.Xaml.Controls.ToggleSwitch checkBoxKillSpaceLines;
        private global::Windows.UI.Xaml.Controls.ToggleSwitch checkBoxPutFeedPageCode;

        private bool _contentLoaded;

        public void Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1: ((global::Windows.UI.Xaml.Controls.Primitives.ButtonBase)target).Click += this.ButtonExportClick; break;
            }
        }
    }
}

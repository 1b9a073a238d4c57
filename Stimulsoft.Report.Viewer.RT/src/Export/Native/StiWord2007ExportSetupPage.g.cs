// Written by hand in place of the UWP XAML compiler's part for StiWord2007ExportSetupPage.xaml (no such compiler here; the page loads its XAML itself).
namespace Stimulsoft.Report.Viewer.RT.Export.Native
{
    partial class StiWord2007ExportSetupPage : global::Windows.UI.Xaml.Markup.IComponentConnector
    {
        private global::Windows.UI.Xaml.Controls.AppBar appBar;
        private global::Stimulsoft.Helper.RT.Controls.StiButton buttonExport;
        private global::Windows.UI.Xaml.Controls.Grid gridRoot;
        private global::Stimulsoft.Report.Viewer.RT.Export.StiPagesRangeControl pagesRange;
        private global::Windows.UI.Xaml.Shapes.Polyline line1;
        private global::Windows.UI.Xaml.Controls.TextBlock expanderExportSettings;
        private global::Windows.UI.Xaml.Shapes.Polyline line2;
        private global::Windows.UI.Xaml.Controls.TextBlock groupBoxImageQuality;
        private global::Windows.UI.Xaml.Controls.Slider sliderImageQuality;
        private global::Windows.UI.Xaml.Controls.ToggleSwitch checkBoxUsePageHeadersAndFooters;
        private global::Windows.UI.Xaml.Controls.ToggleSwitch checkboxRemoveEmptySpaceAtBottom;
        private global::Windows.UI.Xaml.Controls.ToggleSwitch checkBoxOpenAfterExport;
        private global::Windows.UI.Xaml.Controls.TextBlock label1;
        private global::Windows.UI.Xaml.Controls.TextBlock label2;
        private global::Windows.UI.Xaml.Controls.TextBlock label3;
        private global::Windows.UI.Xaml.Controls.TextBlock label4;
        private global::Windows.UI.Xaml.Controls.TextBlock label5;
        private global::Windows.UI.Xaml.Controls.TextBlock labelImageResolution;
        private global::Windows.UI.Xaml.Controls.ComboBox comboBoxImageResolution;
        private global::Windows.UI.Xaml.Controls.TextBlock labelDpi;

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

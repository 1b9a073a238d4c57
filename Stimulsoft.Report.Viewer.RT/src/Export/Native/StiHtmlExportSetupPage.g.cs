// Written by hand in place of the UWP XAML compiler's part for StiHtmlExportSetupPage.xaml (no such compiler here; the page loads its XAML itself).
namespace Stimulsoft.Report.Viewer.RT.Export.Native
{
    partial class StiHtmlExportSetupPage : global::Windows.UI.Xaml.Markup.IComponentConnector
    {
        private global::Windows.UI.Xaml.Controls.AppBar appBar;
        private global::Stimulsoft.Helper.RT.Controls.StiButton buttonExport;
        private global::Windows.UI.Xaml.Controls.Grid gridRoot;
        private global::Stimulsoft.Report.Viewer.RT.Export.StiPagesRangeControl pagesRange;
        private global::Windows.UI.Xaml.Shapes.Polyline line1;
        private global::Windows.UI.Xaml.Controls.TextBlock expanderExportSettings;
        private global::Windows.UI.Xaml.Controls.ToggleSwitch checkBoxAddPageBreaks;
        private global::Windows.UI.Xaml.Controls.ToggleSwitch checkBoxOpenAfterExport;
        private global::Windows.UI.Xaml.Controls.TextBlock labelZoom;
        private global::Windows.UI.Xaml.Controls.ComboBox comboBoxZoom;
        private global::Windows.UI.Xaml.Controls.TextBlock labelImageFormat;
        private global::Windows.UI.Xaml.Controls.ComboBox comboBoxImageFormat;
        private global::Windows.UI.Xaml.Controls.TextBlock labelExportMode;
        private global::Windows.UI.Xaml.Controls.ComboBox comboBoxExportMode;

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

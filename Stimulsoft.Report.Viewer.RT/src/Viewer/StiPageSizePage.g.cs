// Written by hand in place of the UWP XAML compiler's part for StiPageSizePage.xaml (no such compiler here; the page loads its XAML itself).
namespace Stimulsoft.Report.Viewer.RT.Viewer
{
    partial class StiPageSizePage : global::Windows.UI.Xaml.Markup.IComponentConnector
    {
        private global::Windows.UI.Xaml.Controls.AppBar appBar;
        private global::Stimulsoft.Helper.RT.Controls.StiButton buttonOk;
        private global::Windows.UI.Xaml.Controls.Grid gridRoot;
        private global::Windows.UI.Xaml.Shapes.Polyline line1;
        private global::Windows.UI.Xaml.Controls.TextBlock labelGroupBoxOrientation;
        private global::Windows.UI.Xaml.Shapes.Polyline line2;
        private global::Windows.UI.Xaml.Shapes.Polyline line3;
        private global::Windows.UI.Xaml.Controls.TextBlock labelGroupApplyTo;
        private global::Windows.UI.Xaml.Shapes.Polyline line4;
        private global::Windows.UI.Xaml.Controls.ToggleSwitch checkBoxScaleContent;
        private global::Windows.UI.Xaml.Controls.ToggleSwitch checkBoxRebuildReport;
        private global::Windows.UI.Xaml.Controls.RadioButton radioApplyToAll;
        private global::Windows.UI.Xaml.Controls.RadioButton radioApplyToCurrentPage;
        private global::Windows.UI.Xaml.Controls.TextBlock labelGroupBoxMargins;
        private global::Windows.UI.Xaml.Controls.TextBlock labelLeft;
        private global::Windows.UI.Xaml.Controls.TextBox textBoxLeft;
        private global::Windows.UI.Xaml.Controls.TextBlock labelTop;
        private global::Windows.UI.Xaml.Controls.TextBox textBoxTop;
        private global::Windows.UI.Xaml.Controls.TextBlock labelRight;
        private global::Windows.UI.Xaml.Controls.TextBox textBoxRight;
        private global::Windows.UI.Xaml.Controls.TextBlock labelBottom;
        private global::Windows.UI.Xaml.Controls.TextBox textBoxBottom;
        private global::Windows.UI.Xaml.Controls.RadioButton radioPortrait;
        private global::Windows.UI.Xaml.Controls.RadioButton radioLandscape;
        private global::Windows.UI.Xaml.Controls.TextBlock labelGroupBoxPaper;
        private global::Windows.UI.Xaml.Controls.TextBlock labelSize;
        private global::Windows.UI.Xaml.Controls.ComboBox comboBoxSize;
        private global::Windows.UI.Xaml.Controls.TextBlock labelWidth;
        private global::Windows.UI.Xaml.Controls.TextBox textBoxWidth;
        private global::Windows.UI.Xaml.Controls.TextBlock labelHeight;
        private global::Windows.UI.Xaml.Controls.TextBox textBoxHeight;

        private bool _contentLoaded;

        public void Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1: ((global::Windows.UI.Xaml.Controls.Primitives.ButtonBase)target).Click += this.ButtonOkClick; break;
            }
        }
    }
}

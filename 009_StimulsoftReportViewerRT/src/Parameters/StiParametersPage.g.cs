// Written by hand in place of the UWP XAML compiler's part for StiParametersPage.xaml (no such compiler here; the page loads its XAML itself).
namespace Stimulsoft.Report.Viewer.RT.Parameters
{
    partial class StiParametersPage
    {
        private global::Windows.UI.Xaml.Controls.AppBar appBar;
        private global::Stimulsoft.Helper.RT.Controls.StiButton buttonReset;
        private global::Stimulsoft.Helper.RT.Controls.StiButton buttonSubmit;
        private global::Windows.UI.Xaml.Controls.Grid gridRoot;
        private global::Windows.UI.Xaml.Controls.ScrollViewer requestFromUserScrollPanel;
        private global::Stimulsoft.Helper.RT.Controls.StiLoadingControl loadingControl;

        private bool _contentLoaded;
    }
}

// Written by hand in place of the UWP XAML compiler's part for StiParametersPage.xaml (no such compiler here; the page loads its XAML itself).
namespace Stimulsoft.Report.Viewer.RT.Parameters
{
    partial class StiParametersPage : global::Windows.UI.Xaml.Markup.IComponentConnector
    {
        private global::Windows.UI.Xaml.Controls.AppBar appBar;
        private global::Stimulsoft.Helper.RT.Controls.StiButton buttonReset;
        private global::Stimulsoft.Helper.RT.Controls.StiButton buttonSubmit;
        private global::Windows.UI.Xaml.Controls.Grid gridRoot;
        private global::Windows.UI.Xaml.Controls.ScrollViewer requestFromUserScrollPanel;
        private global::Stimulsoft.Helper.RT.Controls.StiLoadingControl loadingControl;

        private bool _contentLoaded;

        public void Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1: ((global::Windows.UI.Xaml.Controls.Primitives.ButtonBase)target).Click += this.BtResetClick; break;
                case 2: ((global::Windows.UI.Xaml.Controls.Primitives.ButtonBase)target).Click += this.BtSubmitClick; break;
            }
        }
    }
}

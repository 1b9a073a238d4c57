// Written by hand in place of the UWP XAML compiler's part for StiExportReportPage.xaml (no such compiler here; the page loads its XAML itself).
namespace Stimulsoft.Report.Viewer.RT.Export
{
    partial class StiExportReportPage : global::Windows.UI.Xaml.Markup.IComponentConnector
    {
        private global::Windows.UI.Xaml.Data.CollectionViewSource cvs1;
        private global::Windows.UI.Xaml.Controls.Grid gridRoot;
        private global::Windows.UI.Xaml.Controls.SemanticZoom semanticZoom;
        private global::Windows.UI.Xaml.Controls.GridView gridView;
        private global::Windows.UI.Xaml.Controls.GridView itemsGrid;

        private bool _contentLoaded;

        public void Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1: ((global::Windows.UI.Xaml.Controls.ListViewBase)target).ItemClick += this.ItemsGridItemClick; break;
            }
        }
    }
}

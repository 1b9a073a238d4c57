// Written by hand in place of the UWP XAML compiler's part for StiBookmarksPage.xaml (no such compiler here; the page loads its XAML itself).
namespace Stimulsoft.Report.Viewer.RT.Bookmarks
{
    partial class StiBookmarksPage : global::Windows.UI.Xaml.Markup.IComponentConnector
    {
        private global::Windows.UI.Xaml.Controls.AppBar appBar;
        private global::Stimulsoft.Helper.RT.Controls.StiButton buttonBack;
        private global::Stimulsoft.Helper.RT.Controls.StiButton buttonNext;
        private global::Stimulsoft.Helper.RT.Controls.StiButton buttonSelect;
        private global::Windows.UI.Xaml.Controls.Grid gridRoot;
        private global::Windows.UI.Xaml.Controls.GridView itemGridView;
        private global::Windows.UI.Xaml.Controls.StackPanel appBarPanel;

        private bool _contentLoaded;

        public void Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1: ((global::Windows.UI.Xaml.Controls.Primitives.ButtonBase)target).Click += this.ButtonBackClick; break;
                case 2: ((global::Windows.UI.Xaml.Controls.Primitives.ButtonBase)target).Click += this.ButtonNextClick; break;
                case 3: ((global::Windows.UI.Xaml.Controls.Primitives.ButtonBase)target).Click += this.ButtonSelectClick; break;
            }
        }
    }
}

// Written by hand in place of the UWP XAML compiler's part for StiLocalizationsPage.xaml (no such compiler here).
using Stimulsoft.Helper.RT.Controls;
using Windows.UI.Xaml.Controls;

namespace Stimulsoft.Helper.RT.Localization
{
    internal sealed partial class StiLocalizationsPage : global::Windows.UI.Xaml.Markup.IComponentConnector
    {
        private Grid gridRoot;
        private GridView itemGridView;
        private StiLoadingControl progressBarRoot;

        public void Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1: ((ListViewBase)target).ItemClick += this.itemGridView_ItemClick; break;
            }
        }
    }
}

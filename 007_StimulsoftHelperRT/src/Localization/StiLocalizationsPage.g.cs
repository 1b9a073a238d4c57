// Written by hand in place of the UWP XAML compiler's part for StiLocalizationsPage.xaml (no such compiler here).
using System;
using Stimulsoft.Helper.RT.Controls;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;

namespace Stimulsoft.Helper.RT.Localization
{
    internal sealed partial class StiLocalizationsPage
    {
        private Grid gridRoot;
        private GridView itemGridView;
        private StiLoadingControl progressBarRoot;

        private bool _contentLoaded;

        public void InitializeComponent()
        {
            if (_contentLoaded) return;
            _contentLoaded = true;

            Application.LoadComponent(this, new Uri("ms-appx:///Stimulsoft.Helper.RT/Localization/StiLocalizationsPage.xaml"), ComponentResourceLocation.Nested);

            gridRoot = (Grid)this.FindName("gridRoot");
            itemGridView = (GridView)this.FindName("itemGridView");
            progressBarRoot = (StiLoadingControl)this.FindName("progressBarRoot");
        }
    }
}

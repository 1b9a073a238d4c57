// Written by hand in place of the UWP XAML compiler's part for StiAboutControl.xaml (no such compiler here).
using System;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;

namespace Stimulsoft.Helper.RT.Controls
{
    internal sealed partial class StiAboutControl : UserControl
    {
        private Grid rootGrid;
        private Grid headerGrid;
        private Border border1;
        private HyperlinkButton hyperButton1;
        private HyperlinkButton hyperButton2;
        private HyperlinkButton hyperButton3;
        private TextBlock textBlock3;
        private TextBlock textBlock4;
        private TextBlock textBlock1;
        private TextBlock textBlock2;
        private TextBlock textBlock9;
        private TextBlock labelVersion;
        private Button backButton;
        private TextBlock labelTitle;

        private bool _contentLoaded;

        public void InitializeComponent()
        {
            if (_contentLoaded) return;
            _contentLoaded = true;

            Application.LoadComponent(this, new Uri("ms-appx:///Stimulsoft.Helper.RT/Controls/StiAboutControl.xaml"), ComponentResourceLocation.Nested);

            rootGrid = (Grid)this.FindName("rootGrid");
            headerGrid = (Grid)this.FindName("headerGrid");
            border1 = (Border)this.FindName("border1");
            hyperButton1 = (HyperlinkButton)this.FindName("hyperButton1");
            hyperButton2 = (HyperlinkButton)this.FindName("hyperButton2");
            hyperButton3 = (HyperlinkButton)this.FindName("hyperButton3");
            textBlock3 = (TextBlock)this.FindName("textBlock3");
            textBlock4 = (TextBlock)this.FindName("textBlock4");
            textBlock1 = (TextBlock)this.FindName("textBlock1");
            textBlock2 = (TextBlock)this.FindName("textBlock2");
            textBlock9 = (TextBlock)this.FindName("textBlock9");
            labelVersion = (TextBlock)this.FindName("labelVersion");
            backButton = (Button)this.FindName("backButton");
            labelTitle = (TextBlock)this.FindName("labelTitle");
        }
    }
}

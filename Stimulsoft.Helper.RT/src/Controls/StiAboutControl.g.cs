// Written by hand in place of the UWP XAML compiler's part for StiAboutControl.xaml (no such compiler here).
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;

namespace Stimulsoft.Helper.RT.Controls
{
    internal sealed partial class StiAboutControl : UserControl, global::Windows.UI.Xaml.Markup.IComponentConnector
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

        public void Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1: ((ButtonBase)target).Click += this.FooterClick; break;
                case 2: ((ButtonBase)target).Click += this.FooterClick; break;
                case 3: ((ButtonBase)target).Click += this.FooterClick; break;
                case 4: ((ButtonBase)target).Click += this.GoBackClick; break;
            }
        }
    }
}

/*
 * Builds an about panel hosted in a Popup. The constructor loads the XAML markup, fills every
 * label and link through Localize, and sets the popup's entrance animation and light dismiss. The
 * back button closes the popup and reopens the system settings pane. Each footer link opens the
 * address stored in its Tag.
 */
using System;
using Stimulsoft.Base.Localization;
using Stimulsoft.Base.RT.Extensions;
using Windows.ApplicationModel;
using Windows.System;
using Windows.UI;
using Windows.UI.ApplicationSettings;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Media.Animation;

namespace Stimulsoft.Helper.RT.Controls
{
    internal sealed partial class StiAboutControl
    {
        private readonly Popup _popup;

        internal StiAboutControl(Popup popup)
        {
            this.StiInitializeComponent();
            // In the designer the constructor stops here, so _popup stays null and no text or
            // colors are applied.
            if (DesignMode.DesignModeEnabled) return;

            Localize();

            _popup = popup;
            _popup.ChildTransitions = new TransitionCollection
            {
                new EntranceThemeTransition()
            };
            // With light dismiss on, a tap outside the popup closes it without going through
            // GoBackClick.
            _popup.IsLightDismissEnabled = true;
                        
            this.border1.Background = StiStoreColors.DialogBackground;
            this.border1.BorderBrush = StiStoreColors.HeaderBrush;
            this.headerGrid.Background = StiStoreColors.HeaderBrush;
        }

        /// <summary>
        /// Loads the nested markup and binds each named element to its field through FindName. It
        /// must run before Localize, which would otherwise dereference null fields.
        /// </summary>
        private void StiInitializeComponent()
        {
            Application.LoadComponent(this, new Uri("ms-appx:///Stimulsoft.Helper.RT/Controls/StiAboutControl.xaml"), ComponentResourceLocation.Nested);

            this.rootGrid = (Grid)this.FindName("rootGrid");
            this.headerGrid = (Grid)this.FindName("headerGrid");
            this.backButton = (Button)this.FindName("backButton");
            this.labelTitle = (TextBlock)this.FindName("labelTitle");
            this.border1 = (Border)this.FindName("border1");
            this.textBlock1 = (TextBlock)this.FindName("textBlock1");
            this.textBlock2 = (TextBlock)this.FindName("textBlock2");
            this.textBlock9 = (TextBlock)this.FindName("textBlock9");
            this.labelVersion = (TextBlock)this.FindName("labelVersion");
            this.hyperButton1 = (HyperlinkButton)this.FindName("hyperButton1");
            this.hyperButton2 = (HyperlinkButton)this.FindName("hyperButton2");
            this.hyperButton3 = (HyperlinkButton)this.FindName("hyperButton3");
            this.textBlock3 = (TextBlock)this.FindName("textBlock3");
            this.textBlock4 = (TextBlock)this.FindName("textBlock4");
        }

        private void Localize()
        {
            this.backButton.Style = (Style)Application.Current.Resources["StiBackButtonStyle"];

            this.labelTitle.Text = StiLocalization.GetEx("MainMenu", "menuHelpAboutProgramm", 3);
            this.textBlock1.Inlines.AddRun(StiLocalization.Get("NavigatorRT", "AboutLabel1"));
            this.textBlock1.Inlines.AddBold("Stimulsoft Reports.WinRT.", Color.FromArgb(255, 255, 125, 32));
            this.textBlock1.Inlines.AddRun(StiLocalization.Get("NavigatorRT", "AboutLabel2"));
            this.textBlock2.Text = StiLocalization.Get("NavigatorRT", "AboutLabel3");
            this.textBlock9.Text = StiLocalization.Get("NavigatorRT", "AboutLabel4");
            this.labelVersion.Text = string.Format("Version: {0} from {1}", "2012.3.1500", "03 December 2012");

            this.hyperButton1.Content = StiLocalization.Get("NavigatorRT", "Purchase");
            // Tag holds the target address that FooterClick converts to a Uri and launches.
            this.hyperButton1.Tag = "http://www.reportvendor.example/Purchase.aspx";

            this.hyperButton2.Content = StiLocalization.Get("NavigatorRT", "Support");
            this.hyperButton2.Tag = "http://www.reportvendor.example/Support.aspx";

            this.hyperButton3.Content = StiLocalization.Get("NavigatorRT", "Home");
            this.hyperButton3.Tag = "http://www.reportvendor.example/";

            this.textBlock3.Text = "Copyright (C) 2003-2012 Stimulsoft";
            this.textBlock4.Text = StiLocalization.Get("NavigatorRT", "AllRightsReserved");
        }

        private void GoBackClick(object sender, RoutedEventArgs e)
        {
            // Disabling the button first means a repeated click during closing raises no second
            // Click.
            this.backButton.IsEnabled = false;
            _popup.IsOpen = false;
            // After the popup closes, the settings pane is shown again.
            Windows.UI.ApplicationSettings.SettingsPane.Show();
        }

        private async void FooterClick(object sender, RoutedEventArgs e)
        {
            // The sender must be a HyperlinkButton with a non-null Tag; an invalid address string
            // makes the Uri constructor throw.
            await Launcher.LaunchUriAsync(new Uri(((HyperlinkButton)sender).Tag.ToString()));
        }
    }
}

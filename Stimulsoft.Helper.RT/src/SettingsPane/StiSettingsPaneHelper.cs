/*
 * Adds a localization command and an About command to the current view's Windows settings pane and
 * carries them out. Each initialize method records the viewer control, the designer control or
 * neither in static fields and subscribes the commands handler; Destroy unsubscribes it and clears
 * those fields. When the user picks the localization command, a snapshot of the recorded control
 * is taken through reflection, and then the root frame navigates to the localization page.
 */
using System;
using System.Linq;
using System.Reflection;
using Stimulsoft.Base.Localization;
using Stimulsoft.Helper.RT.Controls;
using Stimulsoft.Helper.RT.Interfaces;
using Stimulsoft.Helper.RT.ResourcesHelper;
using Windows.UI.ApplicationSettings;
using Windows.UI.Popups;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;

namespace Stimulsoft.Helper.RT.SettingsPane
{
    public static class StiSettingsPaneHelper
    {
        /// <summary>
        /// The initialize methods set these fields. If both are non-null, the localization command
        /// treats the control as a viewer.
        /// </summary>
        private static object _viewerControlObj;
        private static object _designerControlObj;
        /// <summary>
        /// Holds the most recently opened About popup, and each About command replaces it with a
        /// new one.
        /// </summary>
        private static Popup _aboutPopup;

        public static void InitializeForViewer(object viewerControl)
        {
            _viewerControlObj = viewerControl;
            var settingsPane = Windows.UI.ApplicationSettings.SettingsPane.GetForCurrentView();
            settingsPane.CommandsRequested += SettingsPaneCommandsRequested;
        }

        public static void InitializeForDesigner(object designerControl)
        {
            _designerControlObj = designerControl;
            var settingsPane = Windows.UI.ApplicationSettings.SettingsPane.GetForCurrentView();
            settingsPane.CommandsRequested += SettingsPaneCommandsRequested;
        }

        public static void Initialize()
        {
            _viewerControlObj = null;
            _designerControlObj = null;
            var settingsPane = Windows.UI.ApplicationSettings.SettingsPane.GetForCurrentView();
            settingsPane.CommandsRequested += SettingsPaneCommandsRequested;
        }

        /// <summary>
        /// Each initialize call adds one subscription and this call removes one, so it should be
        /// paired with a single initialize call.
        /// </summary>
        public static void Destroy()
        {
            var settingsPane = Windows.UI.ApplicationSettings.SettingsPane.GetForCurrentView();
            settingsPane.CommandsRequested -= SettingsPaneCommandsRequested;
            _viewerControlObj = null;
            _designerControlObj = null;
        }

        private static bool CheckIgnoreSettingsPane()
        {
            bool ret = false;
            // Returns true only when the window content is a Frame whose current page type
            // implements IStiIgnoreSettingsPane; any other content yields false.
            if (Windows.UI.Xaml.Window.Current != null && Windows.UI.Xaml.Window.Current.Content is Frame)
            {
                var pageInterfaces = ((Frame)Windows.UI.Xaml.Window.Current.Content).CurrentSourcePageType.GetTypeInfo().ImplementedInterfaces;
                var interfType = typeof(IStiIgnoreSettingsPane);
                if (pageInterfaces.Any(type => type == interfType))
                {
                    ret = true;
                }
            }

            return ret;
        }

        private static void SettingsPaneCommandsRequested(Windows.UI.ApplicationSettings.SettingsPane sender, SettingsPaneCommandsRequestedEventArgs args)
        {
            // Commands are added only while the request is still empty, so a handler subscribed
            // twice adds nothing the second time. They are also added only when the window shows a
            // Frame, which the localization command later casts to. Pages that opt out through
            // CheckIgnoreSettingsPane lose just the localization entry and still get About.
            if (args.Request.ApplicationCommands.Count == 0 && Windows.UI.Xaml.Window.Current.Content is Frame)
            {
                if (!CheckIgnoreSettingsPane())
                    args.Request.ApplicationCommands.Add(new SettingsCommand("stiLocaliz", StiLocalization.Get("NavigatorRT", "Localization", true), SettingsPaneCommand));
                args.Request.ApplicationCommands.Add(new SettingsCommand("stiAbout", StiLocalization.GetEx("MainMenu", "menuHelpAboutProgramm"), SettingsPaneCommand));
            }
        }

        private static void SettingsPaneCommand(IUICommand command)
        {
            var cmdId = command.Id as string;
            // These ids match the ones given to the SettingsCommand objects in
            // SettingsPaneCommandsRequested, and any other id does nothing.
            if (cmdId == "stiAbout")
            {
                _aboutPopup = new Popup();
                var aboutControl = new StiAboutControl(_aboutPopup) { Height = Windows.UI.Xaml.Window.Current.Bounds.Height };

                // Places the popup flush with the window's right edge; for example, in a 1366-wide
                // window a 346-wide control gets an offset of 1020.
                _aboutPopup.HorizontalOffset = Windows.UI.Xaml.Window.Current.Bounds.Width - aboutControl.Width;

                _aboutPopup.Child = aboutControl;
                _aboutPopup.IsOpen = true;
            }
            else if (cmdId == "stiLocaliz")
            {
                Type resType = typeof(Localization.StiLocalizationsPage);
                var frame = (Frame)Windows.UI.Xaml.Window.Current.Content;

                bool navigateMainPage = true;

                // The viewer check comes first, so when both controls are recorded only the viewer
                // snapshot is taken and the flag stays true.
                if (_viewerControlObj != null)
                {
                    var helperType = StiResourcesOptions.ViewerHelperSnapshotType;
                    if (helperType != null)
                    {
                        // TakeSnapshot is found by name and invoked as a static method taking the
                        // control. If the helper type or the method is missing, navigation still
                        // happens, only without a snapshot.
                        var mInfo = helperType.GetTypeInfo().GetDeclaredMethod("TakeSnapshot");
                        mInfo?.Invoke(null, new object[] { _viewerControlObj });
                    }
                }
                else if (_designerControlObj != null)
                {
                    var helperType = StiResourcesOptions.DesignerHelperSnapshotType;
                    if (helperType != null)
                    {
                        var mInfo = helperType.GetTypeInfo().GetDeclaredMethod("TakeSnapshot");
                        mInfo?.Invoke(null, new object[] { _designerControlObj });
                    }
                    navigateMainPage = false;
                }

                // The flag is passed as the navigation parameter: true for the viewer or when no
                // control is recorded, and false for the designer.
                frame.Navigate(resType, navigateMainPage);
            }
        }
    }
}

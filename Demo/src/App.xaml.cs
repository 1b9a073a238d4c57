/*
 * Starts the application. When command-line arguments are given and a designer executable exists
 * for the WPF platform, it passes them on, quoted, to that process and exits. Otherwise it shows
 * the demo main window modally and shuts down once that window closes.
 */
using System.Linq;
using System.Windows;

using System.IO;
using Stimulsoft.Report;
using Stimulsoft.Base.Design;
using Stimulsoft.Base.Wizards;
using Demo.UI;
using Stimulsoft.Dashboard.Components;
using System.Diagnostics;

namespace Demo
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            // With explicit shutdown the app does not end when windows close, so both startup
            // paths call Shutdown themselves.
            ShutdownMode = ShutdownMode.OnExplicitShutdown;

            new StiDashboard();

            if (RunDesigner(e))
                return;
            
            StiWizardSettings.Init();
            base.OnStartup(e);
            new StiDemoMainWindow().ShowDialog();

            Shutdown();
        }

        private bool RunDesigner(StartupEventArgs e)
        {
            if (e.Args.Length == 0)
                return false;

            var designerPath = StiDesignerAppStatus.GetDesignerPath(StiPlatformType.Wpf);
            if (designerPath == null || !File.Exists(designerPath))
                return false;
            
            Process.Start(designerPath, string.Join(" ", e.Args.Select(Helpers.StiDesignerLauncher.QuotePath)));

            Shutdown();
            return true;
        }
    }
}

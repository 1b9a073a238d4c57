/*
 * Starts the external designer executable for a report, a wizard or a custom wizard, then brings
 * its window to the front. Command-line arguments are built from a report path that is quoted if
 * needed, an optional switch and a fixed start-screen switch. The Allow…InNewDesignerWindow flags
 * decide for each run mode whether this application stays open or closes its main window once the
 * designer has started.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows;
using Stimulsoft.Base.Design;
using Stimulsoft.Controls.Wpf.Exceptions;
using Stimulsoft.Report.Wpf;

namespace Demo.Helpers;

internal static class StiDesignerLauncher
{
    public static bool AllowRunWizardInNewDesignerWindow => true;

    public static bool AllowOpenRecentInNewDesignerWindow => false;

    public static bool AllowOpenInNewDesignerWindow => false;

    public static bool AllowNewInNewDesignerWindow => true;

    public static bool AllowEditInNewDesignerWindow => true;

    #region Methods

    internal static bool RunWizardDesigner(StiDesignerWizardServiceType wizardType)
    {
        var parameter = $"-runwizard={wizardType.ToString().ToLowerInvariant()}";
        return RunDesigner(null, parameter, StiDesignerRunMode.RunWizard);
    }


    internal static bool RunCustomWizardDesigner(string path)
    {
        var parameter = "-customwizard";
        return RunDesigner(path, parameter, StiDesignerRunMode.New);
    }

    internal static bool RunDesigner(string reportPath, string parameter, StiDesignerRunMode mode)
    {
        try
        {
            string path = StiDesignerAppStatus.GetDesignerPath(StiPlatformType.Windows);
            string arguments = GetDesignerArgument(reportPath, parameter);

            // Nothing starts when the designer path is null or the file does not exist, and false
            // is returned. An exception during launch is shown to the user and also yields false.
            if (path != null && File.Exists(path))
            {
                var process = Process.Start(path, arguments);
                // Wait while Designer will create it window.
                process.WaitForInputIdle(500);
                StiWindowProcessHelper.BringProcessToFront(process);

                if (AllowCloseApplication(mode))
                    CloseApplication();

                return true;
            }
        }
        catch (Exception ex)
        {
            StiWpfExceptionProvider.Show(ex, null, false);
        }

        return false;
    }

    private static bool AllowCloseApplication(StiDesignerRunMode mode)
    {
        // A flag of true keeps this application open. Open and Recent have false, so they close
        // the main window, while RunWizard, New and Edit keep it open. Any other value closes it.
        return mode switch
        {
            StiDesignerRunMode.RunWizard => !AllowRunWizardInNewDesignerWindow,
            StiDesignerRunMode.Recent => !AllowOpenRecentInNewDesignerWindow,
            StiDesignerRunMode.Open => !AllowOpenInNewDesignerWindow,
            StiDesignerRunMode.New => !AllowNewInNewDesignerWindow,
            StiDesignerRunMode.Edit => !AllowEditInNewDesignerWindow,
            _ => true,
        };
    }

    /// <summary>
    /// Example: the path C:\My Reports\a.mrt with -customwizard gives "C:\My Reports\a.mrt"
    /// -customwizard -startscreen=false. With no path, the switch comes first. The start-screen
    /// switch is always appended with a leading space.
    /// </summary>
    private static string GetDesignerArgument(string reportPath, string parameter)
    {
        reportPath = QuotePath(reportPath);
        StringBuilder result = new StringBuilder();

        if (!string.IsNullOrWhiteSpace(reportPath))
            result = result.Append(reportPath);

        if (!string.IsNullOrWhiteSpace(parameter))
            result = result.Length is 0 ? result.Append(parameter) : result.AppendFormat(" {0}", parameter);

        result = result.AppendFormat(" -startscreen=false");

        return result.ToString();
    }

    public static string QuotePath(string path)
    {
        if (string.IsNullOrWhiteSpace(path))
            return path;

        // A trailing backslash is dropped, so C:\Reports\ becomes C:\Reports. This keeps a closing
        // quote added next from following a backslash, which Windows argument parsing reads as an
        // escape. Paths without spaces are returned unquoted.
        if (path.EndsWith(@"\"))
            path = path.Remove(path.Length - 1, 1);

        if (!path.Contains(" "))
            return path;

        return $"\"{path}\"";
    }

    private static void CloseApplication()
    {
        if (Application.Current is not null && Application.Current.MainWindow is not null)
            Application.Current.MainWindow.Close();
    }
    #endregion
}

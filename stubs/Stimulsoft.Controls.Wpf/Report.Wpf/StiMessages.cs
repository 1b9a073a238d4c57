// Stand-in for the vendor's WPF message windows: a plain message box, and the notice that a dashboard can't
// be shown here (thrown by RenderWithWpf for a report holding dashboards).
using System;
using System.Windows;

namespace Stimulsoft.Report.Wpf
{
    public static class StiMessageBox
    {
        public static MessageBoxResult Show(string text) => MessageBox.Show(text);
    }

    public class StiDashboardNotSupportedException : Exception
    {
        public StiDashboardNotSupportedException() : base("Dashboards are not supported here.")
        {
        }
    }

    public static class StiDashboardNotSupportedWindow
    {
        public static void Run(FrameworkElement element)
        {
            var owner = Window.GetWindow(element);
            var text = new StiDashboardNotSupportedException().Message;
            if (owner != null) MessageBox.Show(owner, text);
            else MessageBox.Show(text);
        }
    }

    /// <summary>The designer's wizards; the stand-in designer has none.</summary>
    public enum StiDesignerWizardServiceType
    {
    }
}

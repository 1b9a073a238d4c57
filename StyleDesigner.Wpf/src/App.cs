/*
 * Starts a WPF application that opens a standalone style designer on a new empty report, first
 * loading styles from the first command-line argument when it is an .sts file.
 */
namespace StyleDesigner.Wpf
{
    using Stimulsoft.Report;
    using Stimulsoft.Report.WpfDesign;
    using System;
    using System.Globalization;
    using System.IO;
    using System.Windows;

    public class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            StiReport report = new StiReport();

            if ((e.Args != null) && (e.Args.Length > 0))
            {
                try
                {
                    var path = e.Args[0];
                    // Lowercasing with the invariant culture lets ".STS" match too, while any
                    // other extension is ignored and the designer opens without loaded styles.
                    var ext = Path.GetExtension(path).ToLower(CultureInfo.InvariantCulture);
                    switch (ext)
                    {
                        case ".sts":
                            report.Styles.Load(path);
                            break;
                    }
                }
                catch (Exception ex)
                {
                    // A failed load is only reported, so startup goes on and the designer still
                    // opens.
                    Stimulsoft.Base.StiExceptionProvider.Show(ex);
                }
            }

            try
            {
                // The designer gets the report's own style collection, so styles loaded above
                // appear in it.
                StiStyleDesigner form = new StiStyleDesigner(null, report, report.Styles);
                form.ShowInTaskbar = true;
                form.Show();
            }
            catch (Exception ex)
            {
                Stimulsoft.Base.StiExceptionProvider.Show(ex);
            }
        }
    }
}

using System;
using System.IO;
using System.Windows.Forms;
using Stimulsoft.Report;
using Stimulsoft.Report.Design.SLViewer;

namespace WebViewerSLExample
{
    // A form hosting the viewer control: it loads the report template named on the command line,
    // renders it and assigns it to the control, which writes its cache folder and points its browser
    // at the host page. On closing, the form deletes the control's extracted files. Each time, it prints
    // what the cache folder holds. An optional second argument closes the form after that many seconds.
    class Program
    {
        static readonly string CacheFolder = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Stimulsoft", "WebViewerSLCache");

        [STAThread]
        static void Main(string[] args)
        {
            var report = new StiReport();
            report.Load(args[0]);
            report.Render();

            var viewer = new StiWebViewerSLControl { Dock = DockStyle.Fill };
            var form = new Form { Text = report.ReportAlias, Width = 800, Height = 600 };
            form.Controls.Add(viewer);
            form.Shown += (sender, e) =>
            {
                viewer.Report = report;
                PrintCacheFolder("after Report was assigned");
                if (args.Length > 1)
                {
                    var timer = new Timer { Interval = int.Parse(args[1]) * 1000 };
                    timer.Tick += (s, a) => form.Close();
                    timer.Start();
                }
            };
            form.FormClosed += (sender, e) =>
            {
                viewer.DeleteTempFiles();
                PrintCacheFolder("after DeleteTempFiles");
            };
            Application.Run(form);
        }

        static void PrintCacheFolder(string when)
        {
            Console.WriteLine("Cache folder " + CacheFolder + " " + when + ":");
            foreach (var file in Directory.GetFiles(CacheFolder))
                Console.WriteLine("  " + Path.GetFileName(file) + " (" + new FileInfo(file).Length + " bytes)");
        }
    }
}

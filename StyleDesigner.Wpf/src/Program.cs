namespace StyleDesigner.Wpf
{
    using System;

    static class Program
    {
        // WPF hands OnStartup the process's command line in StartupEventArgs.Args.
        [STAThread]
        static void Main() => new App().Run();
    }
}

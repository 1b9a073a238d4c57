// Stand-in for the vendor's lookup of an installed designer program: the designer of a platform is
// Designer.<platform>.exe beside this program (Designer.Wpf.exe is the WPF designer of this suite).
using System;
using System.IO;

namespace Stimulsoft.Base.Design
{
    public enum StiPlatformType
    {
        Windows,
        Wpf
    }

    public static class StiDesignerAppStatus
    {
        public static string GetDesignerPath(StiPlatformType platform) =>
            Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Designer." + platform + ".exe");
    }
}

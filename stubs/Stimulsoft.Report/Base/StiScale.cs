// Stand-in for the vendor's screen scale: the system DPI (from Windows; 96 where Windows is not there) as a
// factor, a scale step and an icon size.
using System;
using System.Runtime.InteropServices;

namespace Stimulsoft.Base
{
    public enum SystemScaleID
    {
        vs100p,
        vs125p,
        vs150p,
        vs175p,
        vs200p
    }

    /// <summary>Icon sizes in pixels, ordered.</summary>
    public enum SystemScaleIconID
    {
        vs16p,
        vs32p,
        vs48p
    }

    public static class StiScale
    {
        [DllImport("user32.dll")]
        static extern uint GetDpiForSystem();

        static double? factor;

        public static double Factor => factor ?? (factor = SystemDpi() / 96.0).Value;
        public static double X => Factor;
        public static double Y => Factor;

        public static SystemScaleID Id =>
            Factor >= 2 ? SystemScaleID.vs200p : Factor >= 1.75 ? SystemScaleID.vs175p : Factor >= 1.5 ? SystemScaleID.vs150p : Factor >= 1.25 ? SystemScaleID.vs125p : SystemScaleID.vs100p;

        public static SystemScaleIconID IconId =>
            Factor >= 3 ? SystemScaleIconID.vs48p : Factor >= 2 ? SystemScaleIconID.vs32p : SystemScaleIconID.vs16p;

        static double SystemDpi()
        {
            try
            {
                return GetDpiForSystem();
            }
            catch (DllNotFoundException)
            {
                return 96;
            }
            catch (EntryPointNotFoundException)
            {
                return 96;
            }
        }
    }

    public static class StiScaleUI
    {
        /// <summary>The image file suffix of an icon size: none for 16 pixels, "_x2" for 32, "_x3" for 48.</summary>
        public static string ToIconName(SystemScaleIconID id) =>
            id == SystemScaleIconID.vs16p ? string.Empty : id == SystemScaleIconID.vs32p ? "_x2" : "_x3";
    }
}

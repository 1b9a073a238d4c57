// Stand-in for the vendor's global report options (see StiOptions.cs): loading the localization the user
// chose (the setting Localization/FileName, a file in the localization folder), or the built-in one.
// net48 only: it reads StiSettings, which the Windows Runtime parts do not get (007 has its own).
using System.IO;
using Stimulsoft.Base;
using Stimulsoft.Base.Localization;

namespace Stimulsoft.Report
{
    public static partial class StiOptions
    {
        public static partial class Localization
        {
            /// <summary>A chosen file that is gone leaves the built-in localization.</summary>
            public static void LoadDefault()
            {
                var fileName = StiSettings.GetStr("Localization", "FileName", string.Empty);
                StiLocalization.Localization = File.Exists(Path.Combine(GetDirectory(), fileName)) ? fileName : string.Empty;
            }
        }
    }
}

// Stand-in for the vendor's localization (see StiLocalization.cs): the chosen localization file, by name in
// the localization folder; the empty name is the built-in localization.
using System.IO;
using System.Xml;
using Stimulsoft.Report;

namespace Stimulsoft.Base.Localization
{
    public static partial class StiLocalization
    {
        private static string localization = string.Empty;

        public static string Localization
        {
            get => localization;
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    texts.Clear();
                    CultureName = "en";
                }
                else
                    using (var reader = XmlReader.Create(Path.Combine(StiOptions.Localization.GetDirectory(), value)))
                        Load(reader);
                localization = value ?? string.Empty;
            }
        }

        /// <summary>As GetParam above, but a file that is not a localization file yields no language; a file name
        /// without a folder is taken from the given folder.</summary>
        public static void GetParam(string fileName, out string language, out string description, out string cultureName, string directory)
        {
            try
            {
                GetParam(Path.Combine(directory, fileName), out language, out description, out cultureName);
            }
            catch (XmlException)
            {
                language = description = cultureName = null;
            }
        }
    }
}

// Stand-in for the vendor's localization reader. A localization file of the stand-in is XML whose root
// element Localization carries the attributes language (the code), description and cultureName.
using System.Xml;

namespace Stimulsoft.Base.Localization
{
    public static class StiLocalization
    {
        /// <summary>Reads the language code, description and culture name from the root of a localization file.</summary>
        public static void GetParam(string fileName, out string language, out string description, out string cultureName)
        {
            using (var reader = XmlReader.Create(fileName))
            {
                reader.MoveToContent();
                if (reader.Name != "Localization") throw new XmlException("The file " + fileName + " is not a localization file.");
                language = reader.GetAttribute("language");
                description = reader.GetAttribute("description");
                cultureName = reader.GetAttribute("cultureName");
            }
        }
    }
}

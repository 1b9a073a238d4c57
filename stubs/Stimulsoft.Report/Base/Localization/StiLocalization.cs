// Stand-in for the vendor's localization reader. A localization file of the stand-in is XML whose root
// element Localization carries the attributes language (the code), description and cultureName, and
// holds one element per category with one element per key, whose text is the key's localized text.
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;

namespace Stimulsoft.Base.Localization
{
    public static partial class StiLocalization
    {
        /// <summary>The loaded texts, keyed "category.key".</summary>
        private static readonly Dictionary<string, string> texts = new Dictionary<string, string>();

        /// <summary>The culture of the loaded localization; "en" while none is loaded.</summary>
        public static string CultureName { get; private set; } = "en";

        /// <summary>The text of the key in the category; the key itself when the loaded localization has none.</summary>
        public static string Get(string category, string key)
        {
            string text;
            return texts.TryGetValue(category + "." + key, out text) ? text : key;
        }

        /// <summary>Loads a localization file: its culture and texts replace the ones loaded before.</summary>
        public static void Load(XmlReader reader)
        {
            var root = XDocument.Load(reader).Root;
            if (root.Name != "Localization") throw new XmlException("The file is not a localization file.");
            texts.Clear();
            foreach (var category in root.Elements())
                foreach (var item in category.Elements())
                    texts[category.Name.LocalName + "." + item.Name.LocalName] = item.Value;
            CultureName = (string)root.Attribute("cultureName");
        }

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

// Stand-in for the vendor's user settings: values by key and subkey, kept as text in an XML file in the
// user's local application data (Reporting/Settings.xml), read on first use or by Load, written by Save.
// net48 only: the Windows Runtime parts have their own StiSettings (007) and import both namespaces.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Stimulsoft.Base
{
    public static class StiSettings
    {
        static readonly string FilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Reporting", "Settings.xml");
        static Dictionary<string, string> values;

        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null) Load();
                return values;
            }
        }

        public static void Load()
        {
            values = File.Exists(FilePath)
                ? XElement.Load(FilePath).Elements("Setting").ToDictionary(e => (string)e.Attribute("Key"), e => (string)e.Attribute("Value"))
                : new Dictionary<string, string>();
        }

        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            new XElement("Settings", Values.Select(v => new XElement("Setting", new XAttribute("Key", v.Key), new XAttribute("Value", v.Value)))).Save(FilePath);
        }

        internal static string GetStr(string key, string subKey, string defaultValue) =>
            Values.TryGetValue(key + "/" + subKey, out var value) ? value : defaultValue;

        /// <summary>With reload, the file is read again first.</summary>
        public static int GetInt(string key, string subKey, int defaultValue, bool reload)
        {
            if (reload) Load();
            return int.TryParse(GetStr(key, subKey, null), NumberStyles.Integer, CultureInfo.InvariantCulture, out var value) ? value : defaultValue;
        }

        public static bool GetBool(string key, string subKey, bool defaultValue) =>
            bool.TryParse(GetStr(key, subKey, null), out var value) ? value : defaultValue;

        public static void Set(string key, string subKey, object value) => Set(key, subKey, value, false);

        /// <summary>With save, the file is written at once.</summary>
        public static void Set(string key, string subKey, object value, bool save)
        {
            Values[key + "/" + subKey] = Convert.ToString(value, CultureInfo.InvariantCulture);
            if (save) Save();
        }
    }
}

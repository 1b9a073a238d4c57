// Stand-in for the vendor's list of recently opened templates: each path with whether it holds dashboards,
// kept in the user's local application data (Reporting/Recent.xml), read on first use, written by Save.
// Used from worker threads, so every access is locked.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Stimulsoft.Report.Dashboard.Helpers
{
    public static class StiDashboardRecentHelper
    {
        static readonly string FilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Reporting", "Recent.xml");
        static readonly object locker = new object();
        static Dictionary<string, bool> files;

        static Dictionary<string, bool> Files => files ?? (files = File.Exists(FilePath)
            ? XElement.Load(FilePath).Elements("File").ToDictionary(e => (string)e.Attribute("Path"), e => (bool)e.Attribute("ContainsDbs"))
            : new Dictionary<string, bool>());

        public static void Add(bool containsDbs, string path, bool saveSettings)
        {
            lock (locker)
            {
                Files[path] = containsDbs;
                if (saveSettings) Save();
            }
        }

        public static bool ContainsFile(string path)
        {
            lock (locker) return Files.ContainsKey(path);
        }

        public static bool ContainsDbs(string path)
        {
            lock (locker) return Files.TryGetValue(path, out var containsDbs) && containsDbs;
        }

        public static void Save()
        {
            lock (locker)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
                new XElement("Recent", Files.Select(f => new XElement("File", new XAttribute("Path", f.Key), new XAttribute("ContainsDbs", f.Value)))).Save(FilePath);
            }
        }
    }
}

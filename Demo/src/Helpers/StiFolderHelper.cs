/*
 * Builds paths to a hidden ".stimulsoft" folder next to a report and to its named subfolders, such
 * as compiled reports, data, icons, thumbnails and infos. Each subfolder method calls
 * GetStimulsoftFolder, so all of them follow the same file-or-folder rule.
 */
using System.IO;

namespace Demo.Helpers
{
    internal class StiFolderHelper
    {
        #region Methods
        internal static string GetStimulsoftFolder(string path)
        {
            // An existing file resolves to its directory, so "C:\r\a.mrt" gives
            // "C:\r\.stimulsoft". Any other path, including a file that does not exist yet, is
            // treated as the folder itself.
            var srcPath = File.Exists(path) ? Path.GetDirectoryName(path) : path;
            return Path.Combine(srcPath, ".stimulsoft");
        }

        internal static string GetCompiledReportsFolder(string path)
        {
            return Path.Combine(GetStimulsoftFolder(path), "compiled.reports");
        }

        internal static string GetDataFolder(string path)
        {
            return Path.Combine(GetStimulsoftFolder(path), "data");
        }

        internal static string GetPlaceIconFolder(string path)
        {
            return Path.Combine(GetStimulsoftFolder(path), "place.icons");
        }

        internal static string GetThumbnailFolder(string path)
        {
            return Path.Combine(GetStimulsoftFolder(path), "thumbnails");
        }

        internal static string GetReportsInfoFolder(string path)
        {
            return Path.Combine(GetStimulsoftFolder(path), "infos");
        }
        #endregion
    }
}

/*
 * Builds the path of root.ico inside a folder's icon directory.
 */
using System.IO;

namespace Demo.Helpers;

internal class StiPlaceIconHelper
{
    internal static string GetIconPath(string path) => Path.Combine(StiFolderHelper.GetPlaceIconFolder(path), "root.ico");
}

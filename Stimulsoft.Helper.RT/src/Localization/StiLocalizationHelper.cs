using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Xml;
using Stimulsoft.Base.Localization;
using Windows.ApplicationModel;
using Windows.Storage;

namespace Stimulsoft.Helper.RT.Localization
{
    internal static class StiLocalizationHelper
    {
        /// <summary>
        /// The localization files shipped in the package, under
        /// Stimulsoft.Helper.RT\StimulsoftResources\Localizations.
        /// </summary>
        internal static async Task<IReadOnlyList<StorageFile>> GetAllAvailableLocalizationFilesAsync()
        {
            var folder = await Package.Current.InstalledLocation.GetFolderAsync("Stimulsoft.Helper.RT\\StimulsoftResources\\Localizations");
            return await folder.GetFilesAsync();
        }

        /// <summary>
        /// Replaces the texts of the localization by those of the file.
        /// </summary>
        internal static async Task LoadLocalizationAsync(StorageFile file)
        {
            using (var stream = await file.OpenStreamForReadAsync())
            using (var reader = XmlReader.Create(stream))
            {
                StiLocalization.Load(reader);
            }
        }
    }
}

/*
 * Finds files packaged with the app or kept in its local data folder, and loads packaged PNG
 * images into bitmaps. When a lookup does not succeed, each method returns null instead of a file
 * or image, so callers must check for null. The methods share no state.
 */
using System;

namespace Stimulsoft.Helper.RT.ResourcesHelper
{
    public static class StiResourcesStorageHelper
    {
        public static async System.Threading.Tasks.Task<Windows.Storage.StorageFile> LoadResourceFileAsync(string fileName)
        {
            // The file is looked up relative to the app's installed package folder. If the
            // operation already reports an error code, the method returns null without awaiting
            // it.
            var fileTask = Windows.ApplicationModel.Package.Current.InstalledLocation.GetFileAsync(fileName);
            if (fileTask.ErrorCode == null)
            {
                return await fileTask;
            }

            return null;
        }

        public static async System.Threading.Tasks.Task<Windows.Storage.StorageFile> LoadResourceFileFromLocalFolderAsync(string fileName)
        {
            var fileTask = Windows.Storage.ApplicationData.Current.LocalFolder.GetFileAsync(fileName);

            // The lookup is waited for to its end; a file whose lookup failed yields null instead
            // of an exception.
            await System.Threading.Tasks.Task.WhenAny(fileTask.AsTask());
            if (fileTask.Status == Windows.Foundation.AsyncStatus.Completed)
            {
                return await fileTask;
            }

            return null;
        }

        public static async System.Threading.Tasks.Task<Windows.UI.Xaml.Media.Imaging.WriteableBitmap> LoadResourceImageFileAsync(string prefix, string fileName)
        {
            // No separator is inserted, so the prefix must end with its own; for example, prefix
            // "Images/" and fileName "Save" give "Images/Save.png".
            string path = prefix + fileName + ".png";
            var fileTask = Windows.ApplicationModel.Package.Current.InstalledLocation.GetFileAsync(path);
            Windows.UI.Xaml.Media.Imaging.WriteableBitmap image = null;

            if (fileTask.ErrorCode == null)
            {
                Windows.Storage.StorageFile file = await fileTask;

                using Windows.Storage.Streams.IRandomAccessStream stream = await file.OpenAsync(Windows.Storage.FileAccessMode.Read);

                // The 1 by 1 size is only a placeholder that SetSource fills from the PNG stream,
                // and the using declaration disposes the stream when the method returns.
                image = new Windows.UI.Xaml.Media.Imaging.WriteableBitmap(1, 1);

                image.SetSource(stream);
            }

            return image;
        }
    }
}

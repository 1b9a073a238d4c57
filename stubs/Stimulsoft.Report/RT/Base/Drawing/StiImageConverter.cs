// Stand-in for the vendor's image converter (Windows Runtime): an image as the Base64 text of its PNG, and back.
using System;
using System.Runtime.InteropServices.WindowsRuntime;
using System.Threading.Tasks;
using Windows.Graphics.Imaging;
using Windows.Storage.Streams;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Media.Imaging;

namespace Stimulsoft.Base.Drawing
{
    public static class StiImageConverter
    {
        public static async Task<string> ImageToStringAsync(WriteableBitmap bitmap)
        {
            using (var stream = new InMemoryRandomAccessStream())
            {
                var encoder = await BitmapEncoder.CreateAsync(BitmapEncoder.PngEncoderId, stream);
                encoder.SetPixelData(BitmapPixelFormat.Bgra8, BitmapAlphaMode.Premultiplied, (uint)bitmap.PixelWidth, (uint)bitmap.PixelHeight, 96, 96, bitmap.PixelBuffer.ToArray());
                await encoder.FlushAsync();

                var bytes = new byte[stream.Size];
                stream.Seek(0);
                await stream.ReadAsync(bytes.AsBuffer(), (uint)bytes.Length, InputStreamOptions.None);
                return Convert.ToBase64String(bytes);
            }
        }

        /// <summary>A WriteableBitmap of the image; null for no text.</summary>
        public static async Task<ImageSource> StringToImageAsync(string text)
        {
            if (string.IsNullOrEmpty(text)) return null;

            var bitmap = new WriteableBitmap(1, 1);
            using (var stream = new InMemoryRandomAccessStream())
            {
                await stream.WriteAsync(Convert.FromBase64String(text).AsBuffer());
                stream.Seek(0);
                await bitmap.SetSourceAsync(stream);
            }
            return bitmap;
        }
    }
}

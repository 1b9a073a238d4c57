using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Demo.Helpers;

namespace Demo.UI
{
    /// <summary>
    /// One entry of the thumbnail list: the template's thumbnail above its name. The thumbnail is
    /// read (or made and cached) on a worker thread when asked, and replaced after each render.
    /// </summary>
    public class StiReportItem : StackPanel
    {
        private readonly Image image = new Image
        {
            Width = StiThumbnailHelper.DefaultImageSize,
            Stretch = Stretch.Uniform,
            Margin = new Thickness(4)
        };

        public StiReportItem(StiReportInfo info, bool loadImage)
        {
            this.Path = info.Path;
            this.Children.Add(this.image);
            this.Children.Add(new TextBlock
            {
                Text = info.ReportName ?? System.IO.Path.GetFileNameWithoutExtension(info.Path),
                TextAlignment = TextAlignment.Center,
                TextWrapping = TextWrapping.Wrap
            });

            if (loadImage)
            {
                LoadImageAsync();
            }
        }

        public string Path { get; }

        /// <summary>
        /// The thumbnail helper's cache is not safe for concurrent writers, so the entries load one at a time.
        /// </summary>
        private static readonly System.Threading.SemaphoreSlim loading = new System.Threading.SemaphoreSlim(1);

        public void UpdateImage(byte[] thumbnail)
        {
            if (thumbnail == null)
            {
                this.image.Source = null;
                return;
            }

            var bitmap = new BitmapImage();
            bitmap.BeginInit();
            bitmap.CacheOption = BitmapCacheOption.OnLoad;
            bitmap.StreamSource = new MemoryStream(thumbnail);
            bitmap.EndInit();
            this.image.Source = bitmap;
        }

        /// <summary>
        /// A thumbnail that can't be had leaves the entry without a picture.
        /// </summary>
        private async void LoadImageAsync()
        {
            await loading.WaitAsync();
            try
            {
                var thumbnail = await StiThumbnailHelper.GetThumbnailFromTemplateAsync(this.Path);
                UpdateImage(thumbnail.Image);
            }
            catch (Exception)
            {
            }
            finally
            {
                loading.Release();
            }
        }
    }
}

// Stand-in for the vendor's window caption buttons and border: a button showing its normal, mouse-over or
// pressed picture (set by LoadIcons), and a plain border.
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace Stimulsoft.Report.Wpf
{
    public class CloudRibbonWindowButtonBase : Button
    {
        readonly Image image = new Image();
        BitmapImage bitmapNormal;

        public CloudRibbonWindowButtonBase()
        {
            Content = image;
            LoadIcons();
        }

        protected virtual void LoadIcons()
        {
        }

        public BitmapImage BitmapNormal
        {
            get => bitmapNormal;
            set => image.Source = bitmapNormal = value;
        }

        public BitmapImage BitmapMouseOver { get; set; }

        public BitmapImage BitmapPressed { get; set; }

        protected override void OnMouseEnter(MouseEventArgs e)
        {
            base.OnMouseEnter(e);
            image.Source = BitmapMouseOver ?? bitmapNormal;
        }

        protected override void OnMouseLeave(MouseEventArgs e)
        {
            base.OnMouseLeave(e);
            image.Source = bitmapNormal;
        }

        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseLeftButtonDown(e);
            image.Source = BitmapPressed ?? bitmapNormal;
        }
    }

    public class CloudRibbonWindowBorder : Border
    {
    }
}

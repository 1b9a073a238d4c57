/*
 * Loads PNG images from the Demo assembly's Images resources and sets up Image controls with a
 * fixed size, uniform stretch and hit testing turned off, so clicks reach the elements beneath.
 * The file suffix is chosen from the current UI scale. Images that are cut off at the vs32p icon
 * size never request a larger file.
 */
using System;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Stimulsoft.Base;

namespace Demo.Helpers;

public static class StiScaleImageHelper
{
    public static void SetImage(ref Image image, string path, int width, int height)
    {
        // Only the 200% system scale uses the _x2 file. For example, Open loads Open_x2.png at
        // 200% and Open.png at any other scale.
        string scaleName = StiScale.Id == SystemScaleID.vs200p ? "_x2" : string.Empty;
        string uri = $"/Demo;component/Images/{path}{scaleName}.png";

        image.Width = width;
        image.Height = height;
        image.Stretch = Stretch.Uniform;
        image.Source = new BitmapImage(new Uri(uri, UriKind.RelativeOrAbsolute));
        image.IsHitTestVisible = false;
    }

    public static void SetSuperImage(string path, ref Image image, int width, int height)
    {
        // This always uses the vs32p icon name, whatever the current scale is.
        SystemScaleIconID imageId = SystemScaleIconID.vs32p;

        string uri = $"/Demo;component/Images/{path}{StiScaleUI.ToIconName(imageId)}.png";

        image.Width = width;
        image.Height = height;
        image.Stretch = Stretch.Uniform;
        image.Source = new BitmapImage(new Uri(uri, UriKind.RelativeOrAbsolute));
        image.IsHitTestVisible = false;
    }

    public static BitmapImage GetSuperBitmapImage(string path)
    {
        SystemScaleIconID imageId = StiScale.IconId;
        // A scale icon id above vs32p in enum order is lowered to vs32p, so at high scales the
        // vs32p file is still loaded.
        if (imageId > SystemScaleIconID.vs32p)
            imageId = SystemScaleIconID.vs32p;

        return new BitmapImage(new Uri($"/Demo;component/Images/{path}{StiScaleUI.ToIconName(imageId)}.png", UriKind.RelativeOrAbsolute));
    }

    public static Image GetSuperImage(string path, int width, int height)
    {
        SystemScaleIconID imageId = StiScale.IconId;
        if (imageId > SystemScaleIconID.vs32p)
            imageId = SystemScaleIconID.vs32p;

        string uri = $"/Demo;component/Images/{path}{StiScaleUI.ToIconName(imageId)}.png";

        return new Image
        {
            Width = width,
            Height = height,
            Stretch = Stretch.Uniform,
            Source = new BitmapImage(new Uri(uri, UriKind.RelativeOrAbsolute)),
            IsHitTestVisible = false
        };
    }
}

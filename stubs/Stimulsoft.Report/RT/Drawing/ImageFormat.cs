// Stand-in for System.Drawing.Imaging.ImageFormat, which the Windows Runtime lacks: the formats by name.
namespace System.Drawing.Imaging
{
    /// <summary>
    /// Offers only four formats, known by name alone; unlike System.Drawing's ImageFormat, it has
    /// no Guid and no public constructor.
    /// </summary>
    public sealed class ImageFormat
    {
        public static ImageFormat Jpeg { get; } = new ImageFormat("Jpeg");
        public static ImageFormat Gif { get; } = new ImageFormat("Gif");
        public static ImageFormat Bmp { get; } = new ImageFormat("Bmp");
        public static ImageFormat Png { get; } = new ImageFormat("Png");

        private readonly string name;

        private ImageFormat(string name)
        {
            this.name = name;
        }

        public override string ToString() => name;
    }
}

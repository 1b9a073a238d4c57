// Stand-in for System.Drawing's Image and Bitmap, which the Windows Runtime lacks: the types a variable may have.
namespace System.Drawing
{
    public abstract class Image
    {
    }

    public sealed class Bitmap : Image
    {
    }
}

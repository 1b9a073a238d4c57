// Stand-in for the vendor's brush set Windows.UI.Xaml.Media.Brushes (Windows Runtime): a new brush on every get.
namespace Windows.UI.Xaml.Media
{
    public static partial class Brushes
    {
        public static SolidColorBrush White => new SolidColorBrush(Colors.White);
    }
}

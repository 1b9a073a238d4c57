// Stand-in for the vendor's brush set Windows.UI.Xaml.Media.Brushes (Windows Runtime): a new brush on every get.
namespace Windows.UI.Xaml.Media
{
    public static partial class Brushes
    {
        public static SolidColorBrush White => new SolidColorBrush(Colors.White);
        public static SolidColorBrush Black => new SolidColorBrush(Colors.Black);
        public static SolidColorBrush Blue => new SolidColorBrush(Colors.Blue);
        public static SolidColorBrush Gray => new SolidColorBrush(Colors.Gray);
        public static SolidColorBrush Red => new SolidColorBrush(Colors.Red);
    }
}

using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;

namespace Stimulsoft.Helper.RT.Helpers
{
    public static class StiSearchFrameHelper
    {
        /// <summary>
        /// The frame that shows the page, else the window's frame; null when neither exists.
        /// </summary>
        public static Frame GetRootFrame(FrameworkElement page)
        {
            var frame = (page as Page)?.Frame;
            return frame ?? Window.Current.Content as Frame;
        }
    }
}

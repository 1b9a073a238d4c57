/*
 * A Button subclass that adds no members or behavior beyond its own type.
 */
using Windows.UI.Xaml.Controls;

namespace Stimulsoft.Helper.RT.Controls
{
    public class StiZoomButton : Button
    {
        public StiZoomButton()
        {

        }
    }
}

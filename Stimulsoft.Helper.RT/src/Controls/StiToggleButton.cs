/*
 * A ToggleButton subclass that adds no members or behavior beyond its own type.
 */
using Windows.UI.Xaml.Controls.Primitives;

namespace Stimulsoft.Helper.RT.Controls
{
    public class StiToggleButton : ToggleButton
    {
        public StiToggleButton()
        {

        }
    }
}

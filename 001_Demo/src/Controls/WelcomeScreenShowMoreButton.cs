using System.ComponentModel;
using System.Windows.Controls;
using Button = System.Windows.Controls.Button;

namespace Demo.Controls
{
    /// <summary>
    /// Sealed, so no control can derive from it; also hidden from the designer toolbox.
    /// </summary>
    [DesignTimeVisible(false)]
    public sealed class WelcomeScreenShowMoreButton : Button
    {
        public WelcomeScreenShowMoreButton()
        {            
        }
    }
}

/*
 * A plain WPF Button subclass with an empty constructor, hidden from designer toolboxes.
 */
using System.ComponentModel;
using System.Windows.Controls;
using Button = System.Windows.Controls.Button;

namespace Demo.Controls
{
    [DesignTimeVisible(false)]
    public class DemoWelcomeButton : Button
    {
        public DemoWelcomeButton()
        {            
        }
    }
}

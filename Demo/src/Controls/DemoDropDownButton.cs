/*
 * A ribbon drop-down button subclass that adds no behaviour of its own and is hidden from
 * design-time toolboxes.
 */
using System.ComponentModel;
using Stimulsoft.Report.Wpf;

namespace Demo.Controls
{
    [DesignTimeVisible(false)]
    public class DemoDropDownButton : RibbonTabControlDropDownButton2016
    {
        public DemoDropDownButton()
        {                        
        }
    }
}

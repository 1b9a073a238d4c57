// Stand-in for the base of the Silverlight controls that the design-time metadata (004, 005) inspects:
// Silverlight's System.Windows.FrameworkElement (WPF's needs PresentationFramework, which Mono lacks), and
// the vendor's toolbox mark Stimulsoft.Report.Design.StiSLToolboxBrowsableAttribute.
using System;

namespace System.Windows
{
    /// <summary>Base class of visual controls.</summary>
    public class FrameworkElement
    {
    }
}

namespace Stimulsoft.Report.Design
{
    /// <summary>Marks whether a control shows in the designer's toolbox.</summary>
    // No static Default and no parameterless constructor: TypeDescriptor would hand back such a default
    // instance for unmarked controls.
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class StiSLToolboxBrowsableAttribute : Attribute
    {
        public StiSLToolboxBrowsableAttribute(bool browsable)
        {
            Browsable = browsable;
        }

        public bool Browsable { get; }
    }
}

/*
 * Builds design-time metadata by scanning the assembly that holds the designer control and marking
 * each FrameworkElement subclass as shown or hidden in the toolbox, based on its
 * StiSLToolboxBrowsableAttribute.
 */
using System;
using System.Reflection;
using Microsoft.Windows.Design.Metadata;
using System.ComponentModel;
using Stimulsoft.Report.Design;

namespace Stimulsoft.Report.Viewer.SL.Design
{
    public class RegisterMetadata : IProvideAttributeTable
    {
        internal Assembly Assembly
        {
            get
            {
                return typeof(Stimulsoft.Report.SLDesign.StiSLDesignerControl).Assembly;
            }
        }

        AttributeTable IProvideAttributeTable.AttributeTable
        {
            get
            {
                AttributeTableBuilder builder = new AttributeTableBuilder();
                foreach (Type type in Assembly.GetTypes())
                {
                    // IsSubclassOf skips FrameworkElement itself, so only derived classes get an
                    // entry.
                    if (type.IsSubclassOf(typeof(System.Windows.FrameworkElement)))
                    {
                        var browsableAttribute = TypeDescriptor.GetAttributes(type)[typeof(StiSLToolboxBrowsableAttribute)] as StiSLToolboxBrowsableAttribute;
                        
                        // A missing attribute counts as hidden, so only types explicitly marked
                        // browsable appear in the toolbox.
                        var isBrowsable = browsableAttribute != null && browsableAttribute.Browsable;

                        builder.AddCustomAttributes(type, new Attribute[] {
                            new Microsoft.Windows.Design.ToolboxBrowsableAttribute(isBrowsable),
                        });
                    }
                }
                // A new table is built on every read of this property.
                return builder.CreateTable();
            }
        }
    }
}

/*
 * Builds a design-time attribute table that sets toolbox visibility for every FrameworkElement
 * subclass in the assembly holding StiSLViewerControl, taking each type's value from its
 * StiSLToolboxBrowsableAttribute.
 */
using Microsoft.Windows.Design;
using Microsoft.Windows.Design.Metadata;
using System.Reflection;
using Stimulsoft.Report.Design;

namespace Stimulsoft.Report.Viewer.SL.Design
{
	/// <summary>
	/// Register Extension class for Design-Time registration of custom components.
	/// </summary>
	public class RegisterMetadata : Microsoft.Windows.Design.Metadata.IProvideAttributeTable
	{
		internal Assembly Assembly
		{
			get
			{
				return typeof(StiSLViewerControl).Assembly;
			}
		}

		/// <summary>
		/// Overrides Attributes for SL Components
		/// </summary>
		AttributeTable IProvideAttributeTable.AttributeTable
		{
			get
			{
				var builder = new AttributeTableBuilder();
				// The table is rebuilt from a full type scan on every read of this property.
				foreach (var type in Assembly.GetTypes())
				{
					// Other types get no ToolboxBrowsable entry at all.
					if (!type.IsSubclassOf(typeof(System.Windows.FrameworkElement))) continue;   //Only for Components

					StiSLToolboxBrowsableAttribute attrib = System.ComponentModel.TypeDescriptor.GetAttributes(type)[typeof(StiSLToolboxBrowsableAttribute)] as StiSLToolboxBrowsableAttribute;
					// A type lacking the attribute is hidden from the toolbox.
					bool browsable = attrib != null ? attrib.Browsable : false;

					builder.AddCustomAttributes(type, new ToolboxBrowsableAttribute(browsable));
				}
				return builder.CreateTable();
			}
		}
	}
}

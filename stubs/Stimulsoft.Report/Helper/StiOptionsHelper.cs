// Stand-in for the vendor's options file reader. The stand-in's options file is XML whose elements
// follow StiOptions, e.g. <StiOptions><Designer><ShowDesignerInTaskbar>true</ShowDesignerInTaskbar></Designer></StiOptions>.
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml.Linq;

namespace Stimulsoft.Report.Helper
{
    public static class StiOptionsHelper
    {
        public static void LoadOptions(Stream stream) => Load(typeof(StiOptions), XElement.Load(stream));

        static void Load(Type options, XElement element)
        {
            foreach (var child in element.Elements())
            {
                var name = child.Name.LocalName;
                var group = options.GetNestedType(name);
                if (group != null)
                {
                    Load(group, child);
                    continue;
                }
                var property = options.GetProperty(name, BindingFlags.Public | BindingFlags.Static)
                    ?? throw new FormatException("Unknown option " + options.Name + "." + name);
                property.SetValue(null, Convert.ChangeType(child.Value, property.PropertyType, CultureInfo.InvariantCulture));
            }
        }
    }
}

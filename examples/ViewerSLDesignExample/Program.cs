extern alias Viewer;
extern alias Designer;

using System;
using System.Linq;
using Microsoft.Windows.Design;
using Microsoft.Windows.Design.Metadata;

namespace ViewerSLDesignExample
{
    // Does the XAML designer host's part: creates each design-time RegisterMetadata, reads its
    // AttributeTable through IProvideAttributeTable, and prints every control type with the toolbox
    // visibility the table gives it.
    class Program
    {
        static void Main()
        {
            Print("004 (viewer controls)", new Viewer::Stimulsoft.Report.Viewer.SL.Design.RegisterMetadata());
            Print("005 (designer controls)", new Designer::Stimulsoft.Report.Viewer.SL.Design.RegisterMetadata());
        }

        static void Print(string title, IProvideAttributeTable provider)
        {
            Console.WriteLine(title);
            AttributeTable table = provider.AttributeTable;
            foreach (Type type in table.AttributedTypes.OrderBy(t => t.FullName))
            {
                var toolbox = table.GetCustomAttributes(type).OfType<ToolboxBrowsableAttribute>().Single();
                Console.WriteLine("  " + type.FullName + " -> ToolboxBrowsable(" + toolbox.Browsable + ")");
            }
        }
    }
}

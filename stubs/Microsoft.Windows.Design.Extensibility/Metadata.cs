// Stand-in for the XAML designer host's metadata API (Microsoft.Windows.Design): the toolbox mark, and the
// attribute table that a design-time assembly hands to the host through IProvideAttributeTable. The builder
// collects the attributes per type; the table it creates lets the host read them back.
using System;
using System.Collections.Generic;

namespace Microsoft.Windows.Design
{
    /// <summary>Tells the designer host's toolbox whether to show a type.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ToolboxBrowsableAttribute : Attribute
    {
        public ToolboxBrowsableAttribute(bool browsable)
        {
            Browsable = browsable;
        }

        public bool Browsable { get; }
    }
}

namespace Microsoft.Windows.Design.Metadata
{
    /// <summary>Supplies design-time attributes to the designer host.</summary>
    public interface IProvideAttributeTable
    {
        AttributeTable AttributeTable { get; }
    }

    /// <summary>Attributes per type, as the host reads them.</summary>
    public sealed class AttributeTable
    {
        private readonly Dictionary<Type, List<Attribute>> attributes;

        internal AttributeTable(Dictionary<Type, List<Attribute>> attributes)
        {
            this.attributes = attributes;
        }

        /// <summary>The types that have attributes in this table, in the order they were added.</summary>
        public IEnumerable<Type> AttributedTypes
        {
            get { return attributes.Keys; }
        }

        /// <summary>The attributes added for a type; none when the type has no entry.</summary>
        public IEnumerable<Attribute> GetCustomAttributes(Type type)
        {
            List<Attribute> list;
            return attributes.TryGetValue(type, out list) ? list.ToArray() : new Attribute[0];
        }
    }

    /// <summary>Collects attributes per type and creates an AttributeTable of them.</summary>
    public class AttributeTableBuilder
    {
        private readonly Dictionary<Type, List<Attribute>> attributes = new Dictionary<Type, List<Attribute>>();

        public void AddCustomAttributes(Type type, params Attribute[] attributes)
        {
            if (type == null) throw new ArgumentNullException(nameof(type));
            List<Attribute> list;
            if (!this.attributes.TryGetValue(type, out list))
                this.attributes.Add(type, list = new List<Attribute>());
            list.AddRange(attributes);
        }

        public AttributeTable CreateTable()
        {
            var copy = new Dictionary<Type, List<Attribute>>();
            foreach (var entry in attributes)
                copy.Add(entry.Key, new List<Attribute>(entry.Value));
            return new AttributeTable(copy);
        }
    }
}

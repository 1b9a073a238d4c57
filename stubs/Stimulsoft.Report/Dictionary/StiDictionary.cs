// Stand-in for the vendor's report dictionary: the report's variables (a name, a value, and optionally
// the data column "Source.Column" whose values are offered as the variable's items). It is saved with
// the report; Connect and Disconnect only mark the state, as the stand-in's data is already in memory.
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Stimulsoft.Report.Dictionary
{
    public partial class StiDictionary
    {
        public StiVariablesCollection Variables { get; } = new StiVariablesCollection();
        public bool IsConnected { get; private set; }

        public void Connect() => IsConnected = true;
        public void Disconnect() => IsConnected = false;

        internal XElement ToXml() =>
            new XElement("Dictionary", Variables.Select(v => new XElement("Variable", new XAttribute("Name", v.Name ?? ""),
                new XAttribute("Value", v.Value ?? ""), v.ItemsSource == null ? null : new XAttribute("ItemsSource", v.ItemsSource))));

        internal void LoadFromXml(XElement element)
        {
            Variables.Clear();
            if (element == null) return;
            Variables.AddRange(element.Elements("Variable").Select(e => new StiVariable
            {
                Name = (string)e.Attribute("Name"),
                Value = (string)e.Attribute("Value"),
                ItemsSource = (string)e.Attribute("ItemsSource")
            }));
        }
    }

    public class StiVariablesCollection : List<StiVariable>
    {
        /// <summary>The first variable of the name; null when there is none.</summary>
        public StiVariable this[string name] => this.FirstOrDefault(v => v.Name == name);
    }

    public partial class StiVariable
    {
        public string Name { get; set; }
        public string Value { get; set; }
        public string ItemsSource { get; set; }
        public List<string> Items { get; } = new List<string>();
    }
}

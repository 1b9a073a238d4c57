// Stand-in for the vendor's XML writer: elements are collected as written and turned into text by
// ToString; content is formatted with the current culture, and escaped for XML when IsEncodeString is set.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Security;
using System.Text;

namespace Stimulsoft.Base
{
    public class StiXmlWriter
    {
        readonly List<string[]> items = new List<string[]>();
        readonly Stack<string> open = new Stack<string>();

        public bool IsEncodeString { get; set; }

        public void WriteStartElement(string name)
        {
            open.Push(name);
            items.Add(new[] { "start", name });
        }

        public void WriteEndElement() => items.Add(new[] { "end", open.Pop() });

        public void WriteStartElementAndEmptyContent(string name) => items.Add(new[] { "empty", name });

        public void WriteStartElementAndContent(string name, string content) => items.Add(new[] { "content", name, content ?? string.Empty });
        public void WriteStartElementAndContent(string name, bool content) => WriteStartElementAndContent(name, content.ToString());
        public void WriteStartElementAndContent(string name, int content) => WriteStartElementAndContent(name, content.ToString(CultureInfo.CurrentCulture));
        public void WriteStartElementAndContent(string name, double content) => WriteStartElementAndContent(name, content.ToString(CultureInfo.CurrentCulture));

        public override string ToString()
        {
            var text = new StringBuilder();
            foreach (var item in items)
            {
                if (item[0] == "start") text.Append("<" + item[1] + ">");
                else if (item[0] == "end") text.Append("</" + item[1] + ">");
                else if (item[0] == "empty") text.Append("<" + item[1] + " />");
                else text.Append("<" + item[1] + ">" + (IsEncodeString ? SecurityElement.Escape(item[2]) : item[2]) + "</" + item[1] + ">");
            }
            return text.ToString();
        }
    }
}

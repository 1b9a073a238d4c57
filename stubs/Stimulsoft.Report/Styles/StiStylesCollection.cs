// Stand-in for the vendor's report styles. The stand-in's style file is XML: <StiStyles><StiStyle Name="…"/>…</StiStyles>.
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Stimulsoft.Report
{
    public class StiStyle
    {
        public string Name { get; set; }
    }

    public class StiStylesCollection : List<StiStyle>
    {
        /// <summary>Replaces the styles with the ones in the file.</summary>
        public void Load(string path)
        {
            var styles = XElement.Load(path).Elements("StiStyle").Select(e => new StiStyle { Name = (string)e.Attribute("Name") }).ToList();
            Clear();
            AddRange(styles);
        }
    }
}

// Stand-in for the vendor's report engine: not the real engine, a plain one that lets the project's
// code run. A report is a list of pages holding named components; it saves and loads itself as a plain
// XML of its own (packed = GZip + Base64 of that XML), and Render copies the pages into RenderedPages,
// repeating each data band's components once per row of its registered data source and filling in
// the row's columns and the dictionary's variables. A rendered document is saved and loaded the same
// way, with its rendered pages.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Stimulsoft.Report.Components;

namespace Stimulsoft.Report
{
    public partial class StiReport
    {
        public string ReportName { get; set; } = "Report";
        public string ReportAlias { get; set; } = "Report";
        public StiPagesCollection Pages { get; } = new StiPagesCollection();
        public StiPagesCollection RenderedPages { get; } = new StiPagesCollection();
        public bool IsRendered { get; set; }
        public bool IsDocument { get; private set; }
        public bool NeedsCompiling => !IsDocument;
        public StiReport CompiledReport { get; private set; }
        public List<DataTable> DataStore { get; } = new List<DataTable>();
        public List<object> BusinessObjectsStore { get; } = new List<object>();

        public void RegData(DataSet dataSet)
        {
            foreach (DataTable table in dataSet.Tables) RegData(table.TableName, table);
        }

        public void RegData(string name, DataTable table)
        {
            DataStore.RemoveAll(t => t.TableName == name);
            table.TableName = name;
            DataStore.Add(table);
        }

        /// <summary>
        /// The name argument is ignored in this stub, which only appends the object to
        /// BusinessObjectsStore; the real StiReport registers the business object under that name.
        /// </summary>
        public void RegBusinessObject(string name, object value) => BusinessObjectsStore.Add(value);

        public void Render() => Render(true);

        /// <summary>
        /// The showProgress argument is ignored in this stub, which never shows progress; in the
        /// real engine it decides whether progress is shown while the report renders.
        /// </summary>
        public void Render(bool showProgress)
        {
            RenderedPages.Clear();
            foreach (var page in Pages)
            {
                var rendered = new StiPage { Name = page.Name, Width = page.Width, Height = page.Height, Report = this };
                CopyPageSettings(page, rendered);
                // A component below a data band moves down by what the rows rendered from its data took beyond the band;
                // a band whose data source is not registered stays once, as it is.
                var renders = page.Components.Select(c => new { Component = c, Copies = RenderComponent(c).ToList() }).ToList();
                var growths = renders.Where(r => r.Component is StiDataBand band && r.Copies.Count > 0
                    && DataStore.Any(t => t.TableName == band.DataSourceName)).Select(r => new KeyValuePair<double, double>(
                    r.Component.Top + r.Component.Height, r.Copies.Count / ((StiDataBand)r.Component).Components.Count * r.Component.Height - r.Component.Height)).ToList();
                foreach (var render in renders)
                    foreach (var copy in render.Copies)
                    {
                        copy.Top += growths.Where(g => render.Component.Top >= g.Key).Sum(g => g.Value);
                        rendered.Components.Add(copy);
                    }
                foreach (var component in rendered.GetComponents()) component.Report = this;
                RenderedPages.Add(rendered);
            }
            IsRendered = true;
        }

        /// <summary>The page settings that only one target's parts have (the Windows Runtime's margins, orientation, ...).</summary>
        partial void CopyPageSettings(StiPage page, StiPage rendered);

        IEnumerable<StiComponent> RenderComponent(StiComponent component)
        {
            var band = component as StiDataBand;
            var table = band == null ? null : DataStore.FirstOrDefault(t => t.TableName == band.DataSourceName);
            if (table == null)
            {
                var copy = component.Clone();
                copy.Text = Fill(copy.Text, null);
                yield return copy;
                yield break;
            }
            for (var index = 0; index < table.Rows.Count; index++)
                foreach (var child in band.Components)
                {
                    var copy = child.Clone();
                    copy.Text = Fill(copy.Text, table.Rows[index]);
                    copy.Left += band.Left;
                    copy.Top += band.Top + index * band.Height;
                    yield return copy;
                }
        }

        /// <summary>Replaces each {Source.Column} or {Column} with the row's value, then each {Variable} with the variable's value.</summary>
        string Fill(string text, DataRow row)
        {
            if (text == null) return text;
            if (row != null)
                foreach (DataColumn column in row.Table.Columns)
                    text = text.Replace("{" + row.Table.TableName + "." + column.ColumnName + "}", Convert.ToString(row[column]))
                        .Replace("{" + column.ColumnName + "}", Convert.ToString(row[column]));
            foreach (var variable in Dictionary.Variables)
                text = text.Replace("{" + variable.Name + "}", variable.Value);
            return text;
        }

        public StiComponent GetComponentByName(string name) =>
            Pages.SelectMany(p => p.GetComponents()).FirstOrDefault(c => c.Name == name);

        #region Save and load
        XElement ToXml(bool document)
        {
            return new XElement(document ? "StiDocument" : "StiReport",
                new XAttribute("Name", ReportName ?? ""), new XAttribute("Alias", ReportAlias ?? ""),
                (document ? RenderedPages : Pages).Select(p => p.ToXml()), Dictionary.ToXml());
        }

        void LoadFromXml(XElement root)
        {
            IsDocument = root.Name == "StiDocument";
            ReportName = (string)root.Attribute("Name");
            ReportAlias = (string)root.Attribute("Alias");
            Dictionary.LoadFromXml(root.Element("Dictionary"));
            var pages = IsDocument ? RenderedPages : Pages;
            Pages.Clear();
            RenderedPages.Clear();
            foreach (var element in root.Elements("Page")) pages.Add((StiPage)StiComponent.FromXml(element, this));
            IsRendered = IsDocument;
        }

        public void Save(Stream stream) => ToXml(false).Save(stream);
        public void Save(string path) => ToXml(false).Save(path);
        public string SaveToString() => ToXml(false).ToString();
        public byte[] SaveToByteArray() => Encoding.UTF8.GetBytes(SaveToString());
        public string SavePackedReportToString() => Pack(SaveToString());

        public StiReport Load(Stream stream) { LoadFromXml(XElement.Load(stream)); return this; }
        public StiReport Load(string path) { LoadFromXml(XElement.Load(path)); return this; }
        public StiReport Load(byte[] bytes) => LoadFromString(Encoding.UTF8.GetString(bytes));
        public StiReport LoadFromString(string xml) { LoadFromXml(XElement.Parse(xml)); return this; }
        public StiReport LoadPackedReportFromString(string packed) => LoadFromString(Unpack(packed));

        public void SaveDocument(Stream stream) => ToXml(true).Save(stream);
        public void SaveDocument(string path) => ToXml(true).Save(path);
        public string SaveDocumentToString() => ToXml(true).ToString();
        public byte[] SaveDocumentToByteArray() => Encoding.UTF8.GetBytes(SaveDocumentToString());
        public string SavePackedDocumentToString() => Pack(SaveDocumentToString());

        public StiReport LoadDocument(Stream stream) => Load(stream);
        public StiReport LoadDocument(string path) => Load(path);
        public StiReport LoadDocument(byte[] bytes) => Load(bytes);
        public StiReport LoadDocumentFromString(string xml) => LoadFromString(xml);
        public StiReport LoadPackedDocumentFromString(string packed) => LoadFromString(Unpack(packed));

        static string Pack(string text)
        {
            using (var output = new MemoryStream())
            {
                using (var gzip = new GZipStream(output, CompressionMode.Compress))
                {
                    var bytes = Encoding.UTF8.GetBytes(text);
                    gzip.Write(bytes, 0, bytes.Length);
                }
                return Convert.ToBase64String(output.ToArray());
            }
        }

        static string Unpack(string packed)
        {
            using (var gzip = new GZipStream(new MemoryStream(Convert.FromBase64String(packed)), CompressionMode.Decompress))
            using (var reader = new StreamReader(gzip, Encoding.UTF8))
                return reader.ReadToEnd();
        }
        #endregion
    }

    public partial class StiPagesCollection : List<StiPage>
    {
    }
}

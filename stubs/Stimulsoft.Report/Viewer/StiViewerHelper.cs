// Stand-in for the vendor's web viewer helper: decodes the viewer client's requests and builds its
// replies. The stand-in's requests are XML holding the report packed (as the web viewer stores it) in a
// <Report> element; its replies are XML holding rendered pages as packed documents in <Document>.
// LoadingOnePage's request is "{reportGuid};{pageIndex}".
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Linq;
using Stimulsoft.Report.Components;

namespace Stimulsoft.Report.Viewer
{
    public static class StiViewerHelper
    {
        /// <summary>The rendered document with the report's interactions: its data bands and their selected lines.</summary>
        public static string CheckReportOnInteractions(StiReport report)
        {
            var rendered = report.CompiledReport != null && report.CompiledReport.IsRendered ? report.CompiledReport : report;
            var bands = rendered.Pages.SelectMany(p => p.GetComponents()).OfType<StiDataBand>().ToList();
            return new XElement("Report",
                new XAttribute("PageCount", rendered.RenderedPages.Count),
                new XAttribute("Interactions", bands.Count > 0),
                bands.Select(b => new XElement("DataBand", new XAttribute("Name", b.Name ?? ""), new XAttribute("SelectedLine", b.SelectedLine))),
                new XElement("Document", rendered.SavePackedDocumentToString())).ToString(SaveOptions.DisableFormatting);
        }

        public static string GetResultPreviewReportOnePage(int pageCount, StiPage page, string reportGuid)
        {
            return new XElement("Report", new XAttribute("Guid", reportGuid ?? ""), new XAttribute("PageCount", pageCount),
                new XElement("Document", PackPage(page))).ToString(SaveOptions.DisableFormatting);
        }

        public static string GetResultLoadingOnePage(StiPage page)
        {
            return new XElement("Page", new XAttribute("Name", page.Name ?? ""),
                new XElement("Document", PackPage(page))).ToString(SaveOptions.DisableFormatting);
        }

        /// <summary>Reads "{reportGuid};{pageIndex}"; the page index is left as it is when the text holds none.</summary>
        public static string DecodeLoadingOnePage(string text, ref int pageNumber, ref bool isReportGuid)
        {
            var parts = (text ?? string.Empty).Split(';');
            if (parts.Length > 1 && int.TryParse(parts[1], out var number)) pageNumber = number;
            isReportGuid = parts[0].Length > 0;
            return parts[0];
        }

        public static string InteractionRenderReport(string xml, DataSet dataSet)
        {
            var report = LoadReport(XElement.Parse(xml), dataSet);
            report.IsInteractionRendering = true;
            report.Render(false);
            report.IsInteractionRendering = false;
            return CheckReportOnInteractions(report);
        }

        public static StiViewerDatabandSelectedLineContainer DecodeXmlDataBandSelection(string xml)
        {
            var root = XElement.Parse(xml);
            var bands = root.Elements("DataBand").ToList();
            return new StiViewerDatabandSelectedLineContainer
            {
                Report = new StiReport().LoadPackedReportFromString((string)root.Element("Report")),
                DataBandNames = bands.Select(b => (string)b.Attribute("Name")).ToArray(),
                SelectedLines = bands.Select(b => (int)b.Attribute("SelectedLine")).ToArray()
            };
        }

        /// <summary>Carries the selected lines of the compiled report's data bands over to the report.</summary>
        public static void RefreshInteractions(StiReport report)
        {
            if (report.CompiledReport == null) return;
            foreach (var band in report.CompiledReport.Pages.SelectMany(p => p.GetComponents()).OfType<StiDataBand>())
                if (report.GetComponentByName(band.Name) is StiDataBand target) target.SelectedLine = band.SelectedLine;
        }

        /// <summary>The report compiled, with the values the user gave to its variables (<Variable Name="...">value</Variable>).</summary>
        public static StiReport DecodeXmlRequestFromUser(string xml, DataSet dataSet)
        {
            var root = XElement.Parse(xml);
            var report = LoadReport(root, dataSet);
            var target = report.CompiledReport ?? report;
            foreach (var element in root.Elements("Variable"))
            {
                var variable = target.Dictionary.Variables.FirstOrDefault(v => v.Name == (string)element.Attribute("Name"));
                if (variable != null) variable.Value = element.Value;
            }
            return report;
        }

        public static StiReport DecodeXmlPrepareRequestFromUserVariables(string xml, DataSet dataSet) => LoadReport(XElement.Parse(xml), dataSet);

        public static string GetPrepareRequestFromUserVariablesXml(StiReport report)
        {
            return new XElement("Variables", report.Dictionary.Variables.Select(v => new XElement("Variable",
                new XAttribute("Name", v.Name ?? ""), new XAttribute("Value", v.Value ?? ""),
                v.Items.Select(i => new XElement("Item", i))))).ToString(SaveOptions.DisableFormatting);
        }

        /// <summary>The request's report with the data registered, compiled when it is a template.</summary>
        static StiReport LoadReport(XElement root, DataSet dataSet)
        {
            var report = new StiReport().LoadPackedReportFromString((string)root.Element("Report"));
            if (dataSet != null) report.RegData(dataSet);
            if (report.NeedsCompiling) report.Compile();
            return report;
        }

        static string PackPage(StiPage page)
        {
            var document = new StiReport { ReportName = page.Report?.ReportName, ReportAlias = page.Report?.ReportAlias };
            document.RenderedPages.Add(page);
            return document.SavePackedDocumentToString();
        }
    }
}

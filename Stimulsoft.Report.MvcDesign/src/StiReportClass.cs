namespace Stimulsoft.Report.MvcDesign
{
    /// <summary>
    /// Gives the designer client a report as text: the template it edits, the rendered document it
    /// previews and the report's code. The template and the document are the XML that the client
    /// sends back inside ReportTemplate and ReportSnapshot (see StiMvcDesignerHelper.GetReportObject).
    /// </summary>
    internal static class StiReportClass
    {
        public static string GetReportTemplate(StiReport report)
        {
            return report.SaveToString();
        }

        /// <summary>
        /// The rendered document. A report that is not rendered yet is rendered first.
        /// </summary>
        public static string GetReportSnapshot(StiReport report)
        {
            if (!report.IsRendered)
                report.Render(false);

            return report.SaveDocumentToString();
        }

        /// <summary>
        /// The rendered document for a preview request. The request (query) has already given the
        /// report its template or document, and nothing else in it changes the rendering.
        /// </summary>
        public static string GetReportSnapshot(StiReport report, string query)
        {
            return GetReportSnapshot(report);
        }

        public static string GetReportCode(StiReport report)
        {
            return report.Script;
        }
    }
}

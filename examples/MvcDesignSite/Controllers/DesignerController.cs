/*
 * Serves the designer client from one controller: the page, localization, a template loaded from
 * Reports/Products.xml, saves, preview snapshots and exports. Code generation, data processing and
 * Google Docs requests go straight to StiMvcDesignerHelper. Snapshot and export requests rebuild
 * the posted report and attach the same three-row Products table before the helper renders it.
 * Both save actions refuse a blank name and write through GetSavePath, so the name alone decides
 * the file.
 */
using System;
using System.Data;
using System.IO;
using System.Web.Mvc;
using Stimulsoft.Report;
using Stimulsoft.Report.MvcDesign;

namespace MvcDesignSite.Controllers
{
    /// <summary>
    /// The designer's page and one action for each request of the designer client. Saved reports
    /// go to App_Data/{ReportName}.xml.
    /// </summary>
    public class DesignerController : Controller
    {
        public ActionResult Index()
        {
            return View();
        }

        public ActionResult GetLocalization()
        {
            // Path.GetFileName keeps only the last part of the requested name, so a request for
            // "../web.config" reads Localization/web.config.
            var name = Path.GetFileName(StiMvcDesignerHelper.GetLocalizationName(Request));
            return StiMvcDesignerHelper.GetLocalizationResult(Server.MapPath("~/Localization/" + name));
        }

        public ActionResult GetReportTemplate()
        {
            var report = new StiReport();
            // Saves go to App_Data, so no save changes the file this action opens.
            report.Load(Server.MapPath("~/Reports/Products.xml"));
            return StiMvcDesignerHelper.GetReportTemplateResult(report);
        }

        /// <summary>Saves over the report's file and shows the designer's saved message.</summary>
        public ActionResult SaveReportTemplate()
        {
            var report = StiMvcDesignerHelper.GetReportObject(Request);
            if (string.IsNullOrWhiteSpace(report.ReportName))
                return StiMvcDesignerHelper.SaveReportResult("The report has no name.");
            report.Save(GetSavePath(report));
            return StiMvcDesignerHelper.SaveReportResult(true);
        }

        /// <summary>Saves under the report's name, without a message; a new report may not take the name of a saved one (error code 1).</summary>
        public ActionResult SaveReportTemplateAs()
        {
            var report = StiMvcDesignerHelper.GetReportObject(Request);
            if (string.IsNullOrWhiteSpace(report.ReportName))
                return StiMvcDesignerHelper.SaveReportResult("The report has no name.");
            var path = GetSavePath(report);
            // An existing file stops only a report the client marks as new; saving an opened
            // report under its own name overwrites it.
            if (StiMvcDesignerHelper.GetNewReportFlag(Request) && System.IO.File.Exists(path))
                return StiMvcDesignerHelper.SaveReportResult(1);
            report.Save(path);
            return StiMvcDesignerHelper.SaveReportResult(false);
        }

        public ActionResult GetReportSnapshot()
        {
            var report = StiMvcDesignerHelper.GetReportObject(Request);
            // Registered under the name Products before the helper renders, so the report's data
            // source of that name gets these rows.
            report.RegData("Products", GetProducts());
            return StiMvcDesignerHelper.GetReportSnapshotResult(report, Request);
        }

        public ActionResult GetReportCode()
        {
            return StiMvcDesignerHelper.GetReportCodeResult(Request);
        }

        public ActionResult DataProcessing()
        {
            return StiMvcDesignerHelper.DataProcessingResult(Request);
        }

        public ActionResult GoogleDocs()
        {
            return StiMvcDesignerHelper.GoogleDocsResult(Request);
        }

        public ActionResult ExportReport()
        {
            var report = StiMvcDesignerHelper.GetReportObject(Request);
            report.RegData("Products", GetProducts());
            return StiMvcDesignerHelper.ExportReportResult(report, Request);
        }

        public ActionResult ExitDesigner()
        {
            // The site root matches the default route to Designer/Index, so leaving the designer
            // opens it again.
            return Redirect(Url.Content("~/"));
        }

        private string GetSavePath(StiReport report)
        {
            var folder = Server.MapPath("~/App_Data");
            Directory.CreateDirectory(folder);
            // GetFileName drops any folder part of the name: a report named "Sales/Q1" is saved as
            // App_Data/Q1.xml.
            return Path.Combine(folder, Path.GetFileName(report.ReportName) + ".xml");
        }

        private static DataTable GetProducts()
        {
            var table = new DataTable("Products");
            table.Columns.Add("Name", typeof(string));
            table.Columns.Add("Price", typeof(decimal));
            table.Rows.Add("Tea", 4.5m);
            table.Rows.Add("Coffee", 6m);
            table.Rows.Add("Cocoa", 5.25m);
            return table;
        }
    }
}

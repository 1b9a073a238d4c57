<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<%@ Import Namespace="Stimulsoft.Report.MvcDesign" %>
<!DOCTYPE html>
<html>
<head>
    <title>Report designer</title>
    <%= Html.StiMvcDesignerRenderScripts() %>
</head>
<body>
    <%-- A second call in the same request writes nothing: the scripts are on the page once. --%>
    <%= Html.StiMvcDesignerRenderScripts() %>
    <%= Html.StiMvcDesigner(new StiMvcDesignerOptions
        {
            ActionGetLocalization = "GetLocalization",
            ActionGetReportTemplate = "GetReportTemplate",
            ActionSaveReportTemplate = "SaveReportTemplate",
            ActionSaveReportTemplateAs = "SaveReportTemplateAs",
            ActionGetReportSnapshot = "GetReportSnapshot",
            ActionGetReportCode = "GetReportCode",
            ActionDataProcessing = "DataProcessing",
            ActionGoogleDocs = "GoogleDocs",
            ActionExportReport = "ExportReport",
            ActionExitDesigner = "ExitDesigner",
            LocalizationDirectory = "Localization",
            Width = System.Web.UI.WebControls.Unit.Percentage(100),
            Height = System.Web.UI.WebControls.Unit.Pixel(600)
        }) %>
</body>
</html>

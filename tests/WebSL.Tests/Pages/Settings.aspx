<%@ Page Language="C#" %>
<%@ Import Namespace="System.Data" %>
<%@ Import Namespace="Stimulsoft.Report" %>
<%@ Register Assembly="Stimulsoft.Report.WebSL" Namespace="Stimulsoft.Report.WebSL" TagPrefix="cc" %>
<script runat="server">
    // A report with its data registered and no GetPreviewDataSet handler: the viewer keeps it rendered, in Session.
    protected void Page_Load(object sender, EventArgs e)
    {
        var products = new DataTable("Products");
        products.Columns.Add("Name");
        products.Columns.Add("Category");
        products.Columns.Add("Price", typeof(decimal));
        products.Rows.Add("Milk", "Dairy", 1.1m);
        var report = new StiReport().Load(Server.MapPath("~/Reports/Products.xml"));
        report.RegData("Products", products);
        Viewer.Report = report;
    }
</script>
<html><body>
<cc:StiWebViewerSL ID="Viewer" runat="server" CacheMode="Session" ThemeName="Black" Localization="de"
    ViewerSplashScreenSource="splash.xap" ViewerSplashScreenProgressChangedMethodName="onProgress" AutoMaximize="true"
    ShowExcel2007="false" ShowOpenDocumentCalc="false" ShowPdfButton="false"
    Zoom="75" ZoomMode="PageWidth" PageLoadingMode="OnePage" SaveMode="Client" />
</body></html>

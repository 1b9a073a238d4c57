<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="WebSLSite.Default" %>
<%@ Register Assembly="Stimulsoft.Report.WebSL" Namespace="Stimulsoft.Report.WebSL" TagPrefix="cc" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Products</title>
</head>
<body>
    <cc:StiWebViewerSL ID="Viewer" runat="server" OnGetPreviewDataSet="Viewer_GetPreviewDataSet" />
</body>
</html>

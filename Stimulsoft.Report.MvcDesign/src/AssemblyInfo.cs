using System.Web.UI;

// The designer's client files, served by WebResource.axd (see StiMvcDesignerHelper.GetWebResourceUrl).
[assembly: WebResource("Stimulsoft.Report.MvcDesign.Resources.swfobject.js", "text/javascript")]
[assembly: WebResource("Stimulsoft.Report.MvcDesign.Resources.scripts.js", "text/javascript")]
[assembly: WebResource("Stimulsoft.Report.MvcDesign.Resources.DesignerFx_Mvc.swf", "application/x-shockwave-flash")]
[assembly: WebResource("Stimulsoft.Report.MvcDesign.Resources.playerProductInstall.swf", "application/x-shockwave-flash")]
[assembly: WebResource("Stimulsoft.Report.MvcDesign.Resources.get_flash_player.gif", "image/gif")]

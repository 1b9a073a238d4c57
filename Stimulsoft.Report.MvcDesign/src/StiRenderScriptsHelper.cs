/*
 * Emits the designer's two script tags only on the first call per HTTP request, using a flag in
 * HttpContext.Items, so later calls in that request return an empty string.
 */
using System.Web.Mvc;

namespace Stimulsoft.Report.MvcDesign
{
	public static class StiRenderScriptsHelper
	{
		public static MvcHtmlString StiMvcDesignerRenderScripts(this HtmlHelper htmlHelper)
		{
			var htmlString = string.Empty;			

			if (htmlHelper.ViewContext.HttpContext.Items["StiRenderScriptsHelper"] == null)
			{
                // Add throws on an existing key, which the null check above prevents; only the
                // key's presence is checked here.
                htmlHelper.ViewContext.HttpContext.Items.Add("StiRenderScriptsHelper", true);
				htmlString = string.Format("<script type=\"text/javascript\" src=\"{0}\"></script>" +
					"<script type=\"text/javascript\" src=\"{1}\"></script>", 
						StiMvcDesignerHelper.GetWebResourceUrl("Stimulsoft.Report.MvcDesign.Resources.swfobject.js"), 
						StiMvcDesignerHelper.GetWebResourceUrl("Stimulsoft.Report.MvcDesign.Resources.scripts.js"));
			}
			return MvcHtmlString.Create(htmlString);
		}
	}
}

/*
 * Renders the markup that embeds a Flash-based report designer into an MVC view, and supplies the
 * helpers that the controller actions behind that designer use to answer its requests.
 * StiMvcDesigner first stores the HtmlHelper and options in per-thread fields. It then builds the
 * packed XML settings through RenderConfig, which calls GetLocalizationsList, and writes a script
 * block whose variables carry that config, the base controller URL, the route values, the version
 * and the action names. The client posts packed XML bodies back, and every request-reading helper
 * goes through GetRequestData, which rewinds and unpacks the body; GetReportObject turns that body
 * into a report. The *Result methods wrap strings, images, status codes or exports in MVC results
 * for the action to return.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using System.Xml;
using System.Text;
using System.IO;
using System.Web.Routing;
using System.Reflection;
using Stimulsoft.Base;
using Stimulsoft.Base.Localization;
using Stimulsoft.Report;
using Stimulsoft.Report.Dictionary;
using Stimulsoft.Report.Export;
using Stimulsoft.Report.Chart;
using Stimulsoft.Report.Components;

namespace Stimulsoft.Report.MvcDesign
{
    /// <summary>
    /// Static extension and helper methods. The rendering side keeps its request state in the
    /// thread-static fields below, while the response helpers read none of those fields and work
    /// only from the request, report, path or document passed to them.
    /// </summary>
    public static class StiMvcDesignerHelper
    {
        #region Fields
        // One per thread: a page renders the designer on its request's thread, so concurrent
        // pages keep their own helper and options.
        [ThreadStatic]
        private static HtmlHelper htmlHelper;
        /// <summary>
        /// Read by RenderConfig and GetLocalizationsList instead of being passed as a parameter. It
        /// has no initializer, so it is null on a thread until StiMvcDesigner sets it for that
        /// thread.
        /// </summary>
        [ThreadStatic]
        private static StiMvcDesignerOptions options;
        /// <summary>
        /// Used only for its type, which tells GetWebResourceUrl which assembly holds the embedded
        /// resources.
        /// </summary>
        private static StiEmptyObject emptyObject = new StiEmptyObject();
        /// <summary>
        /// A page instance created once for the whole process, whose ClientScript is used only to
        /// build WebResource URLs from inside an MVC view.
        /// </summary>
        private static System.Web.UI.Page pageObject = new System.Web.UI.Page();		
		#endregion

        /// <summary>
        /// Gets HTML content for the client report designer on MVC.
        /// </summary>
        public static MvcHtmlString StiMvcDesigner(this HtmlHelper htmlHelper)
        {
            // Passes a freshly constructed options object, so every setting takes whatever default
            // StiMvcDesignerOptions gives it.
            return StiMvcDesigner(htmlHelper, new StiMvcDesignerOptions());
        }

        /// <summary>
        /// Gets HTML content for the client report designer on MVC.
        /// </summary>
        public static MvcHtmlString StiMvcDesigner(this HtmlHelper htmlHelper, StiMvcDesignerOptions options)
        {
            // Both fields must be set before RenderConfig runs below, because it and
            // GetLocalizationsList read them directly. A later render on the same thread
            // overwrites them.
            StiMvcDesignerHelper.htmlHelper = htmlHelper;
            StiMvcDesignerHelper.options = options;

            #region URL
            string url = htmlHelper.ViewContext.HttpContext.Request.Url.GetLeftPart(UriPartial.Authority) +
                htmlHelper.ViewContext.HttpContext.Request.ApplicationPath;
            if (url.EndsWith("/")) url = url.Substring(0, url.Length - 1);

            // A null or empty Controller option falls back to the controller of the current route,
            // so the URL points back at the controller that rendered this view.
            string controllerName = string.IsNullOrEmpty(options.Controller) ? 
                    (string)htmlHelper.ViewContext.RouteData.Values["controller"] :
                    options.Controller;

            byte[] bytesUrl = Encoding.UTF8.GetBytes(string.Format("{0}/{1}/", url, controllerName));
            #endregion

            #region Routes
            // Joins every route value as key:value, separated by semicolons. For example,
            // controller Home, action Index and id 5 give "controller:Home;action:Index;id:5".
            // GetRouteValues splits the same layout back into a dictionary, and the order follows
            // the dictionary's key enumeration.
            var routes = string.Empty;
            foreach(var key in htmlHelper.ViewContext.RouteData.Values.Keys)
            {
                // The separator goes in front of every pair except the first, so there is no
                // leading or trailing semicolon. An empty route table gives an empty string.
                if (routes.Length > 0) routes += ";";
                routes += string.Format("{0}:{1}",
                        key, (string)htmlHelper.ViewContext.RouteData.Values[key]);
            }

            byte[] bytesRoutes = Encoding.UTF8.GetBytes(routes);
            #endregion

            #region Version
            // The version is Base64-encoded like the URL and routes. The Base64 characters '+',
            // '/' and '=' are then escaped by UrlEncode before the text lands inside a quoted
            // script string.
            byte[] bytesVersion = Encoding.UTF8.GetBytes(GetProductVersion());
            #endregion

            #region Config
            // RenderConfig returns text that is already packed, so unlike the three byte arrays it
            // is passed only through UrlEncode, not Base64.
            var config = RenderConfig();
            #endregion
                        
            #region Render HTML
            // Doubled braces are string.Format escapes that emit the empty object literal {}.
            // Slots 0 to 3 take the encoded config, URL, routes and version; 4 to 13 take the
            // action names in the order passed below; 14 and 15 take the URLs of the embedded
            // movie and installer resources. The embed target id "flashContent" must match the div
            // written from htmlFormat2.
            var htmlFormat = @"<script type=""text/javascript"">var stimulsoft_flashvars={{}};stimulsoft_flashvars.config=""{0}"";stimulsoft_flashvars.url=""{1}"";stimulsoft_flashvars.routes=""{2}"";stimulsoft_flashvars.version=""{3}"";stimulsoft_flashvars.getlocalization=""{4}"";stimulsoft_flashvars.getreporttemplate=""{5}"";stimulsoft_flashvars.savereporttemplate=""{6}"";stimulsoft_flashvars.savereporttemplateas=""{7}"";stimulsoft_flashvars.getreportsnapshot=""{8}"";stimulsoft_flashvars.getreportcode=""{9}"";stimulsoft_flashvars.exportreport=""{10}"";stimulsoft_flashvars.dataprocessing=""{11}"";stimulsoft_flashvars.googledocs=""{12}"";stimulsoft_flashvars.exitdesigner=""{13}"";var stimulsoft_params={{}};stimulsoft_params.quality=""high"";stimulsoft_params.bgcolor=""#ffffff"";stimulsoft_params.allowscriptaccess=""always"";stimulsoft_params.allowfullscreen=""true"";stimulsoft_params.wmode=""window"";var stimulsoft_attributes={{}};stimulsoft_attributes.id=""DesignerFx_Mvc"";stimulsoft_attributes.name=""DesignerFx_Mvc"";stimulsoft_attributes.align=""middle"";swfobject.embedSWF(""{14}"",""flashContent"",""100%"",""100%"",""10.2.0"",""{15}"",stimulsoft_flashvars,stimulsoft_params,stimulsoft_attributes);swfobject.createCSS(""#flashContent"",""display:block;text-align:left;"");</script>";
            // The argument order must follow the numbered slots in htmlFormat exactly. The config
            // and the three byte arrays are encoded, while the action names are inserted as they
            // stand.
            var html = string.Format(htmlFormat,
                HttpUtility.UrlEncode(config),
                HttpUtility.UrlEncode(Convert.ToBase64String(bytesUrl)),
                HttpUtility.UrlEncode(Convert.ToBase64String(bytesRoutes)),
                HttpUtility.UrlEncode(Convert.ToBase64String(bytesVersion)),
                options.ActionGetLocalization,
                options.ActionGetReportTemplate,
                options.ActionSaveReportTemplate,
                options.ActionSaveReportTemplateAs,
                options.ActionGetReportSnapshot,
                options.ActionGetReportCode,
                options.ActionExportReport,
                options.ActionDataProcessing,
                options.ActionGoogleDocs,
                options.ActionExitDesigner,
                GetWebResourceUrl("Stimulsoft.Report.MvcDesign.Resources.DesignerFx_Mvc.swf"),
                GetWebResourceUrl("Stimulsoft.Report.MvcDesign.Resources.playerProductInstall.swf"));

            // Width and height go straight into the inline style, so they must already be valid
            // CSS lengths such as "100%" or "800px". The inner div's contents are the alternative
            // content that appears when the movie is not embedded.
            var htmlFormat2 = @"<div style=""display:inline-block;width:{0};height:{1};""><div id=""flashContent""><p>To view this page ensure that Adobe Flash Player 10.2 or greater is installed.</p><a href=""http://www.adobe.com/go/getflashplayer""><img src=""{2}"" alt=""Get Adobe Flash Player"" border=""0""/></a></div></div>";
            // The fallback image is also an embedded resource, resolved through the same
            // GetWebResourceUrl call as the two movies.
            html += string.Format(htmlFormat2, options.Width.ToString(), options.Height.ToString(), GetWebResourceUrl("Stimulsoft.Report.MvcDesign.Resources.get_flash_player.gif"));
            #endregion

            // MvcHtmlString marks the text as already encoded, so the view engine writes the
            // script and markup without escaping them again.
            return MvcHtmlString.Create(html);
        }

        #region Methods.RenderConfig
        /// <summary>
        /// Serializes the options into a settings XML document with a StiSerializer root, whose
        /// sections are Connection, AboutDialog, Localizations, Print, Designer and Viewer. It then
        /// packs the whole text with StiGZipHelper. Booleans come out as "True" or "False" through
        /// ToString. Several flags are combined with a test that the matching action name is set,
        /// so a command is switched on only when an action exists to serve it.
        /// </summary>
        private static string RenderConfig()
        {
            var xmlDoc = new XmlDocument();
            //header
            XmlDeclaration xmlDec = xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
            xmlDoc.AppendChild(xmlDec);

            // Reused cursors: level1 is the current section under the root, level2 the current
            // subsection, and element the leaf being filled. Each is reassigned to a new element
            // before it is appended, so the order of the statements decides where every leaf ends
            // up.
            XmlElement level1 = null;
            XmlElement level2 = null;
            XmlElement element = null;

            //GeneralSettings
            var xmlGeneralSettings = xmlDoc.CreateElement("StiSerializer");
            xmlGeneralSettings.SetAttribute("type", "Net");
            xmlGeneralSettings.SetAttribute("version", "1.02");
            xmlGeneralSettings.SetAttribute("application", "StiOptions");
            xmlDoc.AppendChild(xmlGeneralSettings);

            // Connection values are written as they come from the options, with no range checks
            // here. For example, a repeat count of 3 becomes the text "3".
            level1 = xmlDoc.CreateElement("Connection");
            xmlGeneralSettings.AppendChild(level1);
            element = xmlDoc.CreateElement("ClientRepeatCount");
            element.InnerText = options.ConnectionClientRepeatCount.ToString();
            level1.AppendChild(element);
            element = xmlDoc.CreateElement("ClientRequestTimeout");
            element.InnerText = options.ConnectionClientRequestTimeout.ToString();
            level1.AppendChild(element);
            element = xmlDoc.CreateElement("EnableDataLogger");
            element.InnerText = options.ConnectionEnableDataLogger.ToString();
            level1.AppendChild(element);
            element = xmlDoc.CreateElement("ShowCancelButton");
            element.InnerText = options.ConnectionShowCancelButton.ToString();
            level1.AppendChild(element);

            // AboutDialog strings are copied verbatim as element text. The InnerText setter
            // escapes any markup characters in them, so they cannot add elements.
            level1 = xmlDoc.CreateElement("AboutDialog");
            xmlGeneralSettings.AppendChild(level1);
            element = xmlDoc.CreateElement("TextLine1");
            element.InnerText = options.AboutDialogTextLine1;
            level1.AppendChild(element);
            element = xmlDoc.CreateElement("TextLine2");
            element.InnerText = options.AboutDialogTextLine2;
            level1.AppendChild(element);
            element = xmlDoc.CreateElement("Url");
            element.InnerText = options.AboutDialogUrl;
            level1.AppendChild(element);
            element = xmlDoc.CreateElement("UrlText");
            element.InnerText = options.AboutDialogUrlText;
            level1.AppendChild(element);

            level1 = xmlDoc.CreateElement("Localizations");
            xmlGeneralSettings.AppendChild(level1);
            // The selected localization is always written as "Default" here, whatever the options
            // hold.
            element = xmlDoc.CreateElement("Localization");
            element.InnerText = "Default";
            level1.AppendChild(element);
            //add localization list
            var localizationList = GetLocalizationsList();
            if (!string.IsNullOrEmpty(localizationList))
            {
                element = xmlDoc.CreateElement("LocalizationsList");
                // InnerXml, not InnerText, so the Value records returned as markup become child
                // elements instead of escaped text.
                element.InnerXml = localizationList;
                level1.AppendChild(element);
            }

            level1 = xmlDoc.CreateElement("Print");
            xmlGeneralSettings.AppendChild(level1);
            element = xmlDoc.CreateElement("AutoPageOrientation");
            element.InnerText = options.PrintAutoPageOrientation.ToString();
            level1.AppendChild(element);
            element = xmlDoc.CreateElement("AllowPrintToPdf");
            element.InnerText = options.PrintAllowToPdf.ToString();
            level1.AppendChild(element);
            element = xmlDoc.CreateElement("AllowPrintToHtml");
            element.InnerText = options.PrintAllowToHtml.ToString();
            level1.AppendChild(element);

            level1 = xmlDoc.CreateElement("Designer");
            xmlGeneralSettings.AppendChild(level1);
            element = xmlDoc.CreateElement("SaveMode");
            element.InnerText = options.SaveReportTemplateMode.ToString();
            level1.AppendChild(element);
            element = xmlDoc.CreateElement("SaveAsMode");
            element.InnerText = options.SaveReportTemplateAsMode.ToString();
            level1.AppendChild(element);
            // SaveAsOnServer and ExitOnServer have no option of their own. Each is True exactly
            // when the matching action name is non-empty: ActionExitDesigner "ExitDesigner" gives
            // True, and null or "" gives False.
            element = xmlDoc.CreateElement("SaveAsOnServer");
            element.InnerText = (!string.IsNullOrEmpty(options.ActionSaveReportTemplateAs)).ToString();
            level1.AppendChild(element);
            element = xmlDoc.CreateElement("ExitOnServer");
            element.InnerText = (!string.IsNullOrEmpty(options.ActionExitDesigner)).ToString();
            level1.AppendChild(element);
            element = xmlDoc.CreateElement("AllowModifyTemplate");
            element.InnerText = options.AllowModifyTemplate.ToString();
            level1.AppendChild(element);
            // Written as the option's own text, with no check on its range.
            element = xmlDoc.CreateElement("AutoSaveInterval");
            element.InnerText = options.AutoSaveInterval.ToString();
            level1.AppendChild(element);
            element = xmlDoc.CreateElement("RunWizardAfterLoad");
            element.InnerText = options.RunWizardAfterLoad.ToString();
            level1.AppendChild(element);
            element = xmlDoc.CreateElement("Title");
            element.InnerText = options.BrowserTitle;
            level1.AppendChild(element);
            // Dictionary is a subsection of Designer. level2 now points into level1 until the next
            // level2 assignment opens MainMenu.
            level2 = xmlDoc.CreateElement("Dictionary");
            level1.AppendChild(level2);
            element = xmlDoc.CreateElement("AllowModifyConnections");
            element.InnerText = options.AllowModifyConnections.ToString();
            level2.AppendChild(element);
            element = xmlDoc.CreateElement("AllowModifyDataSources");
            element.InnerText = options.AllowModifyDataSources.ToString();
            level2.AppendChild(element);
            element = xmlDoc.CreateElement("AllowModifyDictionary");
            element.InnerText = options.AllowModifyDictionary.ToString();
            level2.AppendChild(element);
            element = xmlDoc.CreateElement("AllowModifyRelations");
            element.InnerText = options.AllowModifyRelations.ToString();
            level2.AppendChild(element);
            element = xmlDoc.CreateElement("AllowModifyVariables");
            element.InnerText = options.AllowModifyVariables.ToString();
            level2.AppendChild(element);
            element = xmlDoc.CreateElement("ShowConnectionType");
            element.InnerText = options.ShowConnectionType.ToString();
            level2.AppendChild(element);
            element = xmlDoc.CreateElement("ShowTestConnectionButton");
            element.InnerText = options.ShowTestConnectionButton.ToString();
            level2.AppendChild(element);
            element = xmlDoc.CreateElement("ShowOnlyAliasForBusinessObject");
            element.InnerText = options.ShowOnlyAliasForBusinessObject.ToString();
            level2.AppendChild(element);
            element = xmlDoc.CreateElement("ShowOnlyAliasForDatabase");
            element.InnerText = options.ShowOnlyAliasForDatabase.ToString();
            level2.AppendChild(element);
            element = xmlDoc.CreateElement("ShowOnlyAliasForDataSource");
            element.InnerText = options.ShowOnlyAliasForDataSource.ToString();
            level2.AppendChild(element);
            element = xmlDoc.CreateElement("ShowOnlyAliasForDataRelation");
            element.InnerText = options.ShowOnlyAliasForDataRelation.ToString();
            level2.AppendChild(element);
            element = xmlDoc.CreateElement("ShowOnlyAliasForDataColumn");
            element.InnerText = options.ShowOnlyAliasForDataColumn.ToString();
            level2.AppendChild(element);
            element = xmlDoc.CreateElement("ShowOnlyAliasForVariable");
            element.InnerText = options.ShowOnlyAliasForVariable.ToString();
            level2.AppendChild(element);
            level2 = xmlDoc.CreateElement("MainMenu");
            level1.AppendChild(level2);
            element = xmlDoc.CreateElement("ShowClose");
            element.InnerText = options.MainMenuShowClose.ToString();
            level2.AppendChild(element);
            element = xmlDoc.CreateElement("ShowDeletePage");
            element.InnerText = options.MainMenuShowDeletePage.ToString();
            level2.AppendChild(element);
            // The exit button needs both the option and somewhere to go, either a server action or
            // an exit URL. MainMenuShowExitButton true, ActionExitDesigner empty and
            // MainMenuExitUrl "/Home" give True; with both action and URL empty it gives False
            // even though the option is set.
            element = xmlDoc.CreateElement("ShowExitButton");
            element.InnerText = (options.MainMenuShowExitButton && 
                (!string.IsNullOrEmpty(options.ActionExitDesigner) ||
                !string.IsNullOrEmpty(options.MainMenuExitUrl))).ToString();
            level2.AppendChild(element);
            element = xmlDoc.CreateElement("ShowNew");
            element.InnerText = options.MainMenuShowNew.ToString();
            level2.AppendChild(element);
            element = xmlDoc.CreateElement("ShowNewPage");
            element.InnerText = options.MainMenuShowNewPage.ToString();
            level2.AppendChild(element);
            element = xmlDoc.CreateElement("ShowNewReport");
            element.InnerText = options.MainMenuShowNewReport.ToString();
            level2.AppendChild(element);
            element = xmlDoc.CreateElement("ShowNewReportWithWizard");
            element.InnerText = options.MainMenuShowNewReportWithWizard.ToString();
            level2.AppendChild(element);
            element = xmlDoc.CreateElement("ShowOpenReport");
            element.InnerText = options.MainMenuShowOpenReport.ToString();
            level2.AppendChild(element);
            element = xmlDoc.CreateElement("ShowOpenReportFromGoogleDocs");
            // The two Google Docs menu items, here and under ShowSaveAsToGoogleDocs, are shown
            // only when ActionGoogleDocs is set, whatever their own options say.
            element.InnerText = (options.MainMenuShowOpenReportFromGoogleDocs && 
                !string.IsNullOrEmpty(options.ActionGoogleDocs)).ToString();
            level2.AppendChild(element);
            element = xmlDoc.CreateElement("ShowPreview");
            // Preview needs ActionExportReport as well as its own option. The three preview-as
            // variants below are written from their options alone.
            element.InnerText = (options.MainMenuShowPreview && 
                !string.IsNullOrEmpty(options.ActionExportReport)).ToString();
            level2.AppendChild(element);
            element = xmlDoc.CreateElement("ShowPreviewAsPdf");
            element.InnerText = options.MainMenuShowPreviewAsPdf.ToString();
            level2.AppendChild(element);
            element = xmlDoc.CreateElement("ShowPreviewAsHtml");
            element.InnerText = options.MainMenuShowPreviewAsHtml.ToString();
            level2.AppendChild(element);
            element = xmlDoc.CreateElement("ShowPreviewAsXps");
            element.InnerText = options.MainMenuShowPreviewAsXps.ToString();
            level2.AppendChild(element);
            element = xmlDoc.CreateElement("ShowSaveAs");
            element.InnerText = options.MainMenuShowSaveAs.ToString();
            level2.AppendChild(element);
            element = xmlDoc.CreateElement("ShowSaveAsToGoogleDocs");
            element.InnerText = (options.MainMenuShowSaveAsToGoogleDocs &&
                !string.IsNullOrEmpty(options.ActionGoogleDocs)).ToString();
            level2.AppendChild(element);
            element = xmlDoc.CreateElement("ShowSaveReport");
            // Save is hidden when ActionSaveReportTemplate is empty, even with
            // MainMenuShowSaveReport true. ShowSaveAs above has no such test; only the separate
            // SaveAsOnServer flag reflects whether the save-as action is set.
            element.InnerText = (options.MainMenuShowSaveReport && 
                !string.IsNullOrEmpty(options.ActionSaveReportTemplate)).ToString();
            level2.AppendChild(element);
            element = xmlDoc.CreateElement("ExitUrl");
            // Written even when empty or null, so ExitUrl is always present in the MainMenu
            // subsection.
            element.InnerText = options.MainMenuExitUrl;
            level2.AppendChild(element);

            // A second level2 subsection under Designer. Its ShowAboutButton comes from the
            // option, unlike the viewer's fixed one below.
            level2 = xmlDoc.CreateElement("Toolbar");
            level1.AppendChild(level2);
            element = xmlDoc.CreateElement("ShowSelectLanguage");
            element.InnerText = options.ShowSelectLanguage.ToString();
            level2.AppendChild(element);
            element = xmlDoc.CreateElement("ShowAboutButton");
            element.InnerText = options.ShowAboutButton.ToString();
            level2.AppendChild(element);
            element = xmlDoc.CreateElement("ShowCodeTab");
            element.InnerText = options.ShowCodeTab.ToString();
            level2.AppendChild(element);
            element = xmlDoc.CreateElement("ShowPreviewReportTab");
            element.InnerText = options.ShowPreviewReportTab.ToString();
            level2.AppendChild(element);
            element = xmlDoc.CreateElement("ShowDictionaryTab");
            element.InnerText = options.ShowDictionaryTab.ToString();
            level2.AppendChild(element);
            element = xmlDoc.CreateElement("ShowEventsTab");
            element.InnerText = options.ShowEventsTab.ToString();
            level2.AppendChild(element);
            element = xmlDoc.CreateElement("Zoom");
            element.InnerText = options.Zoom.ToString();
            level2.AppendChild(element);

            //new viewer
            level1 = xmlDoc.CreateElement("Viewer");
            // The Viewer section reuses the element names Toolbar, ShowAboutButton and
            // ShowExitButton, so these names are unique only within their parent element.
            xmlGeneralSettings.AppendChild(level1);

            level2 = xmlDoc.CreateElement("Toolbar");
            level1.AppendChild(level2);
            element = xmlDoc.CreateElement("ShowMainToolbar");
            element.InnerText = options.ViewerShowToolbarMain.ToString();
            level2.AppendChild(element);
            element = xmlDoc.CreateElement("ShowNavigateToolbar");
            element.InnerText = options.ViewerShowToolbarNavigate.ToString();
            level2.AppendChild(element);
            element = xmlDoc.CreateElement("ShowViewModeToolbar");
            element.InnerText = options.ViewerShowToolbarViewMode.ToString();
            level2.AppendChild(element);
            // The viewer's about and exit buttons are fixed to False and take nothing from the
            // options.
            element = xmlDoc.CreateElement("ShowAboutButton");
            element.InnerText = false.ToString();
            level2.AppendChild(element);
            element = xmlDoc.CreateElement("ShowBookmarksButton");
            element.InnerText = options.ViewerShowButtonBookmarks.ToString();
            level2.AppendChild(element);
            element = xmlDoc.CreateElement("ShowExitButton");
            element.InnerText = false.ToString();
            level2.AppendChild(element);
            element = xmlDoc.CreateElement("ShowFindButton");
            element.InnerText = options.ViewerShowButtonFind.ToString();
            level2.AppendChild(element);
            element = xmlDoc.CreateElement("ShowFirstPageButton");
            element.InnerText = options.ViewerShowButtonFirstPage.ToString();
            level2.AppendChild(element);
            element = xmlDoc.CreateElement("ShowFullScreenButton");
            element.InnerText = options.ViewerShowButtonFullScreen.ToString();
            level2.AppendChild(element);
            element = xmlDoc.CreateElement("ShowGoToPageButton");
            element.InnerText = options.ViewerShowButtonGoToPage.ToString();
            level2.AppendChild(element);
            element = xmlDoc.CreateElement("ShowLastPageButton");
            element.InnerText = options.ViewerShowButtonLastPage.ToString();
            level2.AppendChild(element);
            element = xmlDoc.CreateElement("ShowNextPageButton");
            element.InnerText = options.ViewerShowButtonNextPage.ToString();
            level2.AppendChild(element);
            element = xmlDoc.CreateElement("ShowOpenButton");
            element.InnerText = options.ViewerShowButtonOpen.ToString();
            level2.AppendChild(element);
            element = xmlDoc.CreateElement("ShowPageViewModeContinuousButton");
            element.InnerText = options.ViewerShowButtonPageViewModeContinuous.ToString();
            level2.AppendChild(element);
            element = xmlDoc.CreateElement("ShowPageViewModeMultipleButton");
            element.InnerText = options.ViewerShowButtonPageViewModeMultiple.ToString();
            level2.AppendChild(element);
            element = xmlDoc.CreateElement("ShowPageViewModeSingleButton");
            element.InnerText = options.ViewerShowButtonPageViewModeSingle.ToString();
            level2.AppendChild(element);
            element = xmlDoc.CreateElement("ShowParametersButton");
            element.InnerText = options.ViewerShowButtonParameters.ToString();
            level2.AppendChild(element);
            element = xmlDoc.CreateElement("ShowParametersPanel");
            element.InnerText = options.ViewerShowPanelParameters.ToString();
            level2.AppendChild(element);
            element = xmlDoc.CreateElement("ShowPreviousPageButton");
            element.InnerText = options.ViewerShowButtonPreviousPage.ToString();
            level2.AppendChild(element);
            element = xmlDoc.CreateElement("ShowPrintButton");
            element.InnerText = options.ViewerShowButtonPrint.ToString();
            level2.AppendChild(element);
            element = xmlDoc.CreateElement("ShowSaveButton");
            // The viewer's save button, like the designer's preview, also depends on
            // ActionExportReport being set.
            element.InnerText = (options.ViewerShowButtonSave &&
                !string.IsNullOrEmpty(options.ActionExportReport)).ToString();
            level2.AppendChild(element);
            element = xmlDoc.CreateElement("ShowThumbnailsButton");
            element.InnerText = options.ViewerShowButtonThumbnails.ToString();
            level2.AppendChild(element);
            
            // One element per export format, each written from its own option alone with no action
            // check.
            level2 = xmlDoc.CreateElement("Exports");
            level1.AppendChild(level2);
            element = xmlDoc.CreateElement("ShowExportDialog");
            element.InnerText = options.ViewerShowExportDialog.ToString();
            level2.AppendChild(element);
            element = xmlDoc.CreateElement("ShowExportToDocument");
            element.InnerText = options.ViewerShowExportToDocument.ToString();
            level2.AppendChild(element);
            element = xmlDoc.CreateElement("ShowExportToPdf");
            element.InnerText = options.ViewerShowExportToPdf.ToString();
            level2.AppendChild(element);
            element = xmlDoc.CreateElement("ShowExportToXps");
            element.InnerText = options.ViewerShowExportToXps.ToString();
            level2.AppendChild(element);
            element = xmlDoc.CreateElement("ShowExportToPpt");
            element.InnerText = options.ViewerShowExportToPpt.ToString();
            level2.AppendChild(element);
            element = xmlDoc.CreateElement("ShowExportToHtml");
            element.InnerText = options.ViewerShowExportToHtml.ToString();
            level2.AppendChild(element);
            element = xmlDoc.CreateElement("ShowExportToMht");
            element.InnerText = options.ViewerShowExportToMht.ToString();
            level2.AppendChild(element);
            element = xmlDoc.CreateElement("ShowExportToText");
            element.InnerText = options.ViewerShowExportToText.ToString();
            level2.AppendChild(element);
            element = xmlDoc.CreateElement("ShowExportToRtf");
            element.InnerText = options.ViewerShowExportToRtf.ToString();
            level2.AppendChild(element);
            element = xmlDoc.CreateElement("ShowExportToWord2007");
            element.InnerText = options.ViewerShowExportToWord2007.ToString();
            level2.AppendChild(element);
            element = xmlDoc.CreateElement("ShowExportToOpenDocumentWriter");
            element.InnerText = options.ViewerShowExportToOpenDocumentWriter.ToString();
            level2.AppendChild(element);
            element = xmlDoc.CreateElement("ShowExportToExcel");
            element.InnerText = options.ViewerShowExportToExcel.ToString();
            level2.AppendChild(element);
            element = xmlDoc.CreateElement("ShowExportToExcelXml");
            element.InnerText = options.ViewerShowExportToExcelXml.ToString();
            level2.AppendChild(element);
            element = xmlDoc.CreateElement("ShowExportToExcel2007");
            element.InnerText = options.ViewerShowExportToExcel2007.ToString();
            level2.AppendChild(element);
            element = xmlDoc.CreateElement("ShowExportToOpenDocumentCalc");
            element.InnerText = options.ViewerShowExportToOpenDocumentCalc.ToString();
            level2.AppendChild(element);
            element = xmlDoc.CreateElement("ShowExportToCsv");
            element.InnerText = options.ViewerShowExportToCsv.ToString();
            level2.AppendChild(element);
            element = xmlDoc.CreateElement("ShowExportToDbf");
            element.InnerText = options.ViewerShowExportToDbf.ToString();
            level2.AppendChild(element);
            element = xmlDoc.CreateElement("ShowExportToXml");
            element.InnerText = options.ViewerShowExportToXml.ToString();
            level2.AppendChild(element);
            element = xmlDoc.CreateElement("ShowExportToDif");
            element.InnerText = options.ViewerShowExportToDif.ToString();
            level2.AppendChild(element);
            element = xmlDoc.CreateElement("ShowExportToSylk");
            element.InnerText = options.ViewerShowExportToSylk.ToString();
            level2.AppendChild(element);
            element = xmlDoc.CreateElement("ShowExportToBmp");
            element.InnerText = options.ViewerShowExportToBmp.ToString();
            level2.AppendChild(element);
            element = xmlDoc.CreateElement("ShowExportToGif");
            element.InnerText = options.ViewerShowExportToGif.ToString();
            level2.AppendChild(element);
            element = xmlDoc.CreateElement("ShowExportToJpeg");
            element.InnerText = options.ViewerShowExportToJpeg.ToString();
            level2.AppendChild(element);
            element = xmlDoc.CreateElement("ShowExportToPcx");
            element.InnerText = options.ViewerShowExportToPcx.ToString();
            level2.AppendChild(element);
            element = xmlDoc.CreateElement("ShowExportToPng");
            element.InnerText = options.ViewerShowExportToPng.ToString();
            level2.AppendChild(element);
            element = xmlDoc.CreateElement("ShowExportToTiff");
            element.InnerText = options.ViewerShowExportToTiff.ToString();
            level2.AppendChild(element);
            element = xmlDoc.CreateElement("ShowExportToMetafile");
            element.InnerText = options.ViewerShowExportToMetafile.ToString();
            level2.AppendChild(element);
            element = xmlDoc.CreateElement("ShowExportToSvg");
            element.InnerText = options.ViewerShowExportToSvg.ToString();
            level2.AppendChild(element);
            element = xmlDoc.CreateElement("ShowExportToSvgz");
            element.InnerText = options.ViewerShowExportToSvgz.ToString();
            level2.AppendChild(element);

            // Returns packed text rather than raw XML. OuterXml includes the utf-8 declaration
            // appended first, and StiMvcDesigner only URL-encodes the result before placing it in
            // the script.
            return StiGZipHelper.Pack(xmlDoc.OuterXml);
        }
        #endregion

        #region Methods.GetLocalizationsList
        // Method added for scan language directory in main process
        private static string GetLocalizationsList()
        {
            // Without a configured directory there is no list, and RenderConfig then omits the
            // LocalizationsList element.
            if (string.IsNullOrEmpty(options.LocalizationDirectory)) return string.Empty;
            
            DirectoryInfo di;
            var localizationDirectory = options.LocalizationDirectory;
            // The directory is tried in up to three forms. First it is tried as given, absolute or
            // relative to the process working directory. Next it is mapped from the current
            // request through Server.MapPath, and last from the application root with "~/". For
            // example, "Localization" not found as given is tried as MapPath("Localization") and
            // then MapPath("~/Localization").
            di = new DirectoryInfo(localizationDirectory);
            if (!di.Exists)
            {
                // The controller is used only for Server.MapPath. When it is null, di keeps the
                // unmapped path, which is already known not to exist, so the method returns an
                // empty string.
                var controller = (Controller)htmlHelper.ViewContext.Controller;
                if (controller != null)
                {
                    localizationDirectory = controller.Server.MapPath(options.LocalizationDirectory);
                    di = new DirectoryInfo(localizationDirectory);
                    if (!di.Exists)
                    {
                        // Reached only when the first mapping also missed. The result is not
                        // checked here, because the di.Exists test below decides for all three
                        // forms.
                        localizationDirectory = controller.Server.MapPath("~/" + options.LocalizationDirectory);
                        di = new DirectoryInfo(localizationDirectory);
                    }
                }
            }

            if (di.Exists)
            {
                var xmlDoc = new XmlDocument();
                var level1 = xmlDoc.CreateElement("LocalizationsList");
                xmlDoc.AppendChild(level1);

                XmlElement value;
                XmlElement element;

                string code;
                string cultureName;
                string description;

                // Files are taken in the order GetFiles returns them; the code does not sort them,
                // so the list order follows the file system.
                FileInfo[] rgFiles = di.GetFiles();
                foreach (FileInfo fi in rgFiles)
                {
                    // Only .xml files count. .ext.xml files are skipped because
                    // GetLocalizationResult merges them into their base file instead of offering
                    // them as languages. EndsWith is case-sensitive here, so a file named "de.XML"
                    // is ignored.
                    if (fi.FullName.EndsWith(".xml") && !fi.FullName.EndsWith(".ext.xml"))
                    {
                        // An exception from one file is swallowed, and that file simply gets no
                        // record, so the remaining files are still listed.
                        try
                        {
                            // GetParam fills the language code, description and culture name from
                            // the file. A file that yields a null or empty code is skipped without
                            // a record.
                            StiLocalization.GetParam(fi.FullName, out code, out description, out cultureName);
                            if (!string.IsNullOrEmpty(code))
                            {
                                //Build file record
                                value = xmlDoc.CreateElement("Value");
                                // Each accepted file yields one Value element with FileName (the
                                // name without its directory), Language, Description and
                                // CultureName children.
                                level1.AppendChild(value);

                                element = xmlDoc.CreateElement("FileName");
                                element.InnerText = fi.Name;
                                value.AppendChild(element);

                                element = xmlDoc.CreateElement("Language");
                                element.InnerText = code;
                                value.AppendChild(element);

                                element = xmlDoc.CreateElement("Description");
                                element.InnerText = description;
                                value.AppendChild(element);

                                element = xmlDoc.CreateElement("CultureName");
                                element.InnerText = cultureName;
                                value.AppendChild(element);
                            }
                        }
                        catch
                        {
                        }
                    }
                }

                // Returns only the children's markup, without the LocalizationsList wrapper,
                // because RenderConfig creates its own wrapper and sets this text as its InnerXml.
                // An existing directory with no matching files gives an empty string.
                return level1.InnerXml;
            }
            else
            {
                return string.Empty;
            }
        }
        #endregion

        #region Methods.GetWebResourceUrl
        /// <summary>
        /// Resolves an embedded resource to its WebResource handler URL through
        /// ClientScriptManager. The type argument only identifies the assembly, so the named
        /// resource must live in the assembly that defines StiEmptyObject. Names are full manifest
        /// names such as "Stimulsoft.Report.MvcDesign.Resources.get_flash_player.gif".
        /// </summary>
        internal static string GetWebResourceUrl(string resourceName)
        {
            return pageObject.ClientScript.GetWebResourceUrl(emptyObject.GetType(), resourceName);
        }
        #endregion

        #region Methods.GetRequestData
        /// <summary>
        /// Every client request body is one packed string. This reads ContentLength bytes, decodes
        /// them with the request's content encoding, and unpacks them with StiGZipHelper.Unpack,
        /// the counterpart of the Pack call that RenderConfig uses for the config.
        /// </summary>
        private static string GetRequestData(HttpRequestBase request)
        {
            // Rewinding lets one body be read more than once per request.
            // GetReportSnapshotResult(request), ExportReportResult(request) and the ComponentImage
            // branch depend on this: they read the body once to build the report and again for the
            // query, settings or command.
            request.InputStream.Position = 0;
            var bytes = request.BinaryRead(request.ContentLength);
            var data = request.ContentEncoding.GetString(bytes);
            return StiGZipHelper.Unpack(data);
        }
        #endregion

        #region Methods.GetProductVersion
        private static string GetProductVersion()
        {
            var assembly = Assembly.GetAssembly(typeof(StiReport));            
            var version = assembly.GetName().Version;            

            return string.Format("{0}.{1}.{2} from {3:D}",
                version.Major.ToString(),
                version.Minor.ToString(),
                version.Build.ToString(),
                "3 April 2012");
        }
        #endregion

        #region Methods.GetNewReportFlag
        /// <summary>
        /// Returns the new report flag from the client request.
        /// </summary>
        /// <param name="request">The current HTTP request.</param>
        /// <returns>The new report flag.</returns>
        public static bool GetNewReportFlag(HttpRequestBase request)
        {
            // Looks only at direct children of the root element. If several NewReport elements
            // appear, the last one wins; with none the flag stays false. Convert.ToBoolean accepts
            // "True" or "false" in any letter case and throws FormatException on other text such
            // as "1".
            var xmlText = GetRequestData(request);

            var result = false;
            var xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(xmlText);
            foreach (XmlNode child in xmlDoc.DocumentElement.ChildNodes)
            {
                if (child.Name == "NewReport")
                    result = Convert.ToBoolean(child.InnerText);
            }

            return result;
        }
        #endregion

        #region Methods.GetReportObject
        /// <summary>
        /// Returns the report object from the client request.
        /// </summary>
        /// <returns>The report object.</returns>
        public static StiReport GetReportObject(HttpRequestBase request)
        {
            // Builds a report from the root's ReportTemplate or ReportSnapshot child. A template
            // is loaded as a design with Load, and a snapshot as a rendered document with
            // LoadDocument. Children are handled in document order on one report object, and a
            // body with neither child gives a new empty report.
            var xmlText = GetRequestData(request);

            var report = new StiReport();
            var xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(xmlText);
            foreach (XmlNode child in xmlDoc.DocumentElement.ChildNodes)
            {
                switch (child.Name)
                {
                    case "ReportTemplate":
                        {
                            // The child's inner markup is a serialized report without a
                            // declaration, so one is prepended before the text is turned into
                            // bytes. The declaration says utf-8 to match the UTF-8 encoding used
                            // on the next line.
                            xmlText = "<?xml version=\"1.0\" encoding=\"utf-8\" standalone=\"yes\"?>" + child.InnerXml;
                            var data = Encoding.UTF8.GetBytes(xmlText);
                            report.Load(data);
                        }
                        break;

                    case "ReportSnapshot":
                        {
                            // Same wrapping as the template branch; only the load call differs.
                            xmlText = "<?xml version=\"1.0\" encoding=\"utf-8\" standalone=\"yes\"?>" + child.InnerXml;
                            var data = Encoding.UTF8.GetBytes(xmlText);
                            report.LoadDocument(data);
                        }
                        break;
                }
            }

            return report;
        }
        #endregion

        #region Methods.GetRouteValues
        /// <summary>
        /// Returns the MVC route values from the client request.
        /// </summary>
        /// <param name="request">The current HTTP request.</param>
        /// <returns>The MVC route values.</returns>
        public static RouteValueDictionary GetRouteValues(HttpRequestBase request)
        {
            // Reads the Routes child in the key:value;key:value layout that StiMvcDesigner sends
            // out. For example, "controller:Designer;action:Index" yields two entries, and every
            // value comes back as a string.
            var xmlText = GetRequestData(request);

            var routes = string.Empty;
            var result = new RouteValueDictionary();
            var xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(xmlText);
            foreach (XmlNode child in xmlDoc.DocumentElement.ChildNodes)
            {
                if (child.Name == "Routes") routes = child.InnerXml;
            }

            // An absent or empty Routes element gives an empty dictionary.
            if (!string.IsNullOrEmpty(routes))
            {
                var strings = routes.Split(new[] { ';' });
                foreach (var routeString in strings)
                {
                    var split = routeString.Split(new[] { ':' });
                    // split[0] is the text before the first colon and becomes the key. Add throws
                    // if the same key appears twice in the list.
                    result.Add(split[0], split[1]);
                }
            }

            return result;
        }
        #endregion

        /// <summary>
        /// Draws the first component of the report's first page as PNG bytes for the ComponentImage
        /// command. Only a chart or a rich-text component is drawn; any other component gives null.
        /// The report must have at least one page holding at least one component, or the indexing
        /// throws.
        /// </summary>
        private static byte[] GetComponentImage(StiReport report)
        {
            report.IsPageDesigner = true;

            var chart = report.Pages[0].Components[0] as StiChart;
            var rich = report.Pages[0].Components[0] as StiRichText;

            // Zoom 0.5 draws at half scale. It is passed by ref, so GetImage may change it, but
            // the value is not read afterwards.
            var zoom = 0.5f;
            System.Drawing.Image image = null;

            // The image is requested with the BMP export format but re-encoded as PNG below,
            // matching the image/png type that DataProcessingResult sends.
            if (chart != null) image = chart.GetImage(ref zoom, StiExportFormat.ImageBmp);
            if (rich != null) image = rich.GetImage(ref zoom, StiExportFormat.ImageBmp);

            if (image != null)
            {
                var stream = new MemoryStream();
                // The image is disposed right after its pixels are written into the stream, and
                // ToArray copies the stream's bytes out for the result.
                image.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                image.Dispose();
                return stream.ToArray();
            }

            return null;
        }

        #region Methods.GetLocalizationResult
        /// <summary>
        /// Returns the result view object with the GetLocalization data.
        /// </summary>
        /// <returns>The result view object.</returns>
        public static ActionResult GetLocalizationResult(string localizationPath)
        {
            // Finds an optional extension file next to the localization by swapping the last three
            // characters, expected to be "xml", for "ext.xml": "de.xml" becomes "de.ext.xml". When
            // that file exists, its first Localization element is merged into the main file and
            // the merged document is returned. Otherwise the main file's text is returned
            // unchanged.
            var filePathExt = localizationPath.Substring(0, localizationPath.Length - 3) + "ext.xml";
            if (System.IO.File.Exists(filePathExt))
            {
                var locExtXmlDoc = new XmlDocument();                
                locExtXmlDoc.Load(filePathExt);
                var nodeLocExt = locExtXmlDoc.GetElementsByTagName("Localization").Item(0);

                var localizationXmlDoc = new XmlDocument();
                localizationXmlDoc.Load(localizationPath);

                XmlNode localizationNode = localizationXmlDoc.GetElementsByTagName("Localization").Item(0);
                // ImportNode is needed because a node owned by one XmlDocument cannot be appended
                // to another. Passing true copies its whole subtree, and the copy becomes the last
                // child of the main file's first Localization element.
                var nodeImport = localizationXmlDoc.ImportNode(nodeLocExt, true);
                localizationNode.AppendChild(nodeImport);
                // InnerXml of an XmlDocument is the markup of the whole document, including its
                // declaration when it has one.
                return new StiActionResult(localizationXmlDoc.InnerXml);
            }

            // Read as UTF-8 text and sent without parsing, so the file is returned byte for byte
            // as decoded.
            var localization = System.IO.File.ReadAllText(localizationPath, Encoding.UTF8);
            return new StiActionResult(localization);
        }

        /// <summary>
        /// Returns the result view object with the GetLocalization data.
        /// </summary>
        /// <returns>The result view object.</returns>
        public static ActionResult GetLocalizationResult(XmlDocument localization)
        {
            // OuterXml keeps the document's declaration if it has one. This overload lets an
            // action send a localization built or changed in memory rather than read from disk.
            return new StiActionResult(localization.OuterXml);
        }
        #endregion

        #region Methods.GetLocalizationName
        /// <summary>
        /// Returns the localization name from the client request.
        /// </summary>
        /// <param name="request">The current HTTP request.</param>
        /// <returns>The localization name.</returns>
        public static string GetLocalizationName(HttpRequestBase request)
        {
            // The unpacked body itself is the name; no XML is parsed here.
            return GetRequestData(request);
        }
        #endregion

        #region Methods.GetReportSnapshotResult
        /// <summary>
        /// Returns the result view object with the GetReportSnapshot data.
        /// </summary>
        /// <param name="report">The report object.</param>
        /// <returns>The result view object.</returns>
        public static ActionResult GetReportSnapshotResult(StiReport report)
        {
            // No request data is passed, unlike the overload that also takes the request.
            var reportSnapshot = StiReportClass.GetReportSnapshot(report);
            return new StiActionResult(reportSnapshot);
        }

        /// <summary>
        /// Returns the result view object with the GetReportSnapshot data.
        /// </summary>
        /// <param name="request">The current HTTP request.</param>
        /// <returns>The result view object.</returns>
        public static ActionResult GetReportSnapshotResult(HttpRequestBase request)
        {
            // The request body is read twice here: once by GetReportObject to build the report,
            // and again below as the query for the snapshot.
            var report = GetReportObject(request);
            return GetReportSnapshotResult(report, request);
        }

        /// <summary>
        /// Returns the result view object with the GetReportSnapshot data.
        /// </summary>
        /// <param name="report">The report object.</param>
        /// <param name="request">The current HTTP request.</param>
        /// <returns>The result view object.</returns>
        public static ActionResult GetReportSnapshotResult(StiReport report, HttpRequestBase request)
        {
            // The whole unpacked body is passed as the query, and StiReportClass takes what it
            // needs from it.
            var query = GetRequestData(request);

            var reportSnapshot = StiReportClass.GetReportSnapshot(report, query);
            return new StiActionResult(reportSnapshot);
        }
        #endregion

        #region Methods.GetReportTemplateResult
        /// <summary>
        /// Returns the result view object with the GetReportTemplate data.
        /// </summary>
        /// <param name="report">The report object.</param>
        /// <returns>The result view object.</returns>
        public static ActionResult GetReportTemplateResult(StiReport report)
        {
            var reportTemplate = StiReportClass.GetReportTemplate(report);
            return new StiActionResult(reportTemplate);
        }
        #endregion

        #region Methods.SaveReportResult
        /// <summary>
        /// Returns the result view object with the SaveReport data.
        /// </summary>
        /// <param name="showSaveMessage">Flag shows whether to display the saving message.</param>
        /// <returns>The result view object.</returns>
        public static ActionResult SaveReportResult(bool showSaveMessage)
        {
            // True maps to the status text "0" and false to "-1". The int overload reaches this
            // one only through an empty string; other codes and messages are sent as their own
            // text.
            if (showSaveMessage == true)
                return new StiActionResult("0");
            else
                return new StiActionResult("-1");
        }

        /// <summary>
        /// Returns the result view object with the SaveReport data.
        /// </summary>
        /// <param name="errorCode">The error code to return to the client.</param>
        /// <returns>The result view object.</returns>
        public static ActionResult SaveReportResult(int errorCode)
        {
            // The code is sent as its decimal text. SaveReportResult(0) sends "0", the same as
            // SaveReportResult(true), and SaveReportResult(-1) sends "-1", the same as false.
            return SaveReportResult(errorCode.ToString());
        }

        /// <summary>
        /// Returns the result view object with the SaveReport data.
        /// </summary>
        /// <param name="errorMessage">The error message to return to the client.</param>
        /// <returns>The result view object.</returns>
        public static ActionResult SaveReportResult(string errorMessage)
        {
            // Null or empty text means no message and becomes "-1". Any other text, including a
            // number such as "5", is sent as it stands.
            if (String.IsNullOrEmpty(errorMessage))
                return SaveReportResult(false);
            else
                return new StiActionResult(errorMessage);
        }
        #endregion

        #region Methods.GetReportCodeResult
        /// <summary>
        /// Returns the result view object with the GetReportCode data.
        /// </summary>
        /// <param name="request">The current HTTP request.</param>
        /// <returns>The result view object.</returns>
        public static ActionResult GetReportCodeResult(HttpRequestBase request)
        {
            // Rebuilds the report from the posted template or snapshot before its code is
            // generated.
            var report = GetReportObject(request);
            return GetReportCodeResult(report);
        }

        /// <summary>
        /// Returns the result view object with the GetReportCode data.
        /// </summary>
        /// <param name="report">The report object.</param>
        /// <returns>The result view object.</returns>
        public static ActionResult GetReportCodeResult(StiReport report)
        {
            var reportCode = StiReportClass.GetReportCode(report);
            return new StiActionResult(reportCode);
        }
        #endregion

        #region Methods.DataProcessingResult
        /// <summary>
        /// Returns the result view object with the DataProcessing data.
        /// </summary>
        public static ActionResult DataProcessingResult(HttpRequestBase request)
        {
            // The command is chosen by the name of the document's last top-level node. For
            // example, a body whose root is <RetrieveColumns> goes to
            // StiDictionaryClass.RetrieveColumns with that element. Unknown names fall through to
            // the default text.
            var xmlText = GetRequestData(request);

            //Parse XML Request and get result
            var xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(xmlText);
            // Returned as it stands for any command name not matched by the switch below.
            var result = "ServerError:Wrong DataProcessing request.";

            switch (xmlDoc.LastChild.Name)
            {
                case "TestConnection":
                    result = StiDictionaryClass.TestConnection(xmlDoc.LastChild);
                    break;

                case "RetrieveColumns":
                    result = StiDictionaryClass.RetrieveColumns(xmlDoc.LastChild);
                    break;

                case "ComponentImage":
                    {
                        // ComponentImage reads the same body again as a report, relying on
                        // GetRequestData's rewind, and answers with PNG bytes instead of text.
                        var report = GetReportObject(request);
                        var image = GetComponentImage(report);
                        return new StiFileResult(image, "image/png");
                    }
            }

            return new StiActionResult(result);
        }
        #endregion

        #region Methods.GoogleDocsResult
        /// <summary>
        /// Returns the result view object with the GoogleDocs data.
        /// </summary>
        public static ActionResult GoogleDocsResult(HttpRequestBase request)
        {
            var xmlText = GetRequestData(request);

            // The unpacked body goes unparsed to StiGoogleDocsClass, and its text answer is
            // wrapped as it stands.
            var result = StiGoogleDocsClass.ParseClientRequest(xmlText);

            return new StiActionResult(result);
        }
        #endregion

        #region Methods.ExportReportResult
        /// <summary>
        /// Returns the file content object with the ExportReport data.
        /// </summary>
        /// <param name="request">The current HTTP request.</param>
        /// <returns>The file content view object.</returns>
        public static FileResult ExportReportResult(HttpRequestBase request)
        {
            // The same body carries both the report and the export settings. It is read here to
            // build the report and again in the overload for the settings.
            var report = GetReportObject(request);
            return ExportReportResult(report, request);
        }

        /// <summary>
        /// Returns the file content object with the ExportReport data.
        /// </summary>
        /// <param name="request">The current HTTP request.</param>
        /// <returns>The file content view object.</returns>
        public static FileResult ExportReportResult(StiReport report, HttpRequestBase request)
        {
            // Render runs only when the report has not been rendered yet, so a report the caller
            // already rendered keeps its pages.
            if (!report.IsRendered)
                report.Render(false);

            var exportSettings = GetRequestData(request);

            //Parse XML Export Settings
            var exportFormat = StiExportFormat.None;
            // Defaults for missing elements: format None, no settings node, and saveFileDialog
            // true.
            System.Xml.XmlNode exportSettingsNode = null;
            var saveFileDialog = true;

            var xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(exportSettings);
            foreach (XmlNode child in xmlDoc.DocumentElement.ChildNodes)
            {
                switch (child.Name)
                {
                    case "Format":
                        // Enum.Parse here is case-sensitive and throws on a name StiExportFormat
                        // does not define, so the text must match a member name exactly.
                        exportFormat = (StiExportFormat)Enum.Parse(typeof(StiExportFormat), child.InnerText);
                        break;

                    case "Settings":
                        exportSettingsNode = child;
                        break;

                    case "OpenAfterExport":
                        // Inverted: OpenAfterExport "True" gives saveFileDialog false, and "False"
                        // gives true.
                        saveFileDialog = !Convert.ToBoolean(child.InnerText);
                        break;
                }
            }

            // exportSettingsNode is still null here when the body had no Settings element, and
            // exportFormat is None when it had no Format element.
            return StiExportsClass.ExportReport(exportFormat, report, exportSettingsNode, saveFileDialog);
        }
        #endregion
    }
}

using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Text;
using System.IO;
using System.Web.UI;
using Stimulsoft.Base;
using Stimulsoft.Report;
using Stimulsoft.Report.Engine;
using Stimulsoft.Report.Viewer;

namespace Stimulsoft.Report.WebSL
{
	[ToolboxBitmap(typeof(StiWebViewerSL), "Toolbox.StiViewerSLControl.bmp")]
	[ToolboxData("<{0}:StiWebViewerSL runat=server></{0}:StiWebViewerSL>")]
	[DefaultProperty("Text")]
	public class StiWebViewerSL : System.Web.UI.WebControls.WebControl
	{
		#region delegates
		/// <summary>
		/// Represents the method that will handle the event which raised when starting rendering and exporting.
		/// </summary>
		public delegate void StiGetReportEventHandler(object sender, StiGetReportEventArgs e);
		/// <summary>
		/// Represents the method that will handle the event which raised when the DataSet of the viewer is arrived.
		/// </summary>
		public delegate void StiPreviewDataSetEventHandler(object sender, StiPreviewDataSetEventArgs e);
		#endregion

		#region enums
		/// <summary>
		/// Modes of saving reports from the viewer.
		/// </summary>
		public enum StiSaveMode
		{
			Server = 0,
			Client = 1
		}

		/// <summary>
		/// Zoom modes of the viewer.
		/// </summary>
		public enum StiZoomMode
		{
			Default = 0,
			OnePage = 1,
			TwoPages = 2,
			PageWidth = 3
		}
		#endregion

		#region class StiGetReportEventArgs
		/// <summary>
		/// Returns arguments of the report when starting rendering and exporting.
		/// </summary>
		public class StiGetReportEventArgs : EventArgs
		{
			#region Fields
			private StiReport report;
			#endregion

			#region Properties
			/// <summary>
			/// Gets a report object which will be next rendered or exported.
			/// </summary>
			public StiReport Report
			{
				get
				{
					return this.report;
				}
				set
				{
					this.report = value;
				}
			}
			#endregion
		}
		#endregion

		#region class StiPreviewDataSetEventArgs
		/// <summary>
		/// Returns arguments of the preview DataSet.
		/// </summary>
		public class StiPreviewDataSetEventArgs : EventArgs
		{
			#region Fields
			private System.Data.DataSet previewDataSet;
			private StiReport report;
			#endregion

			#region Properties
			/// <summary>
			/// Gets or sets the DataSet object which will is arrived.
			/// </summary>
			public System.Data.DataSet PreviewDataSet
			{
				get
				{
					return this.previewDataSet;
				}
				set
				{
					this.previewDataSet = value;
				}
			}

			/// <summary>
			/// Returns current report.
			/// </summary>
			public StiReport Report
			{
				get
				{
					return this.report;
				}
			}
			#endregion

			#region Constructors
			public StiPreviewDataSetEventArgs(System.Data.DataSet previewDataSet, StiReport report)
			{
				this.previewDataSet = previewDataSet;
				this.report = report;
			}
			#endregion
		}
		#endregion

		#region Local Fields
		private StiSilverlightThemes themeName = StiSilverlightThemes.DefaultTheme;
		private TimeSpan serverTimeout = new TimeSpan(0, 10, 0);
		private bool isLoadPackedReport = false;
		private StiReport report;
		private System.Data.DataSet previewDataSet;
		private string viewerSplashScreenSource;
		private string viewerSplashScreenProgressChangedMethodName;
		private bool autoMaximize;
		private string viewerSource;
		private StiCacheMode cacheMode;
		private StiZoomMode zoomMode;
		private StiPageLoadingMode pageLoadingMode;
		private StiSaveMode saveMode;
		private string reportGuid = string.Empty; 
		private double zoom = 100;
		private bool showReportPrintButton = true;
		private bool showReportPrintToPrinterButton = true;
		private bool showReportPrintToPdfButton = true;
		private bool showReportPrintToXpsButton = true;
		private bool showReportOpenButton = true;
		private bool showReportSaveButton = true;
		private bool showPageNewButton = true;
		private bool showPageDeleteButton = true;
		private bool showPageDesignButton = true;
		private bool showPageSizeButton = true;
		private bool showPageFirstButton = true;
		private bool showPagePreviousButton = true;
		private bool showPageGoToButton = true;
		private bool showPageNextButton = true;
		private bool showPageLastButton = true;
		private bool showBookmarksPanel = true;
		private bool showToolFindButton = true;
		private bool showToolEditorButton = true;
		private bool showFullScreenButton = true;
		private bool showZoomOnePageButton = true;
		private bool showZoomTwoPagesButton = true;
		private bool showZoomPageWidthButton = true;
		private bool showSliderZoomControl = true;
		private bool showPageViewSingleModeButton = true;
		private bool showPageViewContinuousModeButton = true;
		private bool showPageViewMultipleModeButton = true;
		private bool showMainToolBar = true;
		private string localization = "en";
		private bool showDocumentButton = true;

		private bool showPdfButton = true;
		private bool showXpsButton = true;
		private bool showPpt2007Button = true;
		private bool showHtmlButton = true;
		private bool showHtml5Button = true;
		private bool showMhtButton = true;
		private bool showTextButton = true;
		private bool showRtfButton = true;
		private bool showWord2007Button = true;
		private bool showOpenDocumentWriter = true;

		private bool showExcelButton = true;
		private bool showExcelXml = true;
		private bool showExcel2007 = true;
		private bool showOpenDocumentCalc = true;
		private bool showCsvButton = true;
		private bool showDbfButton = true;
		private bool showXmlButton = true;
		private bool showDifButton = true;
		private bool showSylkButton = true;

		private bool showBmpButton = true;
		private bool showGifButton = true;
		private bool showJpegButton = true;
		private bool showPcxButton = true;
		private bool showPngButton = true;
		private bool showTiffButton = true;
		private bool showMetafile = true;
		private bool showSvgButton = true;
		private bool showSvgzButton = true;
		#endregion

		#region Events
		/// <summary>
		/// Occurs when the viewer asks the data for the preview of the report.
		/// </summary>
		public event StiPreviewDataSetEventHandler GetPreviewDataSet;
		#endregion

		#region Methods
		/// <summary>
		/// Starts configurating the viewer on server.
		/// </summary>
		private void ServerLoadConfiguration()
		{
			//save current culture
			System.Globalization.CultureInfo currentCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
			//set invariant culture
			System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");

			var xml = new StiXmlWriter();

			xml.WriteStartElement("XmlResult");

			bool isSilverlight40 = false;
			xml.WriteStartElementAndContent("IsSilverlight40", isSilverlight40);

			xml.WriteStartElementAndContent("Localization", this.localization);
			
			xml.WriteStartElement("Viewer");
			
			if (this.AutoMaximize)xml.WriteStartElementAndEmptyContent("AutoMaximize");
			if (!this.ShowReportPrintButton) xml.WriteStartElementAndEmptyContent("ShowReportPrintButton");
			if (!this.ShowReportPrintToPrinterButton) xml.WriteStartElementAndEmptyContent("ShowReportPrintToPrinterButton");
			if (!this.ShowReportPrintToPdfButton) xml.WriteStartElementAndEmptyContent("ShowReportPrintToPdfButton");
			if (!this.ShowReportPrintToXpsButton) xml.WriteStartElementAndEmptyContent("ShowReportPrintToXpsButton");
			if (!this.ShowReportOpenButton) xml.WriteStartElementAndEmptyContent("ShowReportOpenButton");
			if (!this.ShowReportSaveButton) xml.WriteStartElementAndEmptyContent("ShowReportSaveButton");
			if (!this.ShowPageNewButton) xml.WriteStartElementAndEmptyContent("ShowPageNewButton");
			if (!this.ShowPageDeleteButton) xml.WriteStartElementAndEmptyContent("ShowPageDeleteButton");
			if (!this.ShowPageDesignButton) xml.WriteStartElementAndEmptyContent("ShowPageDesignButton");
			if (!this.ShowPageSizeButton) xml.WriteStartElementAndEmptyContent("ShowPageSizeButton");
			if (!this.ShowPageFirstButton) xml.WriteStartElementAndEmptyContent("ShowPageFirstButton");
			if (!this.ShowPagePreviousButton) xml.WriteStartElementAndEmptyContent("ShowPagePreviousButton");
			if (!this.ShowPageGoToButton) xml.WriteStartElementAndEmptyContent("ShowPageGoToButton");
			if (!this.ShowPageNextButton) xml.WriteStartElementAndEmptyContent("ShowPageNextButton");
			if (!this.ShowPageLastButton) xml.WriteStartElementAndEmptyContent("ShowPageLastButton");
			if (!this.ShowBookmarksPanel) xml.WriteStartElementAndEmptyContent("ShowBookmarksPanel");
			if (!this.ShowToolFindButton) xml.WriteStartElementAndEmptyContent("ShowToolFindButton");
			if (!this.ShowToolEditorButton) xml.WriteStartElementAndEmptyContent("ShowToolEditorButton");
			if (!this.ShowFullScreenButton) xml.WriteStartElementAndEmptyContent("ShowFullScreenButton");
			if (!this.ShowZoomOnePageButton) xml.WriteStartElementAndEmptyContent("ShowZoomOnePageButton");
			if (!this.ShowZoomTwoPagesButton) xml.WriteStartElementAndEmptyContent("ShowZoomTwoPagesButton");
			if (!this.ShowZoomPageWidthButton) xml.WriteStartElementAndEmptyContent("ShowZoomPageWidthButton");
			if (!this.ShowSliderZoomControl) xml.WriteStartElementAndEmptyContent("ShowSliderZoomControl");
			if (!this.ShowPageViewSingleModeButton) xml.WriteStartElementAndEmptyContent("ShowPageViewSingleModeButton");
			if (!this.ShowPageViewContinuousModeButton) xml.WriteStartElementAndEmptyContent("ShowPageViewContinuousModeButton");
			if (!this.ShowPageViewMultipleModeButton) xml.WriteStartElementAndEmptyContent("ShowPageViewMultipleModeButton");
			if (!this.ShowMainToolBar) xml.WriteStartElementAndEmptyContent("ShowMainToolBar");
			if (!this.ShowDocumentButton) xml.WriteStartElementAndEmptyContent("ShowDocumentButton");

			if (!this.ShowPdfButton) xml.WriteStartElementAndEmptyContent("ShowPdfButton");
			if (!this.ShowXpsButton) xml.WriteStartElementAndEmptyContent("ShowXpsButton");
			if (!this.ShowPpt2007Button) xml.WriteStartElementAndEmptyContent("ShowPpt2007Button");
			if (!this.ShowHtmlButton) xml.WriteStartElementAndEmptyContent("ShowHtmlButton");
			if (!this.showHtml5Button) xml.WriteStartElementAndEmptyContent("ShowHtml5Button");
			if (!this.ShowMhtButton) xml.WriteStartElementAndEmptyContent("ShowMhtButton");
			if (!this.showTextButton) xml.WriteStartElementAndEmptyContent("ShowTextButton");
			if (!this.showRtfButton) xml.WriteStartElementAndEmptyContent("ShowRtfButton");
			if (!this.showWord2007Button) xml.WriteStartElementAndEmptyContent("ShowWord2007Button");
			if (!this.showOpenDocumentWriter) xml.WriteStartElementAndEmptyContent("ShowOpenDocumentWriter");

			if (!this.showExcelButton) xml.WriteStartElementAndEmptyContent("ShowExcelButton");
			if (!this.ShowExcelXml) xml.WriteStartElementAndEmptyContent("ShowExcelXml");
			if (!this.showExcel2007) xml.WriteStartElementAndEmptyContent("showExcel2007");
			if (!this.showOpenDocumentCalc) xml.WriteStartElementAndEmptyContent("showExcel2007");
			if (!this.ShowCsvButton) xml.WriteStartElementAndEmptyContent("ShowCsvButton");
			if (!this.ShowDbfButton) xml.WriteStartElementAndEmptyContent("ShowDbfButton");
			if (!this.showXmlButton) xml.WriteStartElementAndEmptyContent("ShowXmlButton");
			if (!this.ShowDifButton) xml.WriteStartElementAndEmptyContent("ShowDifButton");
			if (!this.showSylkButton) xml.WriteStartElementAndEmptyContent("ShowSylkButton");

			if (!this.ShowBmpButton) xml.WriteStartElementAndEmptyContent("ShowBmpButton");
			if (!this.showGifButton) xml.WriteStartElementAndEmptyContent("ShowGifButton");
			if (!this.showPcxButton) xml.WriteStartElementAndEmptyContent("ShowPcxButton");
			if (!this.showJpegButton) xml.WriteStartElementAndEmptyContent("ShowJpegButton");
			if (!this.showPngButton) xml.WriteStartElementAndEmptyContent("ShowPngButton");
			if (!this.ShowTiffButton) xml.WriteStartElementAndEmptyContent("ShowTiffButton");
			if (!this.showMetafile) xml.WriteStartElementAndEmptyContent("ShowMetafile");
			if (!this.ShowSvgButton) xml.WriteStartElementAndEmptyContent("ShowSvgButton");
			if (!this.ShowSvgzButton) xml.WriteStartElementAndEmptyContent("ShowSvgzButton");

			if (this.PageLoadingMode == StiPageLoadingMode.OnePage)
				xml.WriteStartElementAndContent("PageLoadingMode", (int)this.PageLoadingMode);

			xml.WriteStartElementAndContent("SaveMode", this.saveMode.ToString());

			xml.WriteStartElementAndContent("Zoom", this.Zoom);

			if (this.ZoomMode != StiZoomMode.Default)xml.WriteStartElementAndContent("ZoomMode", this.ZoomMode.ToString());

			xml.WriteEndElement();  //Viewer
			
			xml.WriteEndElement();	//XmlResult

			xml.IsEncodeString = true;

			string result = xml.ToString();

			//restore current culture
			System.Threading.Thread.CurrentThread.CurrentCulture = currentCulture;

			//clear component for free memory
			xml = null;

			this.ResponseData(result);
		}

		/// <summary>
		/// Gets culture-localizing file and sends it to the client.
		/// </summary>		
		private void ServerLoadLanguage(string postString)
		{
			//Get locale
			byte[] buffer = GetLanguageFile(postString);
			this.ResponseBuffer(buffer, "text", 0);
		}

		/// <summary>
		/// Starts preview report on server.
		/// </summary>
		private void ServerPreviewReport(string postString)
		{
			this.ReportGuid = postString;

			string result = string.Empty;
			if ((this.Report != null) && this.isLoadPackedReport)
			{
                bool renderReportError = false;

				if (!this.report.IsRendered)
				{
                    try
                    {
                        this.report.Compile();
                    }
                    catch
                    {
                        renderReportError = true;
                    }
					
					if (!renderReportError && (this.report != null))
					{
						//Process report render
						if ((report.CompilerResults == null) || (report.CompilerResults.Errors == null)
							|| (report.CompilerResults.Errors.Count <= 0))
						{
                            try
                            {
                                this.report.Render(false);
                            }
                            catch
                            {
                            }						
						}
					}
				}

				result = StiSLViewerHelper.CheckReportOnInteractions(report);
			}			

			this.ResponseData(result);
		}

		/// <summary>
		/// Starts preview report on server for one page mode.
		/// </summary>
		private void ServerPreviewReportOnePage(string postString)
		{
			this.ReportGuid = postString;

			string result = string.Empty;
			if ((this.Report != null) && isLoadPackedReport)
			{
                bool renderReportError = false;

				if (!this.Report.IsRendered)
				{
                    try
                    {
                        this.Report.Compile();
                    }
                    catch
                    {
                        renderReportError = true;
                    }
				    
					//Process report render
                    if (!renderReportError && this.Report.CompilerResults.Errors.Count > 0)
                    {
                        ResponseData(" ");
                        return;
                    }
                    try
                    {
                        this.Report.Render(false);
                    }
                    catch
                    {
                    }						
				}

				result = StiSLViewerHelper.GetResultPreviewReportOnePage(
					this.Report.RenderedPages.Count, this.Report.RenderedPages[0], ReportGuid);
			}			

			this.ResponseData(result);
		}

		/// <summary>
		/// Starts loading one page on server.
		/// </summary>
		private void ServerLoadingOnePage(string postString)
		{
			int pageIndex = 9999999;
			bool makeBookmark = false;

            this.ReportGuid = StiSLViewerHelper.DecodeLoadingOnePage(postString, ref pageIndex, ref makeBookmark);

			StiReport tempReport = null;

			string temp = null;

			if (CacheMode == StiCacheMode.Page)
			{
            	temp = Page.Cache[ReportGuid] as string;
			}
			else
			{
				temp = Page.Session[ReportGuid] as string;
			}

			if (temp != null)
			{
				tempReport = new StiReport();
                tempReport.LoadPackedDocumentFromString(temp.Remove(0, 1));
			}
			
			string result = string.Empty;
			if ((tempReport != null) && tempReport.RenderedPages.Count >= pageIndex)
			{
				result = StiSLViewerHelper.GetResultLoadingOnePage(tempReport.RenderedPages[pageIndex]);
			}				

			ResponseData(result);
		}		

		/// <summary>
		/// Starts loading exported report on server.
		/// </summary>
		private void ServerLoadingExportedReport(string xml)
		{
			string guid = System.Guid.NewGuid().ToString().Replace("-",string.Empty).Substring(0, 16);

			if (CacheMode == StiCacheMode.Session)
			{				
				Page.Session.Add(guid, xml);
			}
			else
			{
				Page.Cache.Add(guid,	xml, null, System.Web.Caching.Cache.NoAbsoluteExpiration,
						new TimeSpan(0, 3, 0), System.Web.Caching.CacheItemPriority.Low, null);
			}			

			ResponseData(guid);
		}

		/// <summary>
		/// Starts export report on server.
		/// </summary>
		private void ServerExportReport()
		{
			ReportGuid = Page.Request.QueryString.Get("stimulsoft_guid");

			string rep = null;

			if (CacheMode == StiCacheMode.Page)
			{
				rep = Page.Cache[this.reportGuid] as string;
				Page.Cache.Remove(this.reportGuid);
			}
			else
			{
				rep = Page.Session[this.reportGuid] as string;
				Page.Session.Remove(this.reportGuid);
			}

			StiSLExportHelper.StartExport(Page, report, rep);
		}

        private void ServerInteractionRenderReport(string xml)
        {
            InvokePreviewDataSet();
            string result = StiSLViewerHelper.InteractionRenderReport(xml, PreviewDataSet);
            ResponseData(result);
        }

		/// <summary>
		/// Ineraction in DataBand, renders report with new data band selected line.
		/// </summary>
        private void ServerInteractiveDataBandSelection(string xml)
        {
			var container = StiSLViewerHelper.DecodeXmlDataBandSelection(xml);
			report = container.Report;

			InvokePreviewDataSet();

			//Register data if needed
            if (this.PreviewDataSet != null)
				this.Report.RegData(this.PreviewDataSet);

			bool renderReportError = false;
            this.Report.IsInteractionRendering = true;

			try
			{
				this.Report.Compile();

				//Change SelectedLine of the report data bands on selected values.
				if (report.CompiledReport != null)
				{
					int index = -1;
					while (++index < container.DataBandNames.Length)
					{
						var dataBand = report.CompiledReport.GetComponentByName(container.DataBandNames[index]) as Stimulsoft.Report.Components.StiDataBand;
						
						if (dataBand != null)
							dataBand.SelectedLine = container.SelectedLines[index];
					}
				}

				this.report.Render(false);

				//Process interactions in new report
				StiSLViewerHelper.RefreshInteractions(report);
			}
			catch
			{
				renderReportError = true;
			}

            this.Report.IsInteractionRendering = false;

			string result = string.Empty;
			if (!renderReportError)
				result = StiSLViewerHelper.CheckReportOnInteractions(report);

			ResponseData(result);
        }

		/// <summary>
		/// Request from the user. Compiles report and renders it.
		/// </summary>
        private void ServerRequestFromUserRenderReport(string xml)
        {
            InvokePreviewDataSet();

            this.report = StiSLViewerHelper.DecodeXmlRequestFromUser(xml, this.PreviewDataSet);

            string result = string.Empty;
            if (this.report.CompilerResults.Errors.Count == 0)
			{
                bool renderReportError = false;

	            try
	            {
	                this.report.Render(false);
	            }
	            catch
	            {
                    renderReportError = true;
	            }
	            if (!renderReportError)
                    result = StiSLViewerHelper.CheckReportOnInteractions(this.report);
            }
            ResponseData(result);
        }

		/// <summary>
		/// Request from the user for create the variables. Compiles report and renders it.
		/// </summary>
        private void ServerPrepareRequestFromUserVariables(string xml)
        {
            InvokePreviewDataSet();
            this.report = StiSLViewerHelper.DecodeXmlPrepareRequestFromUserVariables(xml, PreviewDataSet);

            string result = string.Empty;
            if (this.report.CompiledReport != null)
            {
			    this.report.CompiledReport.Dictionary.Connect();

		        Stimulsoft.Report.Engine.StiVariableHelper.FillItemsOfVariables(this.report.CompiledReport != null ? this.report.CompiledReport : this.report);
                result = StiSLViewerHelper.GetPrepareRequestFromUserVariablesXml(this.report.CompiledReport);

                this.report.CompiledReport.Dictionary.Disconnect();
    		}

			ResponseData(result);
        }

	    /// <summary>
		/// Called before event OnLoad.
		/// </summary>
		/// <param name="e">An System.EventArgs that contains the event data.</param>
		protected override void OnInit(EventArgs e)
		{
			if (!DesignMode && Page != null)
			{
				string param_name = Page.Request.QueryString.Get("stimulsoft_viewersl");

				if (param_name != null)
				{
					byte[] bytes = Page.Request.BinaryRead(Page.Request.ContentLength);
					string postString = Page.Request.ContentEncoding.GetString(bytes);
				
					switch (param_name)
					{
						//Configuration
                        case "LoadConfiguration":
                            ServerLoadConfiguration();
                            break;

                        case "LoadLanguage":
                            ServerLoadLanguage(postString);
                            break;


                        case "PreviewReport":
                            ServerPreviewReport(postString);
                            break;

                        case "PreviewReportOnePage":
                            ServerPreviewReportOnePage(postString);
                            break;

                        case "LoadingOnePage":
                            ServerLoadingOnePage(postString);		
                            break;

                        //Export report
                        case ("LoadingExportedReport"):
                            ServerLoadingExportedReport(postString);
                            break;

                        case ("ExportReport"):
                            ServerExportReport();
                            break;

                        case ("InteractionRenderReport"):
                            ServerInteractionRenderReport(postString);
                            break;

                        case ("RequestFromUserRenderReport"):
                            ServerRequestFromUserRenderReport(postString);
                            break;

                        case ("PrepareRequestFromUserVariables"):
                            ServerPrepareRequestFromUserVariables(postString);
                            break;

						case ("InteractiveDataBandSelection"):
							ServerInteractiveDataBandSelection(postString);
							break;

						default:

							//Send ordinary file
							string fileType = "text/html";
							
							//get content type
							if (param_name.IndexOf(".js") > 0) fileType = "application/x-javascript";
							if (param_name.IndexOf(".xap") > 0) fileType = "application/x-silverlight-app";

							ResponseBuffer(GetFile(param_name), fileType, 0);
							break;
					}
				}
			}

			base.OnInit(e);
		}		

		/// <summary>
		/// Returns the localized file depends on the fileName.
		/// </summary>
		private byte[] GetLanguageFile(string fileName)
		{
			if (fileName == null || fileName.IndexOfAny(new char[] { '\\', '/', ':' }) >= 0)
				return new byte[]{};

			string fullName = string.Format("{0}\\Localization\\{1}",
				System.AppDomain.CurrentDomain.BaseDirectory, fileName);

			if (!System.IO.File.Exists(fullName))
                return new byte[]{};
			
			
			FileStream stream = new FileStream(
				string.Format("{0}\\Localization\\{1}", 
				System.AppDomain.CurrentDomain.BaseDirectory, fileName), FileMode.Open);
			
			if (stream == null)return new byte[] { };

			byte[] buffer = new byte[stream.Length];
			stream.Read(buffer, 0, buffer.Length);
			
			// Close and clean up the stream
			stream.Close();
			stream.Dispose();
			stream = null;
		
			return buffer;
		}
		
		private string GetXmlKeyValue(string value, string key)
		{			
			if ((value.IndexOf("<" + key + ">") < 0) || (value.IndexOf("</" + key + ">") < 0))
			{
				return string.Empty;
			}

			return value.Remove(value.IndexOf("</" + key + ">")).Substring(value.IndexOf("<" + key + ">") + key.Length + 2);
		}

		private static string GetImageUrl(string imageName)
		{
			string imagesDirectory = System.Environment.GetEnvironmentVariable("Temp");
			
			string fullImagePath = Path.Combine(imagesDirectory, imageName);

			if (!File.Exists(fullImagePath))
			{
				System.Reflection.Assembly asm = typeof(StiWebViewerSL).Assembly;
				System.IO.Stream imageStream = asm.GetManifestResourceStream("Stimulsoft.Report.WebSL.Source." + imageName);

                Bitmap bitmap = new Bitmap(imageStream);
				bitmap.Save(fullImagePath);

				bitmap.Dispose();
			}

			return fullImagePath;
		}

		/// <summary>
		/// Returns embedded file on the fileName.
		/// </summary>
		private byte[] GetFile(string fileName)
		{			
			System.Reflection.Assembly asm = typeof(StiWebViewerSL).Assembly;
			
			System.IO.Stream fileStream = asm.GetManifestResourceStream("Stimulsoft.Report.WebSL.Source." + fileName);

			byte[] bytes = new byte[fileStream.Length];

			fileStream.Read(bytes, 0, bytes.Length);
			fileStream.Close();
			fileStream.Dispose();

			return bytes;
		}

		/// <summary>
		/// Responses a text.
		/// </summary>
		private void ResponseData(string data)
		{            
			byte[] buffer = Encoding.UTF8.GetBytes(data);
			ResponseBuffer(buffer, "text", 0);
		}

		/// <summary>
		/// Responses a buffer.
		/// </summary>
		private void ResponseBuffer(byte[] buffer, string contentType, int cacheTimeout)
		{
			this.Page.Response.Buffer = true;
			this.Page.Response.ClearContent();
		    this.Page.Response.ClearHeaders();

            if (cacheTimeout > 0)
            {
                Page.Response.Cache.SetExpires(DateTime.Now.AddMinutes(10));
                Page.Response.Cache.SetCacheability(System.Web.HttpCacheability.Public);
            }
            else
            {
                Page.Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);
            }

			Page.Response.AddHeader("content-length", buffer.Length.ToString());

			Page.Response.ContentEncoding = Encoding.UTF8;
			Page.Response.ContentType = contentType;

			Page.Response.BinaryWrite(buffer);

			try
			{				
                Page.Response.Flush();
			    Page.Response.End();
			}
            catch
			{
			}			
		}
		#endregion

		#region Helper Methods
		// Allow for and add on parameter to the end of the url
		/// <summary>
		/// Returns an url with added on parameter a the end.
		/// </summary>
		private string InsertParameter(string url, string value)
		{
			if (url.IndexOf('?') < 0)
			{
				return string.Format("{0}?stimulsoft_viewersl={1}", url, value);
			}

			if (url.IndexOf("stimulsoft_viewersl") < 0)
			{
				return string.Format("{0}&stimulsoft_viewersl={1}", url, value);
			}

			string mUrl = url.Substring(0, url.IndexOf('?') + 1);

			foreach (string str in url.Substring(url.IndexOf('?') + 1).Split('&'))
			{
				if (str.IndexOf("stimulsoft_viewersl") < 0)
				{
					mUrl = string.Format("{0}{1}&", mUrl, str);
				}
			}

			return string.Format("{0}&stimulsoft_viewersl={1}", mUrl, value);
		}
		#endregion

		#region Overrided Methods		
		protected override void RenderContents(HtmlTextWriter output)
		{
			StringBuilder builder = new StringBuilder();

			//If mode of designer
			if (this.DesignMode)
			{
				//render simple border

				builder.Append("<table width='100%' cellspacing='0' cellpadding='0' border='0'>");
				builder.Append("<td style='vertical-align: top; background: URL(" + GetImageUrl("sl_center.gif") + ");'>");
				builder.Append("<img src='" + GetImageUrl("sl_top_left.gif") + "'/></td>");
				builder.Append("<td width='100%' style='background: URL(" + GetImageUrl("sl_top_center.gif") + ");'></td>");
				builder.Append("<td><img src='" + GetImageUrl("sl_top_right.gif") + "'/></td></table>");

				builder.Append("<table width='100%' height='100%' cellspacing='0' cellpadding='0' border='0'>");
				builder.Append("<td width='100%' height='100%' style='background: URL(" + GetImageUrl("sl_center.gif") + ");'>");
				builder.Append("<img src='" + GetImageUrl("sl_center.gif") + "'/></td></table>");

				builder.Append("<table width='100%' cellspacing='0' cellpadding='0' border='0'>");
				builder.Append("<td><img src='" + GetImageUrl("sl_bottom_left.gif") + "'/></td>");
				builder.Append("<td width='100%' style='background: URL(" + GetImageUrl("sl_bottom_center.gif") + ");'></td>");
				builder.Append("<td><img src='" + GetImageUrl("sl_bottom_right.gif") + "'/></td></table>");

				output.Write(builder.ToString());
				return;
			}
			else
			{
				string url = this.Page.Request.Url.AbsoluteUri;
				url = this.InsertParameter(url, string.Empty);

				builder.Append(@"<div id=""silverlightControlHost"" style=""width: 100%; height: 100%;"">");
				builder.Append(@"<object data=""data:application/x-silverlight-2,"" type=""application/x-silverlight-2"" width=""100%"" height=""100%"">");

				//Path to xap file
				if (!string.IsNullOrEmpty(this.ViewerSource))
					builder.AppendFormat(@"<param name=""source"" value=""{0}""/>", this.ViewerSource);
				else					
					builder.Append(@"<param name=""source"" value=""" + url + @"ViewerSL.xap""/>");

				//Path to splash screen xap file
				if (!string.IsNullOrEmpty(this.ViewerSplashScreenSource))
					builder.AppendFormat(@"<param name=""splashscreensource"" value=""{0}""/>", this.ViewerSplashScreenSource);
				
				
				//Progress method
				if (!string.IsNullOrEmpty(this.ViewerSplashScreenProgressChangedMethodName))
					builder.AppendFormat(@"<param name=""onsourcedownloadprogresschanged"" value=""{0}""/>", this.ViewerSplashScreenProgressChangedMethodName);


				//Theme and localization
				if (this.themeName == StiSilverlightThemes.DefaultTheme)
				{
					builder.Append(@"<param name=""onError"" value=""onSilverlightError"" />");
					builder.Append(@"<param name=""background"" value=""white"" />");
					builder.Append(@"<param name=""minRuntimeVersion"" value=""4.0.0.0"" />");
					builder.Append(@"<param name=""autoUpgrade"" value=""true"" />");
                    builder.AppendFormat(@"<param name=""initParams"" value=""webUri={0}, ReportGuid={1}"" />", url, ReportGuid);
				}
				else
				{
					builder.Append(@"<param name=""onError"" value=""onSilverlightError"" />");
					builder.Append(@"<param name=""background"" value=""white"" />");
					builder.Append(@"<param name=""minRuntimeVersion"" value=""4.0.0.0"" />");
					builder.Append(@"<param name=""autoUpgrade"" value=""true"" />");
                    builder.AppendFormat(@"<param name=""initParams"" value=""webUri={0}, ReportGuid={1}, Theme={2} "" />", url, ReportGuid, this.themeName.ToString());
				}

				builder.Append(@"<a href=""http://go2.microsoft.com/fwlink/?LinkID=114576&amp;v=4.0"">");
				builder.Append(@"<img src=""http://go2.microsoft.com/fwlink/?LinkID=108181"" alt=""Get Microsoft Silverlight"" style=""border-width:0;"" />");
				builder.Append(@"</a>");
				builder.Append(@"</div>");

				output.Write(builder.ToString());
			}
		}
		#endregion

        #region GetPreviewDataSet
        /// <summary>
        /// Fires method or event which was delegated to the event GetPreviewDataSet.
        /// </summary>
        private void InvokePreviewDataSet()
        {
            this.OnPreviewDataSet(new StiPreviewDataSetEventArgs(this.previewDataSet, this.report));
        }

        /// <summary>
        /// Raises the GetPreviewDataSet event.
        /// </summary>
        /// <param name="e">A StiPreviewDataSetEventArgs that contains the event data.</param>
        protected virtual void OnPreviewDataSet(StiPreviewDataSetEventArgs e)
        {
            if (this.GetPreviewDataSet != null)
            {
                this.GetPreviewDataSet(this, e);
                this.PreviewDataSet = e.PreviewDataSet;
            }
        }
        #endregion

	    #region Properties
        /// <summary>
		/// Gets or sets a report object which is shown in the viewer.
		/// </summary>
		[Description("Gets or sets a report object which is shown in the viewer.")]
        public StiReport Report
        {
            get
            {
                if (report == null)
                {
                    report = new StiReport();
                    
                    string data;
                    if (CacheMode == StiCacheMode.Page)
                    {
                        data = this.Page.Cache[ReportGuid] as string;
                    }
                    else
                    {
                        data = this.Page.Session[ReportGuid] as string;
                    }

                    if (data != null)
                    {
                        isLoadPackedReport = true;
                        if (data.StartsWith("0"))
                        {
                            report.LoadPackedReportFromString(data.Substring(1, data.Length - 1));

                            InvokePreviewDataSet();

                            //Register data if needed
							if (this.PreviewDataSet != null)
								this.report.RegData(this.PreviewDataSet);
                        }
                        else
                        {
                            report.LoadPackedDocumentFromString(data.Substring(1, data.Length - 1));
                        }
                    }
                }
                return report;
            }
            set
            {
                report = value;

                if (!DesignMode && (report != null))
                {
                    string data;

                    if (report.NeedsCompiling && !report.IsRendered)
                    {
                        if (((report.DataStore.Count == 0) && (report.BusinessObjectsStore.Count == 0)) || GetPreviewDataSet != null)
                        {
                            data = "0" + report.SavePackedReportToString();
                        }
                        else
                        {
                            report.Render(false);
                            data = "1" + report.SavePackedDocumentToString();
                        }
                    }
                    else
                    {
                        if (!report.IsRendered)
                        {
                            report.Render(false);
                        }

                        data = "1" + report.SavePackedDocumentToString();
                    }

                    if (CacheMode == StiCacheMode.Session)
                    {
                        Page.Session.Add(this.ReportGuid, data);
                    }
                    else
                    {
                        Page.Cache.Add(this.ReportGuid, data, null, System.Web.Caching.Cache.NoAbsoluteExpiration,
                            this.serverTimeout, System.Web.Caching.CacheItemPriority.Low, null);
                    }
                }
            }
        }

        /// <summary>
        /// Internal use only.
        /// </summary>
        [Description("Internal use only.")]
        [Browsable(false)]
        public System.Data.DataSet PreviewDataSet
        {
            get
            {
                return this.previewDataSet;
            }
            set
            {
                this.previewDataSet = value;
            }
        }

        /// <summary>
        /// Gets or sets a path to the splash screen xap file.
        /// </summary>
        [Browsable(false)]
        [Description("Gets or sets a path to the splash screen xap file.")]
        public string ViewerSplashScreenSource
        {
            get
            {
                return this.viewerSplashScreenSource;
            }
            set
            {
                this.viewerSplashScreenSource = value;
            }
        }

        /// <summary>
        /// Gets or sets a name of the splash screen progress changed method.
        /// </summary>
        [Browsable(false)]
        [Description("Gets or sets a name of the splash screen progress changed method.")]
        public string ViewerSplashScreenProgressChangedMethodName
        {
            get
            {
                return this.viewerSplashScreenProgressChangedMethodName;
            }
            set
            {
                this.viewerSplashScreenProgressChangedMethodName = value;
            }
        }

		/// <summary>
		/// Gets or sets the current visual theme which is used for drawing visual elements of the viewer.
		/// </summary>
		[Category("Settings")]
		[DefaultValue(StiSilverlightThemes.DefaultTheme)]
		[Description("Gets or sets the current visual theme which is used for drawing visual elements of the viewer.")]
        public StiSilverlightThemes ThemeName
        {
            get
            {
                return this.themeName;
            }
            set
            {
                this.themeName = value;
            }
        }

		/// <summary>
		/// Gets or sets a value which indicates that the viewer must have maximal possible size in the browser.
		/// </summary>
		[Description("Gets or sets a value which indicates that the viewer must have maximal possible size in the browser.")]
		[Category("Settings")]
		public bool AutoMaximize
		{
			get
			{
				return this.autoMaximize;
			}
			set
			{
				this.autoMaximize = value;
			}
		}

		/// <summary>
		/// Gets or sets a path to the ViewerSL.xap file.
		/// </summary>
		[Browsable(false)]
		[Description("Gets or sets a path to the ViewerSL.xap file.")]
		public string ViewerSource
		{
			get
			{
				return this.viewerSource;
			}
			set
			{
				this.viewerSource = value;
			}
		}

		/// <summary>
		/// Gets or sets a mode of the report caching.
		/// </summary>
		[Category("Settings")]
		[DefaultValue(StiCacheMode.Page)]
		[Description("Gets or sets the mode of the report caching.")]
		public StiCacheMode CacheMode
		{
			get
			{
				return this.cacheMode;
			}
			set
			{
				this.cacheMode = value;
			}
		}

		/// <summary>
		/// Gets or sets a value which indicates how much time do the report rendering result will be stored in the server cache.
		/// </summary>
		[Category("Settings")]
		[Description("Gets or sets a value which indicates how much time do the report rendering result will be stored in the server cache.")]
		public TimeSpan ServerTimeout
		{
			get
			{
				return this.serverTimeout;
			}
			set
			{
				this.serverTimeout = value;
			}
		}

		/// <summary>
		/// Internal use only.
		/// </summary>
		[Browsable(false)]
		[Description("Internal use only.")]
		public string ReportGuid
		{
			get
			{
				if (this.reportGuid == string.Empty)
				{
					this.reportGuid = System.Guid.NewGuid().ToString().Replace("-", "").Substring(0, 16);
				}

				return this.reportGuid;
			}
			set
			{
				this.reportGuid = value;
			}
		}

		/// <summary>
		/// Gets or sets a zoom mode of the viewer.
		/// </summary>
		[Category("Settings")]
		[DefaultValue(true)]
		[Description("Gets or sets a zoom mode of the viewer.")]
		public StiZoomMode ZoomMode
		{
			get
			{
				return this.zoomMode;
			}
			set
			{
				this.zoomMode = value;
			}
		}

		/// <summary>
		/// Gets or sets a mode of the page loading in the viewer.
		/// </summary>
		[Category("Settings")]
		[DefaultValue(StiPageLoadingMode.AllPages)]
		[Description("Gets or sets a mode of the page loading in the viewer.")]
		public StiPageLoadingMode PageLoadingMode
		{
			get
			{
				return this.pageLoadingMode;
			}
			set
			{
				this.pageLoadingMode = value;
			}
		}

		/// <summary>
		/// Gets or sets the report showing zoom. The default value is 100.
		/// </summary>
		[Category("Settings")]
		[DefaultValue(100.0)]
		[Description("Gets or sets the report showing zoom. The default value is 100.")]
		public double Zoom
		{
			get
			{
				return this.zoom;
			}
			set
			{
				this.zoom = value;
			}
		}

		/// <summary>
		/// Gets or sets a visibility of the Print button in the toolbar of the viewer.
		/// </summary>
		[Category("Settings")]
		[DefaultValue(true)]
		[Description("Gets or sets a visibility of the Print button in the toolbar of the viewer.")]
		public bool ShowReportPrintButton
		{
			get
			{
				return this.showReportPrintButton;
			}
			set
			{
				this.showReportPrintButton = value;
			}
		}

		/// <summary>
		/// Gets or sets a visibility of the PrintToPrinter button in the toolbar of the viewer.
		/// </summary>
		[Category("Settings")]
		[DefaultValue(true)]
		[Description("Gets or sets a visibility of the PrintToPrinter button in the toolbar of the viewer.")]
		public bool ShowReportPrintToPrinterButton
		{
			get
			{
				return this.showReportPrintToPrinterButton;
			}
			set
			{
				this.showReportPrintToPrinterButton = value;
			}
		}
		/// <summary>
		/// Gets or sets a visibility of the PrintToPdf button in the toolbar of the viewer.
		/// </summary>
		[Category("Settings")]
		[DefaultValue(true)]
		[Description("Gets or sets a visibility of the PrintToPdf button in the toolbar of the viewer.")]
		public bool ShowReportPrintToPdfButton
		{
			get
			{
				return this.showReportPrintToPdfButton;
			}
			set
			{
				this.showReportPrintToPdfButton = value;
			}
		}

		/// <summary>
		/// Gets or sets a visibility of the PrintToXps button in the toolbar of the viewer.
		/// </summary>
		[Category("Settings")]
		[DefaultValue(true)]
		[Description("Gets or sets a visibility of the PrintToXps button in the toolbar of the viewer.")]
		public bool ShowReportPrintToXpsButton
		{
			get
			{
				return this.showReportPrintToXpsButton;
			}
			set
			{
				this.showReportPrintToXpsButton = value;
			}
		}

		/// <summary>
		/// Gets or sets a visibility of the ReportOpen button in the toolbar of the viewer.
		/// </summary>
		[Category("Settings")]
		[DefaultValue(true)]
		[Description("Gets or sets a visibility of the ReportOpen button in the toolbar of the viewer.")]
		public bool ShowReportOpenButton
		{
			get
			{
				return this.showReportOpenButton;
			}
			set
			{
				this.showReportOpenButton = value;
			}
		}

		/// <summary>
		/// Gets or sets a visibility of the ReportSave button in the toolbar of the viewer.
		/// </summary>
		[Category("Settings")]
		[DefaultValue(true)]
		[Description("Gets or sets a visibility of the ReportSave button in the toolbar of the viewer.")]
		public bool ShowReportSaveButton
		{
			get
			{
				return this.showReportSaveButton;
			}
			set
			{
				this.showReportSaveButton = value;
			}
		}

		/// <summary>
		/// Gets or sets a visibility of the PageNew button in the toolbar of the viewer.
		/// </summary>
		[Category("Settings")]
		[DefaultValue(true)]
		[Description("Gets or sets a visibility of the PageNew button in the toolbar of the viewer.")]
		public bool ShowPageNewButton
		{
			get
			{
				return this.showPageNewButton;
			}
			set
			{
				this.showPageNewButton = value;
			}
		}

		/// <summary>
		/// Gets or sets a visibility of the PageDelete button in the toolbar of the viewer.
		/// </summary>
		[Category("Settings")]
		[DefaultValue(true)]
		[Description("Gets or sets a visibility of the PageDelete button in the toolbar of the viewer.")]
		public bool ShowPageDeleteButton
		{
			get
			{
				return this.showPageDeleteButton;
			}
			set
			{
				this.showPageDeleteButton = value;
			}
		}

		/// <summary>
		/// Gets or sets a visibility of the PageDesign button in the toolbar of the viewer.
		/// </summary>
		[Category("Settings")]
		[DefaultValue(true)]
		[Description("Gets or sets a visibility of the PageDesign button in the toolbar of the viewer.")]
		public bool ShowPageDesignButton
		{
			get
			{
				return this.showPageDesignButton;
			}
			set
			{
				this.showPageDesignButton = value;
			}
		}

		/// <summary>
		/// Gets or sets a visibility of the PageSize button in the toolbar of the viewer.
		/// </summary>
		[Category("Settings")]
		[DefaultValue(true)]
		[Description("Gets or sets a visibility of the PageSize button in the toolbar of the viewer.")]
		public bool ShowPageSizeButton
		{
			get
			{
				return this.showPageSizeButton;
			}
			set
			{
				this.showPageSizeButton = value;
			}
		}

		/// <summary>
		/// Gets or sets a visibility of the PageFirst button in the toolbar of the viewer.
		/// </summary>
		[Category("Settings")]
		[DefaultValue(true)]
		[Description("Gets or sets a visibility of the PageFirst button in the toolbar of the viewer.")]
		public bool ShowPageFirstButton
		{
			get
			{
				return this.showPageFirstButton;
			}
			set
			{
				this.showPageFirstButton = value;
			}
		}

		/// <summary>
		/// Gets or sets a visibility of the PagePrevious button in the toolbar of the viewer.
		/// </summary>
		[Category("Settings")]
		[DefaultValue(true)]
		[Description("Gets or sets a visibility of the PagePrevious button in the toolbar of the viewer.")]
		public bool ShowPagePreviousButton
		{
			get
			{
				return this.showPagePreviousButton;
			}
			set
			{
				this.showPagePreviousButton = value;
			}
		}

		/// <summary>
		/// Gets or sets a visibility of the PageGoTo button in the toolbar of the viewer.
		/// </summary>
		[Category("Settings")]
		[DefaultValue(true)]
		[Description("Gets or sets a visibility of the PageGoTo button in the toolbar of the viewer.")]
		public bool ShowPageGoToButton
		{
			get
			{
				return this.showPageGoToButton;
			}
			set
			{
				this.showPageGoToButton = value;
			}
		}

		/// <summary>
		/// Gets or sets a visibility of the PageNext button in the toolbar of the viewer.
		/// </summary>
		[Category("Settings")]
		[DefaultValue(true)]
		[Description("Gets or sets a visibility of the PageNext button in the toolbar of the viewer.")]
		public bool ShowPageNextButton
		{
			get
			{
				return this.showPageNextButton;
			}
			set
			{
				this.showPageNextButton = value;
			}
		}
		
		/// <summary>
		/// Gets or sets a visibility of the PageLast button in the toolbar of the viewer.
		/// </summary>
		[Category("Settings")]
		[DefaultValue(true)]
		[Description("Gets or sets a visibility of the PageLast button in the toolbar of the viewer.")]
		public bool ShowPageLastButton
		{
			get
			{
				return this.showPageLastButton;
			}
			set
			{
				this.showPageLastButton = value;
			}
		}

		/// <summary>
		/// Gets or sets a visibility of the Bookmarks panel in the toolbar of the viewer.
		/// </summary>
		[Category("Settings")]
		[DefaultValue(true)]
		[Description("Gets or sets a visibility of the Bookmarks panel in the toolbar of the viewer.")]
		public bool ShowBookmarksPanel
		{
			get
			{
				return this.showBookmarksPanel;
			}
			set
			{
				this.showBookmarksPanel = value;
			}
		}

		/// <summary>
		/// Gets or sets a visibility of the ToolFind button in the toolbar of the viewer.
		/// </summary>
		[Category("Settings")]
		[DefaultValue(true)]
		[Description("Gets or sets a visibility of the ToolFind button in the toolbar of the viewer.")]
		public bool ShowToolFindButton
		{
			get
			{
				return this.showToolFindButton;
			}
			set
			{
				this.showToolFindButton = value;
			}
		}

		/// <summary>
		/// Gets or sets a visibility of the ToolEditor button in the toolbar of the viewer.
		/// </summary>
		[Category("Settings")]
		[DefaultValue(true)]
		[Description("Gets or sets a visibility of the ToolEditor button in the toolbar of the viewer.")]
		public bool ShowToolEditorButton
		{
			get
			{
				return this.showToolEditorButton;
			}
			set
			{
				this.showToolEditorButton = value;
			}
		}

		/// <summary>
		/// Gets or sets a visibility of the FullScreen button in the toolbar of the viewer.
		/// </summary>
		[Category("Settings")]
		[DefaultValue(true)]
		[Description("Gets or sets a visibility of the FullScreen button in the toolbar of the viewer.")]
		public bool ShowFullScreenButton
		{
			get
			{
				return this.showFullScreenButton;
			}
			set
			{
				this.showFullScreenButton = value;
			}
		}

		/// <summary>
		/// Gets or sets a visibility of the ZoomOnePage button in the toolbar of the viewer.
		/// </summary>
		[Category("Settings")]
		[DefaultValue(true)]
		[Description("Gets or sets a visibility of the ZoomOnePage button in the toolbar of the viewer.")]
		public bool ShowZoomOnePageButton
		{
			get
			{
				return this.showZoomOnePageButton;
			}
			set
			{
				this.showZoomOnePageButton = value;
			}
		}

		/// <summary>
		/// Gets or sets a visibility of the ZoomTwoPages button in the toolbar of the viewer.
		/// </summary>
		[Category("Settings")]
		[DefaultValue(true)]
		[Description("Gets or sets a visibility of the ZoomTwoPages button in the toolbar of the viewer.")]
		public bool ShowZoomTwoPagesButton
		{
			get
			{
				return this.showZoomTwoPagesButton;
			}
			set
			{
				this.showZoomTwoPagesButton = value;
			}
		}

		/// <summary>
		/// Gets or sets a visibility of the ZoomPageWidth button in the toolbar of the viewer.
		/// </summary>
		[Category("Settings")]
		[DefaultValue(true)]
		[Description("Gets or sets a visibility of the ZoomPageWidth button in the toolbar of the viewer.")]
		public bool ShowZoomPageWidthButton
		{
			get
			{
				return this.showZoomPageWidthButton;
			}
			set
			{
				this.showZoomPageWidthButton = value;
			}
		}

		/// <summary>
		/// Gets or sets a visibility of the SliderZoom control in the toolbar of the viewer.
		/// </summary>
		[Category("Settings")]
		[DefaultValue(true)]
		[Description("Gets or sets a visibility of the SliderZoom control in the toolbar of the viewer.")]
		public bool ShowSliderZoomControl
		{
			get
			{
				return this.showSliderZoomControl;
			}
			set
			{
				this.showSliderZoomControl = value;
			}
		}

		/// <summary>
		/// Gets or sets a visibility of the PageViewSingleMode button in the toolbar of the viewer.
		/// </summary>
		[Category("Settings")]
		[DefaultValue(true)]
		[Description("Gets or sets a visibility of the PageViewSingleMode button in the toolbar of the viewer.")]
		public bool ShowPageViewSingleModeButton
		{
			get
			{
				return this.showPageViewSingleModeButton;
			}
			set
			{
				this.showPageViewSingleModeButton = value;
			}
		}

		/// <summary>
		/// Gets or sets a visibility of the PageViewContinuousMode button in the toolbar of the viewer.
		/// </summary>
		[Category("Settings")]
		[DefaultValue(true)]
		[Description("Gets or sets a visibility of the PageViewContinuousMode button in the toolbar of the viewer.")]
		public bool ShowPageViewContinuousModeButton
		{
			get
			{
				return this.showPageViewContinuousModeButton;
			}
			set
			{
				this.showPageViewContinuousModeButton = value;
			}
		}
		
		/// <summary>
		/// Gets or sets a visibility of the PageViewMultipleModeButton button in the toolbar of the viewer.
		/// </summary>
		[Category("Settings")]
		[DefaultValue(true)]
		[Description("Gets or sets a visibility of the PageViewMultipleModeButton button in the toolbar of the viewer.")]
		public bool ShowPageViewMultipleModeButton
		{
			get
			{
				return this.showPageViewMultipleModeButton;
			}
			set
			{
				this.showPageViewMultipleModeButton = value;
			}
		}

		/// <summary>
		/// Gets or sets a visibility of the ToolBar of the viewer.
		/// </summary>
		[Category("Settings")]
		[DefaultValue(true)]
		[Description("Gets or sets a visibility of the ToolBar of the viewer.")]
		public bool ShowMainToolBar
		{
			get
			{
				return this.showMainToolBar;
			}
			set
			{
				this.showMainToolBar = value;
			}
		}

		/// <summary>
		/// Gets or sets a mode of saving reports from the viewer.
		/// </summary>
		[Category("Settings")]
		[DefaultValue(StiSaveMode.Server)]
		[Description("Gets or sets a mode of saving reports from the viewer.")]
		public StiSaveMode SaveMode
		{
			get
			{
				return this.saveMode;
			}
			set
			{
				this.saveMode = value;
			}
		}

		/// <summary>
		/// Gets or sets a name of the location which will be used to localize the viewer.
		/// </summary>
		[Category("Settings")]
		[Description("Gets or sets a name of the location which will be used to localize the viewer.")]
		public string Localization
		{
			get
			{
				return this.localization;
			}
			set
			{
				this.localization = value;
			}
		}

		/// <summary>
		/// Gets or sets a value which indicates that the user can save the report from the viewer to the report document file.
		/// </summary>
		[Category("Settings")]
		[DefaultValue(true)]
		[Description("Gets or sets a value which indicates that the user can save the report from the viewer to the report document file.")]
		public bool ShowDocumentButton
		{
			get
			{
				return this.showDocumentButton;
			}
			set
			{
				this.showDocumentButton = value;
			}
		}

		/// <summary>
		/// Gets or sets a value which indicates that the user can save the report from the viewer to the PDF format.
		/// </summary>
		[Category("Settings")]
		[DefaultValue(true)]
		[Description("Gets or sets a value which indicates that the user can save the report from the viewer to the PDF format.")]
		public bool ShowPdfButton
		{
			get
			{
				return this.showPdfButton;
			}
			set
			{
				this.showPdfButton = value;
			}
		}

		/// <summary>
		/// Gets or sets a value which indicates that the user can save the report from the viewer to the XPS format.
		/// </summary>
		[Category("Settings")]
		[DefaultValue(true)]
		[Description("Gets or sets a value which indicates that the user can save the report from the viewer to the XPS format.")]
		public bool ShowXpsButton
		{
			get
			{
				return this.showXpsButton;
			}
			set
			{
				this.showXpsButton = value;
			}
		}

		/// <summary>
		/// Gets or sets a value which indicates that the user can save the report from the viewer to the Power Point 2007 format.
		/// </summary>
		[Category("Settings")]
		[DefaultValue(true)]
		[Description("Gets or sets a value which indicates that the user can save the report from the viewer to the Power Point 2007-2010 format.")]
		public bool ShowPpt2007Button
		{
			get
			{
				return this.showPpt2007Button;
			}
			set
			{
				this.showPpt2007Button = value;
			}
		}

		/// <summary>
		/// Gets or sets a value which indicates that the user can save the report from the viewer to the HTML format.
		/// </summary>
		[Category("Settings")]
		[DefaultValue(true)]
		[Description("Gets or sets a value which indicates that the user can save the report from the viewer to the HTML format.")]
		public bool ShowHtmlButton
		{
			get
			{
				return this.showHtmlButton;
			}
			set
			{
				this.showHtmlButton = value;
			}
		}

		/// <summary>
		/// Gets or sets a value which indicates that the user can save the report from the viewer to the HTML5 format.
		/// </summary>
		[Category("Settings")]
		[DefaultValue(true)]
		[Description("Gets or sets a value which indicates that the user can save the report from the viewer to the HTML5 format.")]
		public bool ShowHtml5Button
		{
			get
			{
				return this.showHtml5Button;
			}
			set
			{
				this.showHtml5Button = value;
			}
		}

		/// <summary>
		/// Gets or sets a value which indicates that the user can save the report from the viewer to the MHT (Web Archive) format.
		/// </summary>
		[Category("Settings")]
		[DefaultValue(true)]
		[Description("Gets or sets a value which indicates that the user can save the report from the viewer to the MHT (Web Archive) format.")]
		public bool ShowMhtButton
		{
			get
			{
				return this.showMhtButton;
			}
			set
			{
				this.showMhtButton = value;
			}
		}

		/// <summary>
		/// Gets or sets a value which indicates that the user can save the report from the viewer to the TEXT format.
		/// </summary>
		[Category("Settings")]
		[DefaultValue(true)]
		[Description("Gets or sets a value which indicates that the user can save the report from the viewer to the TEXT format.")]
		public bool ShowTextButton
		{
			get
			{
				return this.showTextButton;
			}
			set
			{
				this.showTextButton = value;
			}
		}

		/// <summary>
		/// Gets or sets a value which indicates that the user can save the report from the viewer to the RTF format.
		/// </summary>
		[Category("Settings")]
		[DefaultValue(true)]
		[Description("Gets or sets a value which indicates that the user can save the report from the viewer to the RTF format.")]
		public bool ShowRtfButton
		{
			get
			{
				return this.showRtfButton;
			}
			set
			{
				this.showRtfButton = value;
			}
		}

		/// <summary>
		/// Gets or sets a value which indicates that the user can save the report from the viewer to the Word 2007 format.
		/// </summary>
		[Category("Settings")]
		[DefaultValue(true)]
		[Description("Gets or sets a value which indicates that the user can save the report from the viewer to the Word 2007-2010 format.")]
		public bool ShowWord2007Button
		{
			get
			{
				return this.showWord2007Button;
			}
			set
			{
				this.showWord2007Button = value;
			}
		}

		/// <summary>
		/// Gets or sets a value which indicates that the user can save the report from the viewer to the Open Document Text format.
		/// </summary>
		[Category("Settings")]
		[DefaultValue(true)]
		[Description("Gets or sets a value which indicates that the user can save the report from the viewer to the Open Document Text format.")]
		public bool ShowOpenDocumentWriter
		{
			get
			{
				return this.showOpenDocumentWriter;
			}
			set
			{
				this.showOpenDocumentWriter = value;
			}
		}

		/// <summary>
		/// Gets or sets a value which indicates that the user can save the report from the viewer to the Excel BIFF format.
		/// </summary>
		[Category("Settings")]
		[DefaultValue(true)]
		[Description("Gets or sets a value which indicates that the user can save the report from the viewer to the Excel BIFF format.")]
		public bool ShowExcelButton
		{
			get
			{
				return this.showExcelButton;
			}
			set
			{
				this.showExcelButton = value;
			}
		}

		/// <summary>
		/// Gets or sets a value which indicates that the user can save the report from the viewer to the ExcelXML format.
		/// </summary>
		[Category("Settings")]
		[DefaultValue(true)]
		[Description("Gets or sets a value which indicates that the user can save the report from the viewer to the ExcelXML format.")]
		public bool ShowExcelXml
		{
			get
			{
				return this.showExcelXml;
			}
			set
			{
				this.showExcelXml = value;
			}
		}

		/// <summary>
		/// Gets or sets a value which indicates that the user can save the report from the viewer to the Excel2007 format.
		/// </summary>
		[Category("Settings")]
		[DefaultValue(true)]
		[Description("Gets or sets a value which indicates that the user can save the report from the viewer to the Excel2007-2010 format.")]
		public bool ShowExcel2007
		{
			get
			{
				return this.showExcel2007;
			}
			set
			{
				this.showExcel2007 = value;
			}
		}

		/// <summary>
		/// Gets or sets a value which indicates that the user can save the report from the viewer to the Open Document Calc format.
		/// </summary>
		[Category("Settings")]
		[DefaultValue(true)]
		[Description("Gets or sets a value which indicates that the user can save the report from the viewer to the Open Document Calc format.")]
		public bool ShowOpenDocumentCalc
		{
			get
			{
				return this.showOpenDocumentCalc;
			}
			set
			{
				this.showOpenDocumentCalc = value;
			}
		}

		/// <summary>
		/// Gets or sets a value which indicates that the user can save the report from the viewer to the CSV format.
		/// </summary>
		[Category("Settings")]
		[DefaultValue(true)]
		[Description("Gets or sets a value which indicates that the user can save the report from the viewer to the CSV format.")]
		public bool ShowCsvButton
		{
			get
			{
				return this.showCsvButton;
			}
			set
			{
				this.showCsvButton = value;
			}
		}

		/// <summary>
		/// Gets or sets a value which indicates that the user can save the report from the viewer to the DBF format.
		/// </summary>
		[Category("Settings")]
		[DefaultValue(true)]
		[Description("Gets or sets a value which indicates that the user can save the report from the viewer to the DBF format.")]
		public bool ShowDbfButton
		{
			get
			{
				return this.showDbfButton;
			}
			set
			{
				this.showDbfButton = value;
			}
		}
		
		/// <summary>
		/// Gets or sets a value which indicates that the user can save the report from the viewer to the XML format.
		/// </summary>
		[Category("Settings")]
		[DefaultValue(true)]
		[Description("Gets or sets a value which indicates that the user can save the report from the viewer to the XML format.")]
		public bool ShowXmlButton
		{
			get
			{
				return this.showXmlButton;
			}
			set
			{
				this.showXmlButton = value;
			}
		}

		/// <summary>
		/// Gets or sets a value which indicates that the user can save the report from the viewer to the DIF format.
		/// </summary>
		[Category("Settings")]
		[DefaultValue(true)]
		[Description("Gets or sets a value which indicates that the user can save the report from the viewer to the DIF format.")]
		public bool ShowDifButton
		{
			get
			{
				return this.showDifButton;
			}
			set
			{
				this.showDifButton = value;
			}
		}

		/// <summary>
		/// Gets or sets a value which indicates that the user can save the report from the viewer to the SYLK image format.
		/// </summary>
		[Category("Settings")]
		[DefaultValue(true)]
		[Description("Gets or sets a value which indicates that the user can save the report from the viewer to the SYLK image format.")]
		public bool ShowSylkButton
		{
			get
			{
				return this.showSylkButton;
			}
			set
			{
				this.showSylkButton = value;
			}
		}

		/// <summary>
		/// Gets or sets a value which indicates that the user can save the report from the viewer to the BMP image format.
		/// </summary>
		[Category("Settings")]
		[DefaultValue(true)]
		[Description("Gets or sets a value which indicates that the user can save the report from the viewer to the BMP image format.")]
		public bool ShowBmpButton
		{
			get
			{
				return this.showBmpButton;
			}
			set
			{
				this.showBmpButton = value;
			}
		}

		/// <summary>
		/// Gets or sets a value which indicates that the user can save the report from the viewer to the GIF image format.
		/// </summary>
		[Category("Settings")]
		[DefaultValue(true)]
		[Description("Gets or sets a value which indicates that the user can save the report from the viewer to the GIF image format.")]
		public bool ShowGifButton
		{
			get
			{
				return this.showGifButton;
			}
			set
			{
				this.showGifButton = value;
			}
		}

		/// <summary>
		/// Gets or sets a value which indicates that the user can save the report from the viewer to the JPEG image format.
		/// </summary>
		[Category("Settings")]
		[DefaultValue(true)]
		[Description("Gets or sets a value which indicates that the user can save the report from the viewer to the JPEG image format.")]
		public bool ShowJpegButton
		{
			get
			{
				return this.showJpegButton;
			}
			set
			{
				this.showJpegButton = value;
			}
		}

		/// <summary>
		/// Gets or sets a value which indicates that the user can save the report from the viewer to the PCX image format.
		/// </summary>
		[Category("Settings")]
		[DefaultValue(true)]
		[Description("Gets or sets a value which indicates that the user can save the report from the viewer to the PCX image format.")]
		public bool ShowPcxButton
		{
			get
			{
				return this.showPcxButton;
			}
			set
			{
				this.showPcxButton = value;
			}
		}

		/// <summary>
		/// Gets or sets a value which indicates that the user can save the report from the viewer to the PNG image format.
		/// </summary>
		[Category("Settings")]
		[DefaultValue(true)]
		[Description("Gets or sets a value which indicates that the user can save the report from the viewer to the PNG image format.")]
		public bool ShowPngButton
		{
			get
			{
				return this.showPngButton;
			}
			set
			{
				this.showPngButton = value;
			}
		}

		/// <summary>
		/// Gets or sets a value which indicates that the user can save the report from the viewer to the TIFF image format.
		/// </summary>
		[Category("Settings")]
		[DefaultValue(true)]
		[Description("Gets or sets a value which indicates that the user can save the report from the viewer to the TIFF image format.")]
		public bool ShowTiffButton
		{
			get
			{
				return this.showTiffButton;
			}
			set
			{
				this.showTiffButton = value;
			}
		}

		/// <summary>
		/// Gets or sets a value which indicates that the user can save the report from the viewer to the Metafile image format.
		/// </summary>
		[Category("Settings")]
		[DefaultValue(true)]
		[Description("Gets or sets a value which indicates that the user can save the report from the viewer to the Metafile image format.")]
		public bool ShowMetafile
		{
			get
			{
				return this.showMetafile;
			}
			set
			{
				this.showMetafile = value;
			}
		}

		/// <summary>
		/// Gets or sets a value which indicates that the user can save the report from the viewer to the SVG image format.
		/// </summary>
		[Category("Settings")]
		[DefaultValue(true)]
		[Description("Gets or sets a value which indicates that the user can save the report from the viewer to the SVG image format.")]
		public bool ShowSvgButton
		{
			get
			{
				return this.showSvgButton;
			}
			set
			{
				this.showSvgButton = value;
			}
		}

		/// <summary>
		/// Gets or sets a value which indicates that the user can save the report from the viewer to the SVGZ image format.
		/// </summary>
		[Category("Settings")]
		[DefaultValue(true)]
		[Description("Gets or sets a value which indicates that the user can save the report from the viewer to the SVGZ image format.")]
		public bool ShowSvgzButton
		{
			get
			{
				return this.showSvgzButton;
			}
			set
			{
				this.showSvgzButton = value;
			}
		}
		#endregion

    }
}

namespace Stimulsoft.Report.WebSL
{
    #region Using
    using System;
    using System.Collections.Generic;
    using System.Web.UI;
    using System.ComponentModel;
    using System.Text;
    using System.Web;
    using System.IO;
    using System.Reflection;
    using System.Drawing;
    using System.Data;
    using Stimulsoft.Base;
    using System.Globalization;
    using Stimulsoft.Report.Export;
    using System.Threading;
    using System.Web.UI.WebControls;
    using Stimulsoft.Report.Viewer;
    using Stimulsoft.Report.Components;
    #endregion

    /// <summary>
    /// Represents the control that displays reports in the browser window with using Silverlight technology.
    /// </summary>
    [ToolboxData("<{0}:StiWebViewerSL runat=server></{0}:StiWebViewerSL>")]
    [DefaultProperty("Text")]
    [ToolboxBitmap(typeof(StiWebViewerSL),  "Toolbox.StiViewerSLControl.bmp")]
    public class StiWebViewerSL : System.Web.UI.WebControls.WebControl
    {
        #region Fields
        public static bool IsWebSLDemo;
        private bool isLoadPackedReport;
        private StiReport report;
        private DataSet previewDataSet;
        private string viewerSplashScreenSource;
        private string viewerSplashScreenProgressChangedMethodName;
        private bool autoMaximize;
        private string viewerSource;
        private StiCacheMode cacheMode;
        private StiZoomMode zoomMode;
        private StiPageLoadingMode pageLoadingMode;
        private StiSaveMode saveMode;
        private StiSilverlightThemes themeName = StiSilverlightThemes.DefaultTheme;
        private TimeSpan serverTimeout = new TimeSpan(0, 10, 0);
        private string reportGuid = string.Empty;
        private double zoom = 100.0;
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

        #region Nested types
        /// <summary>
        /// Provides data for the event of getting a report.
        /// </summary>
        public class StiGetReportEventArgs : EventArgs
        {
            private StiReport report;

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
        }

        /// <summary>
        /// Provides data for the GetPreviewDataSet event.
        /// </summary>
        public class StiPreviewDataSetEventArgs : EventArgs
        {
            private DataSet previewDataSet;
            private StiReport report;

            /// <summary>
            /// Gets or sets the DataSet object which will is arrived.
            /// </summary>
            public DataSet PreviewDataSet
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

            public StiPreviewDataSetEventArgs(DataSet previewDataSet, StiReport report)
            {
                this.previewDataSet = previewDataSet;
                this.report = report;
            }
        }

        /// <summary>
        /// Represents the method that will handle the event which raised when starting rendering and exporting.
        /// </summary>
        public delegate void StiGetReportEventHandler(object sender, StiGetReportEventArgs e);

        /// <summary>
        /// Represents the method that will handle the event which raised when the DataSet of the viewer is arrived.
        /// </summary>
        public delegate void StiPreviewDataSetEventHandler(object sender, StiPreviewDataSetEventArgs e);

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

        #region Events

        /// <summary>
        /// Occurs when report data is loaded and registered.
        /// </summary> 
        public event StiPreviewDataSetEventHandler GetPreviewDataSet;
        
        /// <summary>
        /// Generates the Event GetPreviewDataSet.
        /// </summary> 
        private void InvokePreviewDataSet()
        {
            this.OnPreviewDataSet(new StiPreviewDataSetEventArgs(this.previewDataSet, this.report));
        }

        /// <summary>
        /// Generates the Event GetPreviewDataSet.
        /// </summary> 
        /// <param name="e">StiPreviewDataSetEventArgs</param>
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
        #region Report
        /// <summary>
        /// Gets or sets a report object which is shown in the viewer.
        /// </summary>
        [Description("Gets or sets a report object which is shown in the viewer.")]
        public StiReport Report
        {
            get
            {
                if (this.report == null)
                {
                    this.report = new StiReport();
                    string value = null;
                    if (this.CacheMode == StiCacheMode.Page) value = this.Page.Cache[this.ReportGuid] as string;
                    else value = this.Page.Session[this.ReportGuid] as string;

                    if (value != null)
                    {
                        isLoadPackedReport = true;
                        if (value.StartsWith("0"))
                        {
                            this.report.LoadPackedReportFromString(value.Substring(1, value.Length - 1));
                            this.InvokePreviewDataSet();
                            if (this.PreviewDataSet != null) this.report.RegData(this.PreviewDataSet);
                        }
                        else
                        {
                            this.report.LoadPackedDocumentFromString(value.Substring(1, value.Length - 1));
                        }
                    }
                }
                return this.report;
            }
            set
            {
                this.report = value;
                if (!this.DesignMode && this.report != null)
                {
                    string data = null;
                    if (this.report.NeedsCompiling && !this.report.IsRendered)
                    {
                        if ((this.report.DataStore.Count == 0 && this.report.BusinessObjectsStore.Count == 0) || this.GetPreviewDataSet != null)
                            data = "0" + this.report.SavePackedReportToString();
                    }

                    if (data == null)
                    {
                        if (!this.report.IsRendered)
                            this.report.Render(false);

                        data = "1" + this.report.SavePackedDocumentToString();
                    }

                    if (this.CacheMode == StiCacheMode.Session)
                        this.Page.Session.Add(this.ReportGuid, data);
                    else
                        this.Page.Cache.Add(this.ReportGuid, data, null, System.Web.Caching.Cache.NoAbsoluteExpiration, this.serverTimeout, System.Web.Caching.CacheItemPriority.Low, null);
                }
            }
        }
        #endregion
        #region PreviewDataSet
        /// <summary>
        /// Internal use only.
        /// </summary>
        [Description("Internal use only.")]
        [Browsable(false)]
        public DataSet PreviewDataSet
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
        #endregion
        #region ViewerSplashScreenSource
        /// <summary>
        /// Gets or sets a path to the splash screen xap file.
        /// </summary>
        [Description("Gets or sets a path to the splash screen xap file.")]
        [Browsable(false)]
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
        #endregion
        #region ViewerSplashScreenProgressChangedMethodName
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
        #endregion
        #region ThemeName
        /// <summary>
        /// Gets or sets the current visual theme which is used for drawing visual elements of the viewer.
        /// </summary>
        [Description("Gets or sets the current visual theme which is used for drawing visual elements of the viewer.")]
        [DefaultValue(StiSilverlightThemes.DefaultTheme)]
        [Category("Settings")]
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
        #endregion
        #region AutoMaximize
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
        #endregion
        #region ViewerSource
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
        #endregion
        #region CacheMode
        /// <summary>
        /// Gets or sets the mode of the report caching.
        /// </summary>
        [DefaultValue(StiCacheMode.Page)]
        [Category("Settings")]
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
        #endregion
        #region ServerTimeout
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
        #endregion
        #region ReportGuid
        /// <summary>
        /// Internal use only.
        /// </summary>
        [Description("Internal use only.")]
        [Browsable(false)]
        public string ReportGuid
        {
            get
            {
                if (this.reportGuid == string.Empty)
                {
                    this.reportGuid = Guid.NewGuid().ToString().Replace("-", "").Substring(0, 16);
                }
                return this.reportGuid;
            }
            set
            {
                this.reportGuid = value;
            }
        }
        #endregion
        #region ZoomMode
        /// <summary>
        /// Gets or sets a zoom mode of the viewer.
        /// </summary>
        [Category("Settings")]
        [Description("Gets or sets a zoom mode of the viewer.")]
        [DefaultValue(true)]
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
        #endregion
        #region PageLoadingMode
        /// <summary>
        /// Gets or sets a mode of the page loading in the viewer.
        /// </summary>
        [Description("Gets or sets a mode of the page loading in the viewer.")]
        [Category("Settings")]
        [DefaultValue(StiPageLoadingMode.AllPages)]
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
        #endregion
        #region Zoom
        /// <summary>
        /// Gets or sets the report showing zoom. The default value is 100.
        /// </summary>
        [Category("Settings")]
        [Description("Gets or sets the report showing zoom. The default value is 100.")]
        [DefaultValue(100.0)]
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
        #endregion
        #region Visible Settings
        #region ShowReportPrintButton
        /// <summary>
        /// Gets or sets a visibility of the Print button in the toolbar of the viewer.
        /// </summary>
        [Description("Gets or sets a visibility of the Print button in the toolbar of the viewer.")]
        [Category("Settings")]
        [DefaultValue(true)]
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
        #endregion
        #region ShowReportPrintToPrinterButton
        /// <summary>
        /// Gets or sets a visibility of the PrintToPrinter button in the toolbar of the viewer.
        /// </summary>
        [Description("Gets or sets a visibility of the PrintToPrinter button in the toolbar of the viewer.")]
        [Category("Settings")]
        [DefaultValue(true)]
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
        #endregion
        #region ShowReportPrintToPdfButton
        /// <summary>
        /// Gets or sets a visibility of the PrintToPdf button in the toolbar of the viewer.
        /// </summary>
        [Description("Gets or sets a visibility of the PrintToPdf button in the toolbar of the viewer.")]
        [Category("Settings")]
        [DefaultValue(true)]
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
        #endregion
        #region ShowReportPrintToXpsButton
        /// <summary>
        /// Gets or sets a visibility of the PrintToXps button in the toolbar of the viewer.
        /// </summary>
        [Description("Gets or sets a visibility of the PrintToXps button in the toolbar of the viewer.")]
        [Category("Settings")]
        [DefaultValue(true)]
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
        #endregion
        #region ShowReportOpenButton
        /// <summary>
        /// Gets or sets a visibility of the ReportOpen button in the toolbar of the viewer.
        /// </summary>
        [Description("Gets or sets a visibility of the ReportOpen button in the toolbar of the viewer.")]
        [Category("Settings")]
        [DefaultValue(true)]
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
        #endregion
        #region ShowReportSaveButton
        /// <summary>
        /// Gets or sets a visibility of the ReportSave button in the toolbar of the viewer.
        /// </summary>
        [Description("Gets or sets a visibility of the ReportSave button in the toolbar of the viewer.")]
        [Category("Settings")]
        [DefaultValue(true)]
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
        #endregion
        #region ShowPageNewButton
        /// <summary>
        /// Gets or sets a visibility of the PageNew button in the toolbar of the viewer.
        /// </summary>
        [Description("Gets or sets a visibility of the PageNew button in the toolbar of the viewer.")]
        [Category("Settings")]
        [DefaultValue(true)]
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
        #endregion
        #region ShowPageDeleteButton
        /// <summary>
        /// Gets or sets a visibility of the PageDelete button in the toolbar of the viewer.
        /// </summary>
        [Description("Gets or sets a visibility of the PageDelete button in the toolbar of the viewer.")]
        [Category("Settings")]
        [DefaultValue(true)]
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
        #endregion
        #region ShowPageDesignButton
        /// <summary>
        /// Gets or sets a visibility of the PageDesign button in the toolbar of the viewer.
        /// </summary>
        [Description("Gets or sets a visibility of the PageDesign button in the toolbar of the viewer.")]
        [Category("Settings")]
        [DefaultValue(true)]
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
        #endregion
        #region ShowPageSizeButton
        /// <summary>
        /// Gets or sets a visibility of the PageSize button in the toolbar of the viewer.
        /// </summary>
        [Description("Gets or sets a visibility of the PageSize button in the toolbar of the viewer.")]
        [Category("Settings")]
        [DefaultValue(true)]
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
        #endregion
        #region ShowPageFirstButton
        /// <summary>
        /// Gets or sets a visibility of the PageFirst button in the toolbar of the viewer.
        /// </summary>
        [Description("Gets or sets a visibility of the PageFirst button in the toolbar of the viewer.")]
        [Category("Settings")]
        [DefaultValue(true)]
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
        #endregion
        #region ShowPagePreviousButton
        /// <summary>
        /// Gets or sets a visibility of the PagePrevious button in the toolbar of the viewer.
        /// </summary>
        [Description("Gets or sets a visibility of the PagePrevious button in the toolbar of the viewer.")]
        [Category("Settings")]
        [DefaultValue(true)]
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
        #endregion
        #region ShowPageGoToButton
        /// <summary>
        /// Gets or sets a visibility of the PageGoTo button in the toolbar of the viewer.
        /// </summary>
        [Description("Gets or sets a visibility of the PageGoTo button in the toolbar of the viewer.")]
        [Category("Settings")]
        [DefaultValue(true)]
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
        #endregion
        #region ShowPageNextButton
        /// <summary>
        /// Gets or sets a visibility of the PageNext button in the toolbar of the viewer.
        /// </summary>
        [Description("Gets or sets a visibility of the PageNext button in the toolbar of the viewer.")]
        [Category("Settings")]
        [DefaultValue(true)]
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
        #endregion
        #region ShowPageLastButton
        /// <summary>
        /// Gets or sets a visibility of the PageLast button in the toolbar of the viewer.
        /// </summary>
        [Description("Gets or sets a visibility of the PageLast button in the toolbar of the viewer.")]
        [Category("Settings")]
        [DefaultValue(true)]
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
        #endregion
        #region ShowBookmarksPanel
        /// <summary>
        /// Gets or sets a visibility of the Bookmarks panel in the toolbar of the viewer.
        /// </summary>
        [Description("Gets or sets a visibility of the Bookmarks panel in the toolbar of the viewer.")]
        [Category("Settings")]
        [DefaultValue(true)]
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
        #endregion
        #region ShowToolFindButton
        /// <summary>
        /// Gets or sets a visibility of the ToolFind button in the toolbar of the viewer.
        /// </summary>
        [Description("Gets or sets a visibility of the ToolFind button in the toolbar of the viewer.")]
        [Category("Settings")]
        [DefaultValue(true)]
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
        #endregion
        #region ShowToolEditorButton
        /// <summary>
        /// Gets or sets a visibility of the ToolEditor button in the toolbar of the viewer.
        /// </summary>
        [Description("Gets or sets a visibility of the ToolEditor button in the toolbar of the viewer.")]
        [Category("Settings")]
        [DefaultValue(true)]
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
        #endregion
        #region ShowFullScreenButton
        /// <summary>
        /// Gets or sets a visibility of the FullScreen button in the toolbar of the viewer.
        /// </summary>
        [Description("Gets or sets a visibility of the FullScreen button in the toolbar of the viewer.")]
        [Category("Settings")]
        [DefaultValue(true)]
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
        #endregion
        #region ShowZoomOnePageButton
        /// <summary>
        /// Gets or sets a visibility of the ZoomOnePage button in the toolbar of the viewer.
        /// </summary>
        [Description("Gets or sets a visibility of the ZoomOnePage button in the toolbar of the viewer.")]
        [Category("Settings")]
        [DefaultValue(true)]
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
        #endregion
        #region ShowZoomTwoPagesButton
        /// <summary>
        /// Gets or sets a visibility of the ZoomTwoPages button in the toolbar of the viewer.
        /// </summary>
        [Description("Gets or sets a visibility of the ZoomTwoPages button in the toolbar of the viewer.")]
        [Category("Settings")]
        [DefaultValue(true)]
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
        #endregion
        #region ShowZoomPageWidthButton
        /// <summary>
        /// Gets or sets a visibility of the ZoomPageWidth button in the toolbar of the viewer.
        /// </summary>
        [Description("Gets or sets a visibility of the ZoomPageWidth button in the toolbar of the viewer.")]
        [Category("Settings")]
        [DefaultValue(true)]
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
        #endregion
        #region ShowSliderZoomControl
        /// <summary>
        /// Gets or sets a visibility of the SliderZoom control in the toolbar of the viewer.
        /// </summary>
        [Description("Gets or sets a visibility of the SliderZoom control in the toolbar of the viewer.")]
        [Category("Settings")]
        [DefaultValue(true)]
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
        #endregion
        #region ShowPageViewSingleModeButton
        /// <summary>
        /// Gets or sets a visibility of the PageViewSingleMode button in the toolbar of the viewer.
        /// </summary>
        [Description("Gets or sets a visibility of the PageViewSingleMode button in the toolbar of the viewer.")]
        [Category("Settings")]
        [DefaultValue(true)]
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
        #endregion
        #region ShowPageViewContinuousModeButton
        /// <summary>
        /// Gets or sets a visibility of the PageViewContinuousMode button in the toolbar of the viewer.
        /// </summary>
        [Description("Gets or sets a visibility of the PageViewContinuousMode button in the toolbar of the viewer.")]
        [Category("Settings")]
        [DefaultValue(true)]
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
        #endregion
        #region ShowPageViewMultipleModeButton
        /// <summary>
        /// Gets or sets a visibility of the PageViewMultipleModeButton button in the toolbar of the viewer.
        /// </summary>
        [Description("Gets or sets a visibility of the PageViewMultipleModeButton button in the toolbar of the viewer.")]
        [Category("Settings")]
        [DefaultValue(true)]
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
        #endregion
        #region ShowMainToolBar
        /// <summary>
        /// Gets or sets a visibility of the ToolBar of the viewer.
        /// </summary>
        [Description("Gets or sets a visibility of the ToolBar of the viewer.")]
        [Category("Settings")]
        [DefaultValue(true)]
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
        #endregion
        #endregion
        #region SaveMode
        /// <summary>
        /// Gets or sets a mode of saving reports from the viewer.
        /// </summary>
        [Description("Gets or sets a mode of saving reports from the viewer.")]
        [Category("Settings")]
        [DefaultValue(StiSaveMode.Server)]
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
        #endregion
        #region Localization
        /// <summary>
        /// Gets or sets a name of the location which will be used to localize the viewer.
        /// </summary>
        [Description("Gets or sets a name of the location which will be used to localize the viewer.")]
        [Category("Settings")]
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
        #endregion
        #region ShowDocumentButton
        /// <summary>
        /// Gets or sets a value which indicates that the user can save the report from the viewer to the report document file.
        /// </summary>
        [Description("Gets or sets a value which indicates that the user can save the report from the viewer to the report document file.")]
        [Category("Settings")]
        [DefaultValue(true)]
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
        #endregion
        #region ShowPdfButton
        /// <summary>
        /// Gets or sets a value which indicates that the user can save the report from the viewer to the PDF format.
        /// </summary>
        [Description("Gets or sets a value which indicates that the user can save the report from the viewer to the PDF format.")]
        [Category("Settings")]
        [DefaultValue(true)]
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
        #endregion
        #region ShowXpsButton
        /// <summary>
        /// Gets or sets a value which indicates that the user can save the report from the viewer to the XPS format.
        /// </summary>
        [Description("Gets or sets a value which indicates that the user can save the report from the viewer to the XPS format.")]
        [Category("Settings")]
        [DefaultValue(true)]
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
        #endregion
        #region ShowPpt2007Button
        /// <summary>
        /// Gets or sets a value which indicates that the user can save the report from the viewer to the Power Point 2007-2010 format.
        /// </summary>
        [Description("Gets or sets a value which indicates that the user can save the report from the viewer to the Power Point 2007-2010 format.")]
        [Category("Settings")]
        [DefaultValue(true)]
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
        #endregion
        #region ShowHtmlButton
        /// <summary>
        /// Gets or sets a value which indicates that the user can save the report from the viewer to the HTML format.
        /// </summary>
        [Description("Gets or sets a value which indicates that the user can save the report from the viewer to the HTML format.")]
        [Category("Settings")]
        [DefaultValue(true)]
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
        #endregion
        #region ShowHtml5Button
        /// <summary>
        /// Gets or sets a value which indicates that the user can save the report from the viewer to the HTML5 format.
        /// </summary>
        [Description("Gets or sets a value which indicates that the user can save the report from the viewer to the HTML5 format.")]
        [Category("Settings")]
        [DefaultValue(true)]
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
        #endregion
        #region ShowMhtButton
        /// <summary>
        /// Gets or sets a value which indicates that the user can save the report from the viewer to the MHT (Web Archive) format.
        /// </summary>
        [Description("Gets or sets a value which indicates that the user can save the report from the viewer to the MHT (Web Archive) format.")]
        [Category("Settings")]
        [DefaultValue(true)]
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
        #endregion
        #region ShowTextButton
        /// <summary>
        /// Gets or sets a value which indicates that the user can save the report from the viewer to the TEXT format.
        /// </summary>
        [Description("Gets or sets a value which indicates that the user can save the report from the viewer to the TEXT format.")]
        [Category("Settings")]
        [DefaultValue(true)]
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
        #endregion
        #region ShowRtfButton
        /// <summary>
        /// Gets or sets a value which indicates that the user can save the report from the viewer to the RTF format.
        /// </summary>
        [Description("Gets or sets a value which indicates that the user can save the report from the viewer to the RTF format.")]
        [Category("Settings")]
        [DefaultValue(true)]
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
        #endregion
        #region ShowWord2007Button
        /// <summary>
        /// Gets or sets a value which indicates that the user can save the report from the viewer to the Word 2007-2010 format.
        /// </summary>
        [Description("Gets or sets a value which indicates that the user can save the report from the viewer to the Word 2007-2010 format.")]
        [Category("Settings")]
        [DefaultValue(true)]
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
        #endregion
        #region ShowOpenDocumentWriter
        /// <summary>
        /// Gets or sets a value which indicates that the user can save the report from the viewer to the Open Document Text format.
        /// </summary>
        [Description("Gets or sets a value which indicates that the user can save the report from the viewer to the Open Document Text format.")]
        [Category("Settings")]
        [DefaultValue(true)]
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
        #endregion
        #region ShowExcelButton
        /// <summary>
        /// Gets or sets a value which indicates that the user can save the report from the viewer to the Excel BIFF format.
        /// </summary>
        [Description("Gets or sets a value which indicates that the user can save the report from the viewer to the Excel BIFF format.")]
        [Category("Settings")]
        [DefaultValue(true)]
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
        #endregion
        #region ShowExcelXml
        /// <summary>
        /// Gets or sets a value which indicates that the user can save the report from the viewer to the ExcelXML format.
        /// </summary>
        [Description("Gets or sets a value which indicates that the user can save the report from the viewer to the ExcelXML format.")]
        [Category("Settings")]
        [DefaultValue(true)]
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
        #endregion
        #region ShowExcel2007
        /// <summary>
        /// Gets or sets a value which indicates that the user can save the report from the viewer to the Excel2007-2010 format.
        /// </summary>
        [Description("Gets or sets a value which indicates that the user can save the report from the viewer to the Excel2007-2010 format.")]
        [Category("Settings")]
        [DefaultValue(true)]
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
        #endregion
        #region ShowOpenDocumentCalc
        /// <summary>
        /// Gets or sets a value which indicates that the user can save the report from the viewer to the Open Document Calc format.
        /// </summary>
        [Description("Gets or sets a value which indicates that the user can save the report from the viewer to the Open Document Calc format.")]
        [Category("Settings")]
        [DefaultValue(true)]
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
        #endregion
        #region ShowCsvButton
        /// <summary>
        /// Gets or sets a value which indicates that the user can save the report from the viewer to the CSV format.
        /// </summary>
        [Description("Gets or sets a value which indicates that the user can save the report from the viewer to the CSV format.")]
        [Category("Settings")]
        [DefaultValue(true)]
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
        #endregion
        #region ShowDbfButton
        /// <summary>
        /// Gets or sets a value which indicates that the user can save the report from the viewer to the DBF format.
        /// </summary>
        [Description("Gets or sets a value which indicates that the user can save the report from the viewer to the DBF format.")]
        [Category("Settings")]
        [DefaultValue(true)]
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
        #endregion
        #region ShowXmlButton
        /// <summary>
        /// Gets or sets a value which indicates that the user can save the report from the viewer to the XML format.
        /// </summary>
        [Description("Gets or sets a value which indicates that the user can save the report from the viewer to the XML format.")]
        [Category("Settings")]
        [DefaultValue(true)]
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
        #endregion
        #region ShowDifButton
        /// <summary>
        /// Gets or sets a value which indicates that the user can save the report from the viewer to the DIF format.
        /// </summary>
        [Category("Settings")]
        [Description("Gets or sets a value which indicates that the user can save the report from the viewer to the DIF format.")]
        [DefaultValue(true)]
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
        #endregion
        #region ShowSylkButton
        /// <summary>
        /// Gets or sets a value which indicates that the user can save the report from the viewer to the SYLK image format.
        /// </summary>
        [Description("Gets or sets a value which indicates that the user can save the report from the viewer to the SYLK image format.")]
        [Category("Settings")]
        [DefaultValue(true)]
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
        #endregion
        #region ShowBmpButton
        /// <summary>
        /// Gets or sets a value which indicates that the user can save the report from the viewer to the BMP image format.
        /// </summary>
        [Category("Settings")]
        [Description("Gets or sets a value which indicates that the user can save the report from the viewer to the BMP image format.")]
        [DefaultValue(true)]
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
        #endregion
        #region ShowGifButton
        /// <summary>
        /// Gets or sets a value which indicates that the user can save the report from the viewer to the GIF image format.
        /// </summary>
        [Description("Gets or sets a value which indicates that the user can save the report from the viewer to the GIF image format.")]
        [Category("Settings")]
        [DefaultValue(true)]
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
        #endregion
        #region ShowJpegButton
        /// <summary>
        /// Gets or sets a value which indicates that the user can save the report from the viewer to the JPEG image format.
        /// </summary>
        [Description("Gets or sets a value which indicates that the user can save the report from the viewer to the JPEG image format.")]
        [Category("Settings")]
        [DefaultValue(true)]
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
        #endregion
        #region ShowPcxButton
        /// <summary>
        /// Gets or sets a value which indicates that the user can save the report from the viewer to the PCX image format.
        /// </summary>
        [Description("Gets or sets a value which indicates that the user can save the report from the viewer to the PCX image format.")]
        [Category("Settings")]
        [DefaultValue(true)]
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
        #endregion
        #region ShowPngButton
        /// <summary>
        /// Gets or sets a value which indicates that the user can save the report from the viewer to the PNG image format.
        /// </summary>
        [Description("Gets or sets a value which indicates that the user can save the report from the viewer to the PNG image format.")]
        [Category("Settings")]
        [DefaultValue(true)]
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
        #endregion
        #region ShowTiffButton
        /// <summary>
        /// Gets or sets a value which indicates that the user can save the report from the viewer to the TIFF image format.
        /// </summary>
        [Description("Gets or sets a value which indicates that the user can save the report from the viewer to the TIFF image format.")]
        [Category("Settings")]
        [DefaultValue(true)]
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
        #endregion
        #region ShowMetafile
        /// <summary>
        /// Gets or sets a value which indicates that the user can save the report from the viewer to the Metafile image format.
        /// </summary>
        [Description("Gets or sets a value which indicates that the user can save the report from the viewer to the Metafile image format.")]
        [Category("Settings")]
        [DefaultValue(true)]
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
        #endregion
        #region ShowSvgButton
        /// <summary>
        /// Gets or sets a value which indicates that the user can save the report from the viewer to the SVG image format.
        /// </summary>
        [Description("Gets or sets a value which indicates that the user can save the report from the viewer to the SVG image format.")]
        [Category("Settings")]
        [DefaultValue(true)]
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
        #endregion
        #region ShowSvgzButton
        /// <summary>
        /// Gets or sets a value which indicates that the user can save the report from the viewer to the SVGZ image format.
        /// </summary> 
        [Description("Gets or sets a value which indicates that the user can save the report from the viewer to the SVGZ image format.")]
        [Category("Settings")]
        [DefaultValue(true)]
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
        #endregion
        #region Server functions
        /// <summary>
        /// Starts configurating the viewer on server.
        /// </summary>
        private void ServerLoadConfiguration()
        {
            CultureInfo oldCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");

            StiXmlWriter xmlWriter = new StiXmlWriter();
                xmlWriter.WriteStartElement("XmlResult");
                    #region isSilverlight40
                    bool isSilverlight40 = true;
                    xmlWriter.WriteStartElementAndContent("IsSilverlight40", isSilverlight40);
                    #endregion
                    #region Localization
                    xmlWriter.WriteStartElementAndContent("Localization", this.localization);
                    #endregion
                    #region Viewer

                    xmlWriter.WriteStartElement("Viewer");

                        if (this.AutoMaximize)
                            xmlWriter.WriteStartElementAndEmptyContent("AutoMaximize");
                        #region Visible Settings
                        if (!this.ShowReportPrintButton)
                            xmlWriter.WriteStartElementAndEmptyContent("ShowReportPrintButton");
                        if (!this.ShowReportPrintToPrinterButton)
                            xmlWriter.WriteStartElementAndEmptyContent("ShowReportPrintToPrinterButton");
                        if (!this.ShowReportPrintToPdfButton)
                            xmlWriter.WriteStartElementAndEmptyContent("ShowReportPrintToPdfButton");
                        if (!this.ShowReportPrintToXpsButton)
                            xmlWriter.WriteStartElementAndEmptyContent("ShowReportPrintToXpsButton");
                        if (!this.ShowReportOpenButton)
                            xmlWriter.WriteStartElementAndEmptyContent("ShowReportOpenButton");
                        if (!this.ShowReportSaveButton)
                            xmlWriter.WriteStartElementAndEmptyContent("ShowReportSaveButton");
                        if (!this.ShowPageNewButton)
                            xmlWriter.WriteStartElementAndEmptyContent("ShowPageNewButton");
                        if (!this.ShowPageDeleteButton)
                            xmlWriter.WriteStartElementAndEmptyContent("ShowPageDeleteButton");
                        if (!this.ShowPageDesignButton)
                            xmlWriter.WriteStartElementAndEmptyContent("ShowPageDesignButton");
                        if (!this.ShowPageSizeButton)
                            xmlWriter.WriteStartElementAndEmptyContent("ShowPageSizeButton");
                        if (!this.ShowPageFirstButton)
                            xmlWriter.WriteStartElementAndEmptyContent("ShowPageFirstButton");
                        if (!this.ShowPagePreviousButton)
                            xmlWriter.WriteStartElementAndEmptyContent("ShowPagePreviousButton");
                        if (!this.ShowPageGoToButton)
                            xmlWriter.WriteStartElementAndEmptyContent("ShowPageGoToButton");
                        if (!this.ShowPageNextButton)
                            xmlWriter.WriteStartElementAndEmptyContent("ShowPageNextButton");
                        if (!this.ShowPageLastButton)
                            xmlWriter.WriteStartElementAndEmptyContent("ShowPageLastButton");
                        if (!this.ShowBookmarksPanel)
                            xmlWriter.WriteStartElementAndEmptyContent("ShowBookmarksPanel");
                        if (!this.ShowToolFindButton)
                            xmlWriter.WriteStartElementAndEmptyContent("ShowToolFindButton");
                        if (!this.ShowToolEditorButton)
                            xmlWriter.WriteStartElementAndEmptyContent("ShowToolEditorButton");
                        if (!this.ShowFullScreenButton)
                            xmlWriter.WriteStartElementAndEmptyContent("ShowFullScreenButton");
                        if (!this.ShowZoomOnePageButton)
                            xmlWriter.WriteStartElementAndEmptyContent("ShowZoomOnePageButton");
                        if (!this.ShowZoomTwoPagesButton)
                            xmlWriter.WriteStartElementAndEmptyContent("ShowZoomTwoPagesButton");
                        if (!this.ShowZoomPageWidthButton)
                            xmlWriter.WriteStartElementAndEmptyContent("ShowZoomPageWidthButton");
                        if (!this.ShowSliderZoomControl)
                            xmlWriter.WriteStartElementAndEmptyContent("ShowSliderZoomControl");
                        if (!this.ShowPageViewSingleModeButton)
                            xmlWriter.WriteStartElementAndEmptyContent("ShowPageViewSingleModeButton");
                        if (!this.ShowPageViewContinuousModeButton)
                            xmlWriter.WriteStartElementAndEmptyContent("ShowPageViewContinuousModeButton");
                        if (!this.ShowPageViewMultipleModeButton)
                            xmlWriter.WriteStartElementAndEmptyContent("ShowPageViewMultipleModeButton");
                        if (!this.ShowMainToolBar)
                            xmlWriter.WriteStartElementAndEmptyContent("ShowMainToolBar");
                        #endregion
                        #region SaveOptions
                        if (!this.showDocumentButton)
                            xmlWriter.WriteStartElementAndEmptyContent("ShowDocumentButton");
                        if (!this.showPdfButton)
                            xmlWriter.WriteStartElementAndEmptyContent("ShowPdfButton");
                        if (!this.showXpsButton)
                            xmlWriter.WriteStartElementAndEmptyContent("ShowXpsButton");
                        if (!this.showPpt2007Button)
                            xmlWriter.WriteStartElementAndEmptyContent("ShowPpt2007Button");
                        if (!this.showHtmlButton)
                            xmlWriter.WriteStartElementAndEmptyContent("ShowHtmlButton");
                        if (!this.showHtml5Button)
                            xmlWriter.WriteStartElementAndEmptyContent("ShowHtml5Button");
                        if (!this.showMhtButton)
                            xmlWriter.WriteStartElementAndEmptyContent("ShowMhtButton");
                        if (!this.showTextButton)
                            xmlWriter.WriteStartElementAndEmptyContent("ShowTextButton");
                        if (!this.showRtfButton)
                            xmlWriter.WriteStartElementAndEmptyContent("ShowRtfButton");
                        if (!this.showWord2007Button)
                            xmlWriter.WriteStartElementAndEmptyContent("ShowWord2007Button");
                        if (!this.showOpenDocumentWriter)
                            xmlWriter.WriteStartElementAndEmptyContent("ShowOpenDocumentWriter");
                        if (!this.showExcelButton)
                            xmlWriter.WriteStartElementAndEmptyContent("ShowExcelButton");
                        if (!this.showExcelXml)
                            xmlWriter.WriteStartElementAndEmptyContent("ShowExcelXml");
                        if (!this.showExcel2007)
                            xmlWriter.WriteStartElementAndEmptyContent("ShowExcel2007");
                        if (!this.showOpenDocumentCalc)
                            xmlWriter.WriteStartElementAndEmptyContent("ShowOpenDocumentCalc");
                        if (!this.showCsvButton)
                            xmlWriter.WriteStartElementAndEmptyContent("ShowCsvButton");
                        if (!this.showDbfButton)
                            xmlWriter.WriteStartElementAndEmptyContent("ShowDbfButton");
                        if (!this.showXmlButton)
                            xmlWriter.WriteStartElementAndEmptyContent("ShowXmlButton");
                        if (!this.showDifButton)
                            xmlWriter.WriteStartElementAndEmptyContent("ShowDifButton");
                        if (!this.showSylkButton)
                            xmlWriter.WriteStartElementAndEmptyContent("ShowSylkButton");
                        if (!this.showBmpButton)
                            xmlWriter.WriteStartElementAndEmptyContent("ShowBmpButton");
                        if (!this.showGifButton)
                            xmlWriter.WriteStartElementAndEmptyContent("ShowGifButton");
                        if (!this.showPcxButton)
                            xmlWriter.WriteStartElementAndEmptyContent("ShowPcxButton");
                        if (!this.showJpegButton)
                            xmlWriter.WriteStartElementAndEmptyContent("ShowJpegButton");
                        if (!this.showPngButton)
                            xmlWriter.WriteStartElementAndEmptyContent("ShowPngButton");
                        if (!this.showTiffButton)
                            xmlWriter.WriteStartElementAndEmptyContent("ShowTiffButton");
                        if (!this.showMetafile)
                            xmlWriter.WriteStartElementAndEmptyContent("ShowMetafile");
                        if (!this.showSvgButton)
                            xmlWriter.WriteStartElementAndEmptyContent("ShowSvgButton");
                        if (!this.showSvgzButton)
                            xmlWriter.WriteStartElementAndEmptyContent("ShowSvgzButton");
                        #endregion
                        #region Report Loading and Saving Options
                        if (this.pageLoadingMode == StiPageLoadingMode.OnePage)
                            xmlWriter.WriteStartElementAndContent("PageLoadingMode", (int)this.pageLoadingMode);
                        xmlWriter.WriteStartElementAndContent("SaveMode", this.saveMode.ToString());
                        xmlWriter.WriteStartElementAndContent("Zoom", this.Zoom);
                        if (this.ZoomMode != StiZoomMode.Default)
                            xmlWriter.WriteStartElementAndContent("ZoomMode", this.ZoomMode.ToString());
                        #endregion
                        xmlWriter.WriteEndElement();
                    xmlWriter.WriteEndElement();
                    #endregion

            xmlWriter.IsEncodeString = true;
            string xml = xmlWriter.ToString();
            System.Threading.Thread.CurrentThread.CurrentCulture = oldCulture;
            xmlWriter = null;

            this.ResponseData(xml);

        }

        /// <summary>
        /// Gets culture-localizing file and sends it to the client.
        /// </summary>
        private void ServerLoadLanguage(string postString)
        {
            byte[] bytes = GetLanguageFile(postString);
            this.ResponseBuffer(bytes, "text", 0);

        }
        
        /// <summary>
        /// Starts preview report on server.
        /// </summary>
        private void ServerPreviewReport(string postString)
        {
            this.ReportGuid = postString;

            string resultString = string.Empty;
            if (this.Report != null && isLoadPackedReport)
            {
                bool exception = false;

                if (!this.report.IsRendered)
                {
                    try
                    {
                        this.report.Compile();
                    }
                    catch
                    {
                        exception = true;
                    }

                    if (!exception && this.report != null && !(this.report.CompilerResults != null && this.report.CompilerResults.Errors != null && this.report.CompilerResults.Errors.Count > 0))
                    {
                        try
                        {
                            this.report.Render(false);
                        }
                        catch
                        {
                            exception = true;
                        }
                    }
                }

                if (!exception) resultString = Stimulsoft.Report.Viewer.StiViewerHelper.CheckReportOnInteractions(this.report);
            }

            this.ResponseData(resultString);
        }

        /// <summary>
        /// Starts preview report on server for one page mode.
        /// </summary>
        private void ServerPreviewReportOnePage(string postString)
        {
            this.ReportGuid = postString;

            string resultString = string.Empty;
            if (this.Report != null && isLoadPackedReport)
            {
                bool exception = false;

                if (!this.report.IsRendered)
                {
                    try
                    {
                        this.report.Compile();
                    }
                    catch
                    {
                        exception = true;
                    }


                    if (exception || (this.report.CompilerResults != null && this.report.CompilerResults.Errors.Count > 0))
                    {
                        this.ResponseData(" ");
                        return;
                    }

                    try
                    {
                        this.report.Render(false);
                    }
                    catch
                    {
                        exception = true;
                    }
                }

                if (!exception) resultString = Stimulsoft.Report.Viewer.StiViewerHelper.GetResultPreviewReportOnePage(this.report.RenderedPages.Count, this.report.RenderedPages[0], ReportGuid);
            }

            this.ResponseData(resultString);
        }

        /// <summary>
        /// Starts loading one page on server.
        /// </summary>
        private void ServerLoadingOnePage(string postString)
        {
            int pageNumber = 9999999;
            bool isReportGuid = false;
            this.ReportGuid = Stimulsoft.Report.Viewer.StiViewerHelper.DecodeLoadingOnePage(postString, ref pageNumber, ref isReportGuid);
            
            StiReport tempReport = null;
            string reportStr;
            if (this.CacheMode == StiCacheMode.Page) reportStr = this.Page.Cache[this.ReportGuid] as string;
            else reportStr = this.Page.Session[this.ReportGuid] as string;
            if (reportStr != null)
            {
                tempReport = new StiReport();
                tempReport.LoadPackedDocumentFromString(reportStr.Remove(0, 1));
            }

            string resultString = string.Empty;
            if (tempReport != null && tempReport.RenderedPages.Count > pageNumber)
                resultString = Stimulsoft.Report.Viewer.StiViewerHelper.GetResultLoadingOnePage(tempReport.RenderedPages[pageNumber]);

            this.ResponseData(resultString);
        }

        /// <summary>
        /// Starts loading exported report on server.
        /// </summary>
        private void ServerLoadingExportedReport(string xml)
        {
            string reportGuid = Guid.NewGuid().ToString().Replace("-", string.Empty).Substring(0, 16);
            if (this.CacheMode == StiCacheMode.Session)
                this.Page.Session.Add(reportGuid, xml);
            else
                this.Page.Cache.Add(reportGuid, xml, null, System.Web.Caching.Cache.NoAbsoluteExpiration, TimeSpan.FromMinutes(3), System.Web.Caching.CacheItemPriority.Low, null);
            this.ResponseData(reportGuid);
        }

        /// <summary>
        /// Starts export report on server.
        /// </summary>
        private void ServerExportReport()
        {
            this.ReportGuid = this.Page.Request.QueryString.Get("stimulsoft_guid");
            string xml = null;
            if (CacheMode == StiCacheMode.Page)
            {
                xml = this.Page.Cache[this.reportGuid] as string;
                this.Page.Cache.Remove(this.reportGuid);
            }
            else
            {
                xml = this.Page.Session[this.reportGuid] as string;
                this.Page.Session.Remove(this.reportGuid);
            }

            StiExportHelper.StartExport(this.Page, this.report, xml);
        }

        private void ServerInteractionRenderReport(string xml)
        {
            this.InvokePreviewDataSet();
            this.ResponseData(StiViewerHelper.InteractionRenderReport(xml, this.PreviewDataSet));
        }

        /// <summary>
        /// Ineraction in DataBand, renders report with new data band selected line.
        /// </summary>
        private void ServerInteractiveDataBandSelection(string xml)
        {
            StiViewerDatabandSelectedLineContainer container = Stimulsoft.Report.Viewer.StiViewerHelper.DecodeXmlDataBandSelection(xml);
            this.report = container.Report;

            this.InvokePreviewDataSet();
            if (this.PreviewDataSet != null) this.Report.RegData(this.PreviewDataSet);
            bool exception = false;

            this.Report.IsInteractionRendering = true;
            try
            {
                this.Report.Compile();

                //set selected lines
                if (this.report.CompiledReport != null)
                {
                    for (int index = 0; index < container.DataBandNames.Length; index++)
                    {
                        StiDataBand dataBand = this.report.CompiledReport.GetComponentByName(container.DataBandNames[index]) as StiDataBand;
                        if (dataBand != null)
                            dataBand.SelectedLine = container.SelectedLines[index];
                    }
                }
                else
                {
                    for (int index = 0; index < container.DataBandNames.Length; index++)
                    {
                        StiDataBand dataBand = this.report.GetComponentByName(container.DataBandNames[index]) as StiDataBand;
                        if (dataBand != null)
                            dataBand.SelectedLine = container.SelectedLines[index];
                    }
                }

                this.report.Render(false);
                Stimulsoft.Report.Viewer.StiViewerHelper.RefreshInteractions(this.report);
            }
            catch
            {
                exception = true;
            }
            this.Report.IsInteractionRendering = false;

            string resultString = string.Empty;
            if (!exception) resultString = Stimulsoft.Report.Viewer.StiViewerHelper.CheckReportOnInteractions(this.report);

            this.ResponseData(resultString);
        }

        /// <summary>
        /// Request from the user. Compiles report and renders it.
        /// </summary>
        private void ServerRequestFromUserRenderReport(string xml)
        {
            this.InvokePreviewDataSet();
            this.report = Stimulsoft.Report.Viewer.StiViewerHelper.DecodeXmlRequestFromUser(xml, this.PreviewDataSet);
            string resultString = " ";

            if (this.report.CompilerResults == null || this.report.CompilerResults.Errors.Count == 0)
            {
                bool exception = false;
                try
                {
                    this.report.CompiledReport.IsSLPreviewDialogs = true;
                    this.report.CompiledReport.Render(false);
                    this.report.CompiledReport.IsSLPreviewDialogs = false;
                }
                catch
                {
                    exception = true;
                }

                if (!exception)
                {
                    resultString = Stimulsoft.Report.Viewer.StiViewerHelper.CheckReportOnInteractions(this.report);
                }
            }

            this.ResponseData(resultString);
        }

        /// <summary>
        /// Request from the user for create the variables. Compiles report and renders it.
        /// </summary>
        private void ServerPrepareRequestFromUserVariables(string xml)
        {
            this.InvokePreviewDataSet();
            this.report = Stimulsoft.Report.Viewer.StiViewerHelper.DecodeXmlPrepareRequestFromUserVariables(xml, this.PreviewDataSet);
            string resultString = string.Empty;
            if (this.report.CompiledReport != null)
            {
                report.CompiledReport.Dictionary.Connect();
                Stimulsoft.Report.Engine.StiVariableHelper.FillItemsOfVariables(report.CompiledReport);
                resultString = Stimulsoft.Report.Viewer.StiViewerHelper.GetPrepareRequestFromUserVariablesXml(report.CompiledReport);
                report.CompiledReport.Dictionary.Disconnect();
            }
            else
            {
                report.Dictionary.Connect();
                Stimulsoft.Report.Engine.StiVariableHelper.FillItemsOfVariables(report);
                resultString = Stimulsoft.Report.Viewer.StiViewerHelper.GetPrepareRequestFromUserVariablesXml(report);
                report.Dictionary.Disconnect();
            }
            this.ResponseData(resultString);
        }
        #endregion

        #region OnInit
        /// <summary>
        /// Raises the System.Web.UI.Control.Init event.
        /// </summary>
        /// <param name="e">An System.EventArgs that contains the event data.</param>
        protected override void OnInit(EventArgs e)
        {
            if (!this.DesignMode && this.Page != null) 
            {
                string statusQuery = this.Page.Request.QueryString.Get("stimulsoft_viewersl");
                if (statusQuery != null)
                {
                    byte[] binaryPost = this.Page.Request.BinaryRead(this.Page.Request.ContentLength);
                    string postString = this.Page.Request.ContentEncoding.GetString(binaryPost);

                    switch (statusQuery)
                    {
                        case "LoadConfiguration":
                            this.ServerLoadConfiguration();
                            break;

                        case "LoadLanguage":
                            this.ServerLoadLanguage(postString);
                            break;

                        case "PreviewReport":
                            this.ServerPreviewReport(postString);
                            break;

                        case "PreviewReportOnePage":
                            this.ServerPreviewReportOnePage(postString);
                            break;

                        case "LoadingOnePage":
                            this.ServerLoadingOnePage(postString);
                            break;

                        case "LoadingExportedReport":
                            this.ServerLoadingExportedReport(postString);
                            break;

                        case "ExportReport":
                            this.ServerExportReport();
                            break;

                        case "InteractionRenderReport":
                            this.ServerInteractionRenderReport(postString);
                            break;

                        case "RequestFromUserRenderReport":
                            this.ServerRequestFromUserRenderReport(postString);
                            break;

                        case "PrepareRequestFromUserVariables":
                            this.ServerPrepareRequestFromUserVariables(postString);
                            break;

                        case "InteractiveDataBandSelection":
                            this.ServerInteractiveDataBandSelection(postString);
                            break;

                        default:
                            string mime = "text/html";
                            if (statusQuery.IndexOf(".js") > 0)
                            {
                                mime = "application/x-javascript";
                            }

                            if (statusQuery.IndexOf(".xap") > 0)
                            {
                                mime = "application/x-silverlight-app";
                            }

                            this.ResponseBuffer(this.GetFile(statusQuery), mime, 0);
                            break;
                    }
                }
            }
            
            base.OnInit (e);
        }
        #endregion

        #region GetLanguageFile
        /// <summary>
        /// Returns the localized file depends on the fileName.
        /// </summary>
        private byte[] GetLanguageFile(string fileName)
        {
            if (fileName == null || fileName.IndexOfAny(new char[] { '\\', '/', ':' }) >= 0) return new byte[] { };
            if (!File.Exists(string.Format("{0}\\Localization\\{1}", AppDomain.CurrentDomain.BaseDirectory, fileName))) return new byte[] { };
            FileStream fs = new FileStream(string.Format("{0}\\Localization\\{1}", AppDomain.CurrentDomain.BaseDirectory, fileName), FileMode.Open);
            if (fs == null) return new byte[] { };
            byte[] bytes = new byte[fs.Length];
            fs.Read(bytes, 0, bytes.Length);
            fs.Close();
            fs.Dispose();
            fs = null;
            return bytes;
        }

        private string GetXmlKeyValue(string value, string key)
        {
            if (value.IndexOf("<" + key + ">") < 0 || value.IndexOf("</" + key + ">") < 0) return string.Empty;

            return value.Remove(value.IndexOf("</" + key + ">")).Substring(value.IndexOf("<" + key + ">") + key.Length + 2);
        }
        #endregion

        #region GetImageUrl
        private static string GetImageUrl(string imageName)
        {
            string temp = System.Environment.GetEnvironmentVariable("Temp");
            string path = System.IO.Path.Combine(temp, imageName);
            if (!File.Exists(path))
            {
                Assembly asm = typeof(StiWebViewerSL).Assembly;
                Stream stream = asm.GetManifestResourceStream("Stimulsoft.Report.WebSL.Source." + imageName);
                Bitmap image = new Bitmap(stream);
                image.Save(path);
                image.Dispose(); 
            }

            return path;
        }
        #endregion

        #region GetFile
        /// <summary>
        /// Returns embedded file on the fileName.
        /// </summary>
        private byte[] GetFile(string fileName)
        {
            Assembly asm = typeof(StiWebViewerSL).Assembly;
            Stream stream = asm.GetManifestResourceStream("Stimulsoft.Report.WebSL.Source." + fileName);
            byte[] bytes = new byte[stream.Length];
            stream.Read(bytes, 0, bytes.Length);
            stream.Close();
            stream.Dispose();

            return bytes;
        }
        #endregion

        #region ResponseData
        /// <summary>
        /// Responses a text.
        /// </summary>
        private void ResponseData(string data)
        {
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(data);
            this.ResponseBuffer(bytes, "text", 0);
        }
        #endregion

        #region ResponseBuffer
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
                this.Page.Response.Cache.SetExpires(DateTime.Now.AddMinutes(10));
                this.Page.Response.Cache.SetCacheability(HttpCacheability.Public);
            }
            else
            {
                this.Page.Response.Cache.SetCacheability(HttpCacheability.NoCache);
            }

            this.Page.Response.ContentEncoding = System.Text.Encoding.UTF8;
            this.Page.Response.AddHeader("content-length", buffer.Length.ToString());
            this.Page.Response.ContentType = contentType;
            if (buffer.Length > 0) this.Page.Response.BinaryWrite(buffer); // Mono's BinaryWrite throws on an empty buffer
            try
            {
                this.Page.Response.Flush();
                this.Page.Response.End();
            }
            catch { }
        }
        #endregion

        #region InsertParameter
        /// <summary>
        /// Inserts a new parameter in the url.
        /// </summary>
        private string InsertParameter(string url, string value)
        {
            if (url.IndexOf('?') < 0) return string.Format("{0}?stimulsoft_viewersl={1}", url, value);
            if (url.IndexOf("stimulsoft_viewersl") < 0) return string.Format("{0}&stimulsoft_viewersl={1}", url, value);

            string urlCreated = url.Substring(0, url.IndexOf('?') + 1);
            string urlValues = url.Substring(url.IndexOf('?') + 1);
            foreach (string urlValue in urlValues.Split('&'))
            {
                if (urlValue.IndexOf("stimulsoft_viewersl") < 0)
                    urlCreated = string.Format("{0}{1}&", urlCreated, urlValue);
            }

            return string.Format("{0}&stimulsoft_viewersl={1}", urlCreated, value);
        }
        #endregion

        #region RenderContents
        /// <summary>
        /// Generates display result of the control and send it on a page.
        /// </summary>
        /// <param name="output">The output source to which the result is sent.</param>
        protected override void RenderContents(HtmlTextWriter output)
        {
            StringBuilder sb = new StringBuilder();

            #region designMode
            if (DesignMode)
            {
                sb.Append(
                    "<table width='100%' cellspacing='0' cellpadding='0' border='0'>" +
                    "<td style='vertical-align: top; background: URL(" + GetImageUrl("sl_center.gif") + ");'>" +
                    "<img src='" + GetImageUrl("sl_top_left.gif") + "'/></td>" +
                    "<td width='100%' style='background: URL(" + GetImageUrl("sl_top_center.gif") + ");'></td>" +
                    "<td><img src='" + GetImageUrl("sl_top_right.gif") + "'/></td></table>" +
                    "<table width='100%' height='100%' cellspacing='0' cellpadding='0' border='0'>" +
                    "<td width='100%' height='100%' style='background: URL(" + GetImageUrl("sl_center.gif") + ");'>" +
                    "<img src='" + GetImageUrl("sl_center.gif") + "'/></td></table>" +
                    "<table width='100%' cellspacing='0' cellpadding='0' border='0'>" +
                    "<td><img src='" + GetImageUrl("sl_bottom_left.gif") + "'/></td>" +
                    "<td width='100%' style='background: URL(" + GetImageUrl("sl_bottom_center.gif") + ");'></td>" +
                    "<td><img src='" + GetImageUrl("sl_bottom_right.gif") + "'/></td></table>"
                );
                output.Write(sb.ToString());
                return;
            }
            #endregion

            var url = this.Page.Request.Url.AbsoluteUri;
            url = InsertParameter(url, string.Empty);
            url = HttpUtility.HtmlAttributeEncode(url);

            sb.Append("<div id=\"silverlightControlHost\" style=\"width: 100%; height: 100%;\">");
            sb.Append("<object data=\"data:application/x-silverlight-2,\" type=\"application/x-silverlight-2\" width=\"100%\" height=\"100%\">");
            if (!string.IsNullOrEmpty(this.ViewerSource))
            {
                sb.AppendFormat("<param name=\"source\" value=\"{0}\"/>", this.ViewerSource);
            }
            else
            {
                sb.Append("<param name=\"source\" value=\"" + url + "ViewerSL.xap\"/>");
            }
            if (!string.IsNullOrEmpty(this.ViewerSplashScreenSource))
            {
                sb.AppendFormat("<param name=\"splashscreensource\" value=\"{0}\"/>", this.ViewerSplashScreenSource);
            }

            if (!string.IsNullOrEmpty(this.ViewerSplashScreenProgressChangedMethodName))
            {
                sb.AppendFormat("<param name=\"onsourcedownloadprogresschanged\" value=\"{0}\"/>", this.ViewerSplashScreenProgressChangedMethodName);
            }
            if (this.themeName == StiSilverlightThemes.DefaultTheme)
            {
                sb.Append("<param name=\"onError\" value=\"onSilverlightError\" />");
                sb.Append("<param name=\"background\" value=\"white\" />");
                sb.Append("<param name=\"minRuntimeVersion\" value=\"4.0.0.0\" />");
                sb.Append("<param name=\"autoUpgrade\" value=\"true\" />");
                sb.AppendFormat("<param name=\"initParams\" value=\"webUri={0}, ReportGuid={1}\" />", url, this.ReportGuid);
            }
            else
            {
                sb.Append("<param name=\"onError\" value=\"onSilverlightError\" />");
                sb.Append("<param name=\"background\" value=\"white\" />");
                sb.Append("<param name=\"minRuntimeVersion\" value=\"4.0.0.0\" />");
                sb.Append("<param name=\"autoUpgrade\" value=\"true\" />");
                sb.AppendFormat("<param name=\"initParams\" value=\"webUri={0}, ReportGuid={1}, Theme={2} \" />", url, this.ReportGuid, this.themeName.ToString());
            }
            
            sb.Append("<a href=\"http://go2.microsoft.com/fwlink/?LinkID=114576&amp;v=4.0\">");
            sb.Append("<img src=\"http://go2.microsoft.com/fwlink/?LinkID=108181\" alt=\"Get Microsoft Silverlight\" style=\"border-width:0;\" />");
            sb.Append("</a>");
            sb.Append("</object>");
            sb.Append("</div>");
            output.Write(sb.ToString());
        }
        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;

namespace Stimulsoft.Report.MvcDesign
{
	/// <summary>
	/// Defines options of MVC_Designer report.
	/// </summary>
	public class StiMvcDesignerOptions
	{
		/// <summary>
		/// Gets or sets the name of the controller to which package requests to the report will be sent. 
		/// </summary>
		public string Controller
		{
			get
			{
				return controller;
			}
			set
			{
				controller = value;
			}
		}
        /// <summary>
        /// Every action name starts as an empty string, never null. The setters store whatever they
        /// receive, including null, so code reading these options must still allow for null once a
        /// caller has assigned one.
        /// </summary>
        private string controller = string.Empty;

		/// <summary>
		/// Gets or sets the name of the controller action that will be called when receiving a request from the client side to get the localization. 
		/// </summary>
		public string ActionGetLocalization
		{
			get
			{
				return actionGetLocalization;
			}
			set
			{
				actionGetLocalization = value;
			}
		}
        private string actionGetLocalization = string.Empty;

		/// <summary>
		/// Gets or sets the name of the controller action that returns the report template to edit.
		/// </summary>
		public string ActionGetReportTemplate
		{
			get
			{
				return actionGetReportTemplate;
			}
			set
			{
				actionGetReportTemplate = value;
			}
		}
        private string actionGetReportTemplate = string.Empty;

		/// <summary>
		/// Gets or sets the name of the controller action that will be called to save the report template.
		/// </summary>
		public string ActionSaveReportTemplate
		{
			get
			{
				return actionSaveReportTemplate;
			}
			set
			{
				actionSaveReportTemplate = value;
			}
		}
        private string actionSaveReportTemplate = string.Empty;

		/// <summary>
		/// Gets or sets url of action method name that called when "Save report as.." is called.
		/// </summary>
		public string ActionSaveReportTemplateAs 
		{
			get
			{
				return actionSaveReportTemplateAs;
			}
			set
			{
				actionSaveReportTemplateAs = value;
			}
		}
        private string actionSaveReportTemplateAs = string.Empty;

		/// <summary>
		/// Gets or sets url of action method name that returns the report snapshot.
		/// </summary>
		public string ActionGetReportSnapshot
		{
			get
			{
				return actionGetReportSnapshot;
			}
			set
			{
				actionGetReportSnapshot = value;
			}
		}
        private string actionGetReportSnapshot = string.Empty;

		/// <summary>
		/// Gets or sets url of action method name that returnes the code of the report.
		/// </summary>
		public string ActionGetReportCode
		{
			get
			{
				return actionGetReportCode;
			}
			set
			{
				actionGetReportCode = value;
			}
		}
        private string actionGetReportCode = string.Empty;

		/// <summary>
		/// Gets or sets url of action method name that makes export of the current document.
		/// </summary>
		public string ActionExportReport
		{
			get
			{
				return actionExportReport;
			}
			set
			{
                actionExportReport = value;
			}
		}
        private string actionExportReport = string.Empty;

		/// <summary>
		/// Gets or sets url of action method name that makes data processing commands (register, connect, refresh, etc.).
		/// </summary>
		public string ActionDataProcessing
		{
			get
			{
				return actionDataProcessing;
			}
			set
			{
                actionDataProcessing = value;
			}
		}
        private string actionDataProcessing = string.Empty;

		/// <summary>
		/// Gets or sets url of action method name that is used to exit from the designer.
		/// </summary>
		public string ActionExitDesigner
		{
			get
			{
				return actionExitDesigner;
			}
			set
			{
                actionExitDesigner = value;
			}
		}
        private string actionExitDesigner = string.Empty;

		/// <summary>
		/// Gets or sets url of action method name that will called when user will request list of files from corresponding GoogleDocs Storage.
		/// </summary>
		public string ActionGoogleDocs
		{
			get
			{
				return actionGoogleDocs;
			}
			set
			{
				actionGoogleDocs = value;
			}
		}
        private string actionGoogleDocs = string.Empty;

		/// <summary>
		/// Gets or sets a client requeset timeout in seconds. Default value is 20 seconds.
		/// </summary>
		public int ConnectionClientRequestTimeout
		{
			get
			{
				return connectionClientRequestTimeout;
			}
			set
			{
				connectionClientRequestTimeout = value;
			}
		}
        /// <summary>
        /// Starts at 20. Like the other numeric options it is not range-checked here, so zero or
        /// negative values are kept as assigned.
        /// </summary>
        private int connectionClientRequestTimeout = 20;

		/// <summary>
		/// Gets or sets a number of the client side repeats count. Default value is 1.
		/// </summary>
		public int ConnectionClientRepeatCount
		{
			get
			{
				return connectionClientRepeatCount;
			}
			set
			{
				connectionClientRepeatCount = value;
			}
		}
        /// <summary>
        /// Starts at 1 and is stored as given.
        /// </summary>
        private int connectionClientRepeatCount = 1;

		/// <summary>
		/// Gets or sets a value indicates that data logger (special window with history of all connections) will be showed on the client side.
		/// </summary>
		public bool ConnectionEnableDataLogger
		{
			get
			{
				return connectionEnableDataLogger;
			}
			set
			{
				connectionEnableDataLogger = value;
			}
		}
        /// <summary>
        /// No initializer, so the data logger is off by default. The cancel button flag below also
        /// starts false.
        /// </summary>
        private bool connectionEnableDataLogger;

		/// <summary>
		/// Gets or sets a value which indicates that cancel button will appears on the progress buttons.
		/// </summary>
		public bool ConnectionShowCancelButton
		{
			get
			{
				return connectionShowCancelButton;
			}
			set
			{
				connectionShowCancelButton = value;
			}
		}
        private bool connectionShowCancelButton;

		/// <summary>
		/// Gets or sets the text of the first line in the "About" dialog.
		/// </summary>
		public string AboutDialogTextLine1
		{
			get
			{
				return aboutDialogTextLine1;
			}
			set
			{
				aboutDialogTextLine1 = value;
			}
		}
        /// <summary>
        /// The About dialog texts and link start empty. Each is stored as given.
        /// </summary>
        private string aboutDialogTextLine1 = string.Empty;

		/// <summary>
		/// Gets or sets the text of the second line in the "About" dialog.
		/// </summary>
		public string AboutDialogTextLine2
		{
			get
			{
				return aboutDialogTextLine2;
			}
			set
			{
				aboutDialogTextLine2 = value;
			}
		}
        private string aboutDialogTextLine2 = string.Empty;

		/// <summary>
		/// Gets or sets the URL for the link, which is placed in the bottom part of "About" dialog.
		/// </summary>
		public string AboutDialogUrl
		{
			get
			{
				return aboutDialogUrl;
			}
			set
			{
				aboutDialogUrl = value;
			}
		}
        private string aboutDialogUrl = string.Empty;

		/// <summary>
		/// Gets or sets the caption of the link, which is placed in the bottom part of "About" dialog.
		/// </summary>
		public string AboutDialogUrlText
		{
			get
			{
				return aboutDialogUrlText;
			}
			set
			{
				aboutDialogUrlText = value;
			}
		}
        private string aboutDialogUrlText = string.Empty;

		/// <summary>
		/// Gets or sets a value indicates that user can change dictionary.
		/// </summary>
		public bool AllowModifyDictionary 
		{
			get
			{
				return allowModifyDictionary;
			}
			set
			{
				allowModifyDictionary = value;
			}
		}
        /// <summary>
        /// All AllowModify flags start true, so a new options object permits every dictionary,
        /// connection, data source, relation and variable edit. Each flag is independent; turning
        /// one off does not affect the others in this class.
        /// </summary>
        private bool allowModifyDictionary = true;

		/// <summary>
		/// Gets or sets a value indicates that user can change connections.
		/// </summary>
		public bool AllowModifyConnections
		{
			get
			{
				return allowModifyConnections;
			}
			set
			{
				allowModifyConnections = value;
			}
		}
        private bool allowModifyConnections = true;

		/// <summary>
		/// Gets or sets a value indicates that user can change data sources.
		/// </summary>
		public bool AllowModifyDataSources
		{
			get
			{
				return allowModifyDataSources;
			}
			set
			{
				allowModifyDataSources = value;
			}
		}
        private bool allowModifyDataSources = true;

		/// <summary>
		/// Gets or sets a value indicates that user can change data relations.
		/// </summary>
		public bool AllowModifyRelations
		{
			get
			{
				return allowModifyRelations;
			}
			set
			{
				allowModifyRelations = value;
			}
		}
        private bool allowModifyRelations = true;

		/// <summary>
		/// Gets or sets a value indicates that user can change variables.
		/// </summary>
		public bool AllowModifyVariables
		{
			get
			{
				return allowModifyVariables;
			}
			set
			{
				allowModifyVariables = value;
			}
		}
        private bool allowModifyVariables = true;

		/// <summary>
		/// Gets or sets a value indicates that connection TypeCombobox will be shown in the ConnectionForm.
		/// </summary>
		public bool ShowConnectionType
		{
			get
			{
				return showConnectionType;
			}
			set
			{
				showConnectionType = value;
			}
		}
        /// <summary>
        /// Starts true, as does the test connection button flag below.
        /// </summary>
        private bool showConnectionType = true;

		/// <summary>
		/// Gets or sets a value indicates that test connection button will be shown in the connection form.
		/// </summary>
		public bool ShowTestConnectionButton 
		{
			get
			{
				return showTestConnectionButton;
			}
			set
			{
				showTestConnectionButton = value;
			}
		}
        private bool showTestConnectionButton = true;

		/// <summary>
		/// Gets or sets a value indicates that only alias name will be shown in the Business Object form.
		/// </summary>
		public bool ShowOnlyAliasForBusinessObject
		{
			get
			{
				return showOnlyAliasForBusinessObject;
			}
			set
			{
				showOnlyAliasForBusinessObject = value;
			}
		}
        /// <summary>
        /// All ShowOnlyAlias flags start true and are separate fields, so each form's alias setting
        /// can be changed alone.
        /// </summary>
        private bool showOnlyAliasForBusinessObject = true;

		/// <summary>
		/// Gets or sets a value indicates that only alias name will be shown in the Database form.
		/// </summary>
		public bool ShowOnlyAliasForDatabase
		{
			get
			{
				return showOnlyAliasForDatabase;
			}
			set
			{
				showOnlyAliasForDatabase = value;
			}
		}
        private bool showOnlyAliasForDatabase = true;

		/// <summary>
		/// Gets or sets a value indicates that only alias name will be shown in the Data Source form.
		/// </summary>
		public bool ShowOnlyAliasForDataSource
		{
			get
			{
				return showOnlyAliasForDataSource;
			}
			set
			{
				showOnlyAliasForDataSource = value;
			}
		}
        private bool showOnlyAliasForDataSource = true;

		/// <summary>
		/// Gets or sets a value indicates that only alias name will be shown in the Data Relation form.
		/// </summary>
		public bool ShowOnlyAliasForDataRelation
		{
			get
			{
				return showOnlyAliasForDataRelation;
			}
			set
			{
				showOnlyAliasForDataRelation = value;
			}
		}
        private bool showOnlyAliasForDataRelation = true;

		/// <summary>
		/// Gets or sets a value indicates that only alias name will be shown in the Data Column form.
		/// </summary>
		public bool ShowOnlyAliasForDataColumn
		{
			get
			{
				return showOnlyAliasForDataColumn;
			}
			set
			{
				showOnlyAliasForDataColumn = value;
			}
		}
        private bool showOnlyAliasForDataColumn = true;

		/// <summary>
		/// Gets or sets a value indicates that only alias name will be shown in the Variable form.
		/// </summary>
		public bool ShowOnlyAliasForVariable
		{
            get
            {
                return showOnlyAliasForVariable;
            }
            set
            {
                showOnlyAliasForVariable = value;
            }
		}
		private bool showOnlyAliasForVariable = true;

		/// <summary>
		/// Gets or sets a value indicates that an item New will be shown in the main menu.
		/// </summary>
		public bool MainMenuShowNew
        {
            get
            {
                return mainMenuShowNew;
            }
            set
            {
                mainMenuShowNew = value;
            }
		}
		/// <summary>
		/// All main menu flags start true. New and its sub-items are separate fields, so hiding New
		/// does not clear the New Report, wizard or New Page flags here.
		/// </summary>
		private bool mainMenuShowNew = true;

		/// <summary>
		/// Gets or sets a value indicates that a subitem New Report will be shown in the main menu.
		/// </summary>
		public bool MainMenuShowNewReport
        {
            get
            {
                return mainMenuShowNewReport;
            }
            set
            {
                mainMenuShowNewReport = value;
            }
		}
		private bool mainMenuShowNewReport = true;

		/// <summary>
		/// Gets or sets a value indicates that a subitem New (New Report with Wizard) will be shown in the main menu.
		/// </summary>
		public bool MainMenuShowNewReportWithWizard
        {
            get
            {
                return mainMenuShowNewReportWithWizard;
            }
            set
            {
                mainMenuShowNewReportWithWizard = value;
            }
		}
		private bool mainMenuShowNewReportWithWizard = true;

		/// <summary>
		/// Gets or sets a value indicates that a subitem New Page will be shown in the main menu.
		/// </summary>
		public bool MainMenuShowNewPage
        {
            get
            {
                return mainMenuShowNewPage;
            }
            set
            {
                mainMenuShowNewPage = value;
            }
		}
		private bool mainMenuShowNewPage = true;

		/// <summary>
		/// Gets or sets a value indicates that a subitem "Open Report from Google Docs" will be shown in the main menu.
		/// </summary>
		public bool MainMenuShowOpenReportFromGoogleDocs
        {
            get
            {
                return mainMenuShowOpenReportFromGoogleDocs;
            }
            set
            {
                mainMenuShowOpenReportFromGoogleDocs = value;
            }
		}
		/// <summary>
		/// The Google Docs menu items start visible even while ActionGoogleDocs is still empty.
		/// This class does not tie the two together.
		/// </summary>
		private bool mainMenuShowOpenReportFromGoogleDocs = true;

		/// <summary>
		/// Gets or sets a value indicates that an item Open Report will be shown in the main menu.
		/// </summary>
		public bool MainMenuShowOpenReport
        {
            get
            {
                return mainMenuShowOpenReport;
            }
            set
            {
                mainMenuShowOpenReport = value;
            }
		}
		private bool mainMenuShowOpenReport = true;

		/// <summary>
		/// Gets or sets a value indicates that an item "Save Report" will be shown in the main menu.
		/// </summary>
		public bool MainMenuShowSaveReport
        {
            get
            {
                return mainMenuShowSaveReport;
            }
            set
            {
                mainMenuShowSaveReport = value;
            }
		}
		private bool mainMenuShowSaveReport = true;

		/// <summary>
		/// Gets or sets a value indicates that an item "Save Report As" will be shown in the main menu.
		/// </summary>
		public bool MainMenuShowSaveAs
        {
            get
            {
                return mainMenuShowSaveAs;
            }
            set
            {
                mainMenuShowSaveAs = value;
            }
		}
		private bool mainMenuShowSaveAs = true;

		/// <summary>
		/// Gets or sets a value indicates that an item "Save As" - "Save To Google Docs" will be shown in the main menu.
		/// </summary>
		public bool MainMenuShowSaveAsToGoogleDocs
        {
            get
            {
                return mainMenuShowSaveAsToGoogleDocs;
            }
            set
            {
                mainMenuShowSaveAsToGoogleDocs = value;
            }
		}
		private bool mainMenuShowSaveAsToGoogleDocs = true;

		/// <summary>
		/// Gets or sets a value indicates that an item "Delete Page" will be shown in the main menu.
		/// </summary>
		public bool MainMenuShowDeletePage
        {
            get
            {
                return mainMenuShowDeletePage;
            }
            set
            {
                mainMenuShowDeletePage = value;
            }
		}
		private bool mainMenuShowDeletePage = true;

		/// <summary>
		/// Gets or sets a value indicates that an item "Preview" will be shown in the main menu.
		/// </summary>
		public bool MainMenuShowPreview
        {
            get
            {
                return mainMenuShowPreview;
            }
            set
            {
                mainMenuShowPreview = value;
            }
		}
		private bool mainMenuShowPreview = true;

		/// <summary>
		/// Gets or sets a value indicates that an item "Preview as PDF" will be shown in the main menu.
		/// </summary>
		public bool MainMenuShowPreviewAsPdf
        {
            get
            {
                return mainMenuShowPreviewAsPdf;
            }
            set
            {
                mainMenuShowPreviewAsPdf = value;
            }
		}
		private bool mainMenuShowPreviewAsPdf = true;

		/// <summary>
		/// Gets or sets a value indicates that an item "Preview as HTML" will be shown in the main menu.
		/// </summary>
		public bool MainMenuShowPreviewAsHtml
        {
            get
            {
                return mainMenuShowPreviewAsHtml;
            }
            set
            {
                mainMenuShowPreviewAsHtml = value;
            }
		}
		private bool mainMenuShowPreviewAsHtml = true;

		/// <summary>
		/// Gets or sets a value indicates that an item "Preview as XPS" will be shown in the main menu.
		/// </summary>
		public bool MainMenuShowPreviewAsXps
        {
            get
            {
                return mainMenuShowPreviewAsXps;
            }
            set
            {
                mainMenuShowPreviewAsXps = value;
            }
		}
		private bool mainMenuShowPreviewAsXps = true;

		/// <summary>
		///  Gets or sets a value indicates that an item "Close" will be shown in the main menu.
		/// </summary>
		public bool MainMenuShowClose
        {
            get
            {
                return mainMenuShowClose;
            }
            set
            {
                mainMenuShowClose = value;
            }
		}
		private bool mainMenuShowClose = true;

		/// <summary>
		/// Gets or sets a value indicates that an item "Exit" will be shown in the main menu.
		/// </summary>
		public bool MainMenuShowExitButton
        {
            get
            {
                return mainMenuShowExitButton;
            }
            set
            {
                mainMenuShowExitButton = value;
            }
		}
		private bool mainMenuShowExitButton = true;

		/// <summary>
		/// Gets or sets url, which will be called after exit from designer by user.
		/// </summary>
		public string MainMenuExitUrl 
        {
            get
            {
                return mainMenuExitUrl;
            }
            set
            {
                mainMenuExitUrl = value;
            }
		}
		/// <summary>
		/// Empty by default and stored as given.
		/// </summary>
		private string mainMenuExitUrl = string.Empty;

		/// <summary>
		/// Gets or sets a value indicates that the language selector will be shown in the main menu.
		/// </summary>
		public bool ShowSelectLanguage
        {
            get
            {
                return showSelectLanguage;
            }
            set
            {
                showSelectLanguage = value;
            }
		}
		private bool showSelectLanguage = true;

		/// <summary>
		/// Gets or sets a value indicates that the "About" button will be shown in the main menu.
		/// </summary>
		public bool ShowAboutButton
        {
            get
            {
                return showAboutButton;
            }
            set
            {
                showAboutButton = value;
            }
		}
		private bool showAboutButton = true;

		/// <summary>
		/// Gets or sets a value indicates that designer will shows a code tab.
		/// </summary>
		public bool ShowCodeTab
        {
            get
            {
                return showCodeTab;
            }
            set
            {
                showCodeTab = value;
            }
		}
		/// <summary>
		/// Unlike the other tab flags, which start true, this one has no initializer and so starts
		/// false. The code tab is hidden unless a caller turns it on.
		/// </summary>
		private bool showCodeTab;

		/// <summary>
		/// Gets or sets a value indicates that the designer will shows Preview tab.
		/// </summary>
		public bool ShowPreviewReportTab
        {
            get
            {
                return showPreviewReportTab;
            }
            set
            {
                showPreviewReportTab = value;
            }
		}
		/// <summary>
		/// The Preview, Dictionary and Events tabs all start visible. Only the code tab differs.
		/// </summary>
		private bool showPreviewReportTab = true;

		/// <summary>
		/// Gets or sets a value indicates that the designer will shows the Dictionary tab.
		/// </summary>
		public bool ShowDictionaryTab
        {
            get
            {
                return showDictionaryTab;
            }
            set
            {
                showDictionaryTab = value;
            }
		}
		private bool showDictionaryTab = true;

		/// <summary>
		/// Gets or sets a value indicates that the designer will shows the "Events" tab.
		/// </summary>
		public bool ShowEventsTab
        {
            get
            {
                return showEventsTab;
            }
            set
            {
                showEventsTab = value;
            }
		}
		private bool showEventsTab = true;

		/// <summary>
		/// Gets or sets initial zoom value of the report document (100%, 1 page/width/height of the report page).
		/// </summary>
		public int Zoom
		{
			get
			{
				return zoom;
			}
			set
			{
				zoom = value;
			}
		}
		/// <summary>
		/// Starts at 0, which is ZoomMode.Default. The setter takes any int, including values not
		/// listed in ZoomMode, and stores it unchanged.
		/// </summary>
		private int zoom;

		/// <summary>
		/// Gets or sets width of designer. 
		/// </summary>
		public Unit Width
        {
            get
            {
                return width;
            }
            set
            {
                width = value;
            }
		}
        /// <summary>
        /// Defaults to 600 pixels. Unit is a struct, so the getter returns a copy, and the width
        /// changes only through the setter.
        /// </summary>
        private Unit width = Unit.Pixel(600);

		/// <summary>
		/// Gets or sets height of designer. 
		/// </summary>
		public Unit Height
        {
            get
            {
                return height;
            }
            set
            {
                height = value;
            }
		}
        /// <summary>
        /// Defaults to 400 pixels, so a new options object describes a 600 by 400 pixel area.
        /// </summary>
        private Unit height = Unit.Pixel(400);

		/// <summary>
		/// Gets or sets a value indicates that user can change the report template, connections, dictionary.
		/// </summary>
		public bool AllowModifyTemplate
		{
			get
			{
				return allowModifyTemplate;
			}
			set
			{
				allowModifyTemplate = value;
			}
		}
		/// <summary>
		/// Kept as its own field. Setting it leaves AllowModifyDictionary, AllowModifyConnections
		/// and the other AllowModify flags as they are; this class does not link them.
		/// </summary>
		private bool allowModifyTemplate = true;

		/// <summary>
		/// Gets or sets a value which indicates that connections and dictionary in the client side 
		/// was changes will be automatically sent to the server every N seconds.
		/// </summary>
		public int AutoSaveInterval
		{
			get
			{
				return autoSaveInterval;
			}
			set
			{
				autoSaveInterval = value;
			}
		}
		/// <summary>
		/// Starts at 0. The value is stored as given, with no range check here, so zero or negative
		/// numbers reach readers unchanged.
		/// </summary>
		private int autoSaveInterval;

		/// <summary>
		/// Gets or sets the folder for localization files.
		/// </summary>
		public string LocalizationDirectory
		{
			get
			{
				return localizationDirectory;
			}
			set
			{
				localizationDirectory = value;
			}
		}
        /// <summary>
        /// Empty by default and stored as given.
        /// </summary>
        private string localizationDirectory = string.Empty;

		/// <summary>
		/// Gets or sets mode of saveing the report file.
		/// </summary>
		public SaveMode SaveReportTemplateMode 
        {
            get
            {
                return saveReportTemplateMode;
            }
            set
            {
                saveReportTemplateMode = value;
            }
		}
        /// <summary>
        /// Without an initializer this starts at SaveMode.Hidden, the member with value 0.
        /// </summary>
        private SaveMode saveReportTemplateMode;

		/// <summary>
		/// Gets or sets mode which defines a behaviour of the save dialog in the Save menu.
		/// </summary>
		public SaveMode SaveReportTemplateAsMode
        {
            get
            {
                return saveReportTemplateAsMode;
            }
            set
            {
                saveReportTemplateAsMode = value;
            }
		}
        /// <summary>
        /// Same default as SaveReportTemplateMode. The two modes are separate fields, so setting
        /// one never changes the other.
        /// </summary>
        private SaveMode saveReportTemplateAsMode;

		/// <summary>
		/// Gets or sets a value indicates that needs to execute the report Wizard when the report is created.
		/// </summary>
		public bool RunWizardAfterLoad
        {
            get
            {
                return runWizardAfterLoad;
            }
            set
            {
                runWizardAfterLoad = value;
            }
		}
		/// <summary>
		/// No initializer, so the wizard does not run by default.
		/// </summary>
		private bool runWizardAfterLoad;

		/// <summary>
		/// Gets or sets a value indicates the title of the browser.
		/// </summary>
		public string BrowserTitle
        {
            get
            {
                return browserTitle;
            }
            set
            {
                browserTitle = value;
            }
		}
		/// <summary>
		/// Initialized with a literal empty string, which is the same value as string.Empty used by
		/// the other string options.
		/// </summary>
		private string browserTitle = "";

		/// <summary>
		/// Gets or sets a value indicates that the export dialog will be showed.
		/// </summary>
		public bool ViewerShowExportDialog
        {
            get
            {
                return viewerShowExportDialog;
            }
            set
            {
                viewerShowExportDialog = value;
            }
		}
		/// <summary>
		/// All export flags start true. Each format is a separate field and none of them depends on
		/// this dialog flag within this class.
		/// </summary>
		private bool viewerShowExportDialog = true;

		/// <summary>
		/// Gets or sets a value indicates that export to document will be allowed.
		/// </summary>
		public bool ViewerShowExportToDocument
        {
            get
            {
                return viewerShowExportToDocument;
            }
            set
            {
                viewerShowExportToDocument = value;
            }
		}
		private bool viewerShowExportToDocument = true;

		/// <summary>
		/// Gets or sets a value indicates that export to PDF file will be allowed.
		/// </summary>
		public bool ViewerShowExportToPdf
        {
            get
            {
                return viewerShowExportToPdf;
            }
            set
            {
                viewerShowExportToPdf = value;
            }
		}
		private bool viewerShowExportToPdf = true;

		/// <summary>
		/// Gets or sets a value indicates that export to XPS file will be allowed.
		/// </summary>
		public bool ViewerShowExportToXps
        {
            get
            {
                return viewerShowExportToXps;
            }
            set
            {
                viewerShowExportToXps = value;
            }
		}
		private bool viewerShowExportToXps = true;

		/// <summary>
		/// Gets or sets a value indicates that export to PowerPoint 2007 file will be allowed.
		/// </summary>
		public bool ViewerShowExportToPpt 
        {
            get
            {
                return viewerShowExportToPpt;
            }
            set
            {
                viewerShowExportToPpt = value;
            }
		}
		private bool viewerShowExportToPpt = true;

		/// <summary>
		/// Gets or sets a value indicates that export to HTML file will be allowed.
		/// </summary>
		public bool ViewerShowExportToHtml
        {
            get
            {
                return viewerShowExportToHtml;
            }
            set
            {
                viewerShowExportToHtml = value;
            }
		}
		private bool viewerShowExportToHtml = true;

		/// <summary>
		/// Gets or sets a value indicates that export to MHT file will be allowed.
		/// </summary>
		public bool ViewerShowExportToMht
        {
            get
            {
                return viewerShowExportToMht;
            }
            set
            {
                viewerShowExportToMht = value;
            }
		}
		private bool viewerShowExportToMht = true;

		/// <summary>
		/// Gets or sets a value indicates that export to TXT file will be allowed.
		/// </summary>
		public bool ViewerShowExportToText
        {
            get
            {
                return viewerShowExportToText;
            }
            set
            {
                viewerShowExportToText = value;
            }
		}
		private bool viewerShowExportToText = true;

		/// <summary>
		/// Gets or sets a value indicates that export to RTF file will be allowed.
		/// </summary>
		public bool ViewerShowExportToRtf
        {
            get
            {
                return viewerShowExportToRtf;
            }
            set
            {
                viewerShowExportToRtf = value;
            }
		}
		private bool viewerShowExportToRtf = true;

		/// <summary>
		/// Gets or sets a value indicates that export to Word 2007 file will be allowed.
		/// </summary>
		public bool ViewerShowExportToWord2007
        {
            get
            {
                return viewerShowExportToWord2007;
            }
            set
            {
                viewerShowExportToWord2007 = value;
            }
		}
		private bool viewerShowExportToWord2007 = true;

		/// <summary>
		/// Gets or sets a value indicates that export to Open Document Writer file will be allowed.
		/// </summary>
		public bool ViewerShowExportToOpenDocumentWriter
        {
            get
            {
                return viewerShowExportToOpenDocumentWriter;
            }
            set
            {
                viewerShowExportToOpenDocumentWriter = value;
            }
		}
		private bool viewerShowExportToOpenDocumentWriter = true;

		/// <summary>
		/// Gets or sets a value indicates that export to Excel file will be allowed.
		/// </summary>
		public bool ViewerShowExportToExcel
        {
            get
            {
                return viewerShowExportToExcel;
            }
            set
            {
                viewerShowExportToExcel = value;
            }
		}
		private bool viewerShowExportToExcel = true;

		/// <summary>
		/// Gets or sets a value indicates that export to Excel XML file will be allowed.
		/// </summary>
		public bool ViewerShowExportToExcelXml
        {
            get
            {
                return viewerShowExportToExcelXml;
            }
            set
            {
                viewerShowExportToExcelXml = value;
            }
		}
		private bool viewerShowExportToExcelXml = true;

		/// <summary>
		/// Gets or sets a value indicates that export to Excel 2007 file will be allowed.
		/// </summary>
		public bool ViewerShowExportToExcel2007
        {
            get
            {
                return viewerShowExportToExcel2007;
            }
            set
            {
                viewerShowExportToExcel2007 = value;
            }
		}
		private bool viewerShowExportToExcel2007 = true;

		/// <summary>
		/// Gets or sets a value indicates that export to OpenDocument Calc file will be allowed.
		/// </summary>
		public bool ViewerShowExportToOpenDocumentCalc
        {
            get
            {
                return viewerShowExportToOpenDocumentCalc;
            }
            set
            {
                viewerShowExportToOpenDocumentCalc = value;
            }
		}
		private bool viewerShowExportToOpenDocumentCalc = true;

		/// <summary>
		/// Gets or sets a value indicates that export to CSV file will be allowed.
		/// </summary>
		public bool ViewerShowExportToCsv
        {
            get
            {
                return viewerShowExportToCsv;
            }
            set
            {
                viewerShowExportToCsv = value;
            }
		}
		private bool viewerShowExportToCsv = true;

		/// <summary>
		/// Gets or sets a value indicates that export to DBF file will be allowed.
		/// </summary>
		public bool ViewerShowExportToDbf
        {
            get
            {
                return viewerShowExportToDbf;
            }
            set
            {
                viewerShowExportToDbf = value;
            }
		}
		private bool viewerShowExportToDbf = true;

		/// <summary>
		/// Gets or sets a value indicates that export to XML will be allowed.
		/// </summary>
		public bool ViewerShowExportToXml
        {
            get
            {
                return viewerShowExportToXml;
            }
            set
            {
                viewerShowExportToXml = value;
            }
		}
		private bool viewerShowExportToXml = true;

		/// <summary>
		/// Gets or sets a value indicates that export to DIF file will be allowed.
		/// </summary>
		public bool ViewerShowExportToDif
        {
            get
            {
                return viewerShowExportToDif;
            }
            set
            {
                viewerShowExportToDif = value;
            }
		}
		private bool viewerShowExportToDif = true;

		/// <summary>
		/// Gets or sets a value indicates that export to SYLK file will be allowed.
		/// </summary>
		public bool ViewerShowExportToSylk
        {
            get
            {
                return viewerShowExportToSylk;
            }
            set
            {
                viewerShowExportToSylk = value;
            }
		}
		private bool viewerShowExportToSylk = true;

		/// <summary>
		/// Gets or sets a value indicates that export to BMP file will be allowed.
		/// </summary>
		public bool ViewerShowExportToBmp
        {
            get
            {
                return viewerShowExportToBmp;
            }
            set
            {
                viewerShowExportToBmp = value;
            }
		}
		private bool viewerShowExportToBmp = true;

		/// <summary>
		/// Gets or sets a value indicates that export to GIF file will be allowed.
		/// </summary>
		public bool ViewerShowExportToGif
        {
            get
            {
                return viewerShowExportToGif;
            }
            set
            {
                viewerShowExportToGif = value;
            }
		}
		private bool viewerShowExportToGif = true;

		/// <summary>
		/// Gets or sets a value indicates that export to JPEG file will be allowed.
		/// </summary>
		public bool ViewerShowExportToJpeg
        {
            get
            {
                return viewerShowExportToJpeg;
            }
            set
            {
                viewerShowExportToJpeg = value;
            }
		}
		private bool viewerShowExportToJpeg = true;

		/// <summary>
		/// Gets or sets a value indicates that export to PCX file will be allowed.
		/// </summary>
		public bool ViewerShowExportToPcx
        {
            get
            {
                return viewerShowExportToPcx;
            }
            set
            {
                viewerShowExportToPcx = value;
            }
		}
		private bool viewerShowExportToPcx = true;

		/// <summary>
		/// Gets or sets a value indicates that export to PNG file will be allowed.
		/// </summary>
		public bool ViewerShowExportToPng
        {
            get
            {
                return viewerShowExportToPng;
            }
            set
            {
                viewerShowExportToPng = value;
            }
		}
		private bool viewerShowExportToPng = true;

		/// <summary>
		/// Gets or sets a value indicates that export to TIFF file will be allowed.
		/// </summary>
		public bool ViewerShowExportToTiff
        {
            get
            {
                return viewerShowExportToTiff;
            }
            set
            {
                viewerShowExportToTiff = value;
            }
		}
		private bool viewerShowExportToTiff = true;

		/// <summary>
		/// Gets or sets a value indicates that export to Metafile file will be allowed.
		/// </summary>
		public bool ViewerShowExportToMetafile
        {
            get
            {
                return viewerShowExportToMetafile;
            }
            set
            {
                viewerShowExportToMetafile = value;
            }
		}
		private bool viewerShowExportToMetafile = true;

		/// <summary>
		/// Gets or sets a value indicates that export to SVG file will be allowed.
		/// </summary>
		public bool ViewerShowExportToSvg
        {
            get
            {
                return viewerShowExportToSvg;
            }
            set
            {
                viewerShowExportToSvg = value;
            }
		}
		private bool viewerShowExportToSvg = true;

		/// <summary>
		/// Gets or sets a value indicates that export to SVGZ file will be allowed.
		/// </summary>
		public bool ViewerShowExportToSvgz
        {
            get
            {
                return viewerShowExportToSvgz;
            }
            set
            {
                viewerShowExportToSvgz = value;
            }
		}
		private bool viewerShowExportToSvgz = true;

		/// <summary>
		/// Gets or sets a value indicates that a page orientation will be corrected during printing.
		/// </summary>
		public bool PrintAutoPageOrientation
        {
            get
            {
                return printAutoPageOrientation;
            }
            set
            {
                printAutoPageOrientation = value;
            }
		}
		/// <summary>
		/// Print flags start true and are independent of the export flags above, so disabling an
		/// export format leaves its print flag as it is.
		/// </summary>
		private bool printAutoPageOrientation = true;

		/// <summary>
		/// Gets or sets a value indicates that print to PDF is always allowed.
		/// </summary>
		public bool PrintAllowToPdf
        {
            get
            {
                return printAllowToPdf;
            }
            set
            {
                printAllowToPdf = value;
            }
		}
		private bool printAllowToPdf = true;

		/// <summary>
		/// Gets or sets a value indicates that print to HTML is always allowed.
		/// </summary>
		public bool PrintAllowToHtml
        {
            get
            {
                return printAllowToHtml;
            }
            set
            {
                printAllowToHtml = value;
            }
		}
		private bool printAllowToHtml = true;

		/// <summary>
		/// Gets or sets a value indicates that the main toolbar will be shown, which is located at the top of the viewer.
		/// </summary>
		public bool ViewerShowToolbarMain
        {
            get
            {
                return viewerShowToolbarMain;
            }
            set
            {
                viewerShowToolbarMain = value;
            }

		}
		/// <summary>
		/// All viewer toolbar and button flags start true. Toolbars and the buttons on them are
		/// separate fields, so hiding a toolbar here leaves its buttons' flags unchanged.
		/// </summary>
		private bool viewerShowToolbarMain = true;

		/// <summary>
		/// Gets or sets a value indicates that the toolbar with buttons for navigation, which is located at the bottom of the viewer, will be shown.
		/// </summary>
		public bool ViewerShowToolbarNavigate
        {
            get
            {
                return viewerShowToolbarNavigate;
            }
            set
            {
                viewerShowToolbarNavigate = value;
            }
		}
		private bool viewerShowToolbarNavigate = true;

		/// <summary>
		/// Gets or sets a value indicates that toolbar with changing view buttons, which is located at the bottom of the viewer, will be shown.
		/// </summary>
		public bool ViewerShowToolbarViewMode
        {
            get
            {
                return viewerShowToolbarViewMode;
            }
            set
            {
                viewerShowToolbarViewMode = value;
            }
		}
		private bool viewerShowToolbarViewMode = true;

		/// <summary>
		/// Gets or sets a value indicates that print button, located at the top of the viewer, will be shown.
		/// </summary>
		public bool ViewerShowButtonPrint
        {
            get
            {
                return viewerShowButtonPrint;
            }
            set
            {
                viewerShowButtonPrint = value;
            }
		}
		private bool viewerShowButtonPrint = true;

		/// <summary>
		/// Gets or sets a value indicates that open button, located at the top of the viewer, will be shown.
		/// </summary>
		public bool ViewerShowButtonOpen
        {
            get
            {
                return viewerShowButtonOpen;
            }
            set
            {
                viewerShowButtonOpen = value;
            }
		}
		private bool viewerShowButtonOpen = true;

		/// <summary>
		/// Gets or sets a value indicates that save button, located at the top of the viewer, will be shown.
		/// </summary>
		public bool ViewerShowButtonSave
        {
            get
            {
                return viewerShowButtonSave;
            }
            set
            {
                viewerShowButtonSave = value;
            }
		}
		private bool viewerShowButtonSave = true;

		/// <summary>
		/// Gets or sets a value indicates that bookmarks button, located at the top of the viewer, will be shown.
		/// </summary>
		public bool ViewerShowButtonBookmarks
        {
            get
            {
                return viewerShowButtonBookmarks;
            }
            set
            {
                viewerShowButtonBookmarks = value;
            }
		}
		private bool viewerShowButtonBookmarks = true;

		/// <summary>
		/// Gets or sets a value indicates that button to show parameters panel, located at the top of the viewer, will be shown.
		/// </summary>
		public bool ViewerShowButtonParameters
        {
            get
            {
                return viewerShowButtonParameters;
            }
            set
            {
                viewerShowButtonParameters = value;
            }
		}
		private bool viewerShowButtonParameters = true;

		/// <summary>
		/// Gets or sets a value indicates that the panel, where the parameters are located, will be shown.
		/// </summary>
		public bool ViewerShowPanelParameters
        {
            get
            {
                return viewerShowPanelParameters;
            }
            set
            {
                viewerShowPanelParameters = value;
            }
		}
		/// <summary>
		/// The parameters panel flag is separate from the parameters button flag above, and both
		/// start true.
		/// </summary>
		private bool viewerShowPanelParameters = true;

		/// <summary>
		/// Gets or sets a value indicates that the button "Thumbnails" which, is located at the top of the viewer, will be shown.
		/// </summary>
		public bool ViewerShowButtonThumbnails
        {
            get
            {
                return viewerShowButtonThumbnails;
            }
            set
            {
                viewerShowButtonThumbnails = value;
            }
		}
		private bool viewerShowButtonThumbnails = true;

		/// <summary>
		/// Gets or sets a value indicates that find button, located at the top of the viewer, will be shown.
		/// </summary>
		public bool ViewerShowButtonFind
        {
            get
            {
                return viewerShowButtonFind;
            }
            set
            {
                viewerShowButtonFind = value;
            }
		}
		private bool viewerShowButtonFind = true;

		/// <summary>
		/// Gets or sets a value indicates that fullscreen button, located at the top of the viewer, will be shown.
		/// </summary>
		public bool ViewerShowButtonFullScreen
        {
            get
            {
                return viewerShowButtonFullScreen;
            }
            set
            {
                viewerShowButtonFullScreen = value;
            }
		}
		private bool viewerShowButtonFullScreen = true;

		/// <summary>
		/// Gets or sets a value indicates that button to show the first page, located at the bottom of the viewer, will be shown.
		/// </summary>
		public bool ViewerShowButtonFirstPage
        {
            get
            {
                return viewerShowButtonFirstPage;
            }
            set
            {
                viewerShowButtonFirstPage = value;
            }
		}
		private bool viewerShowButtonFirstPage = true;

		/// <summary>
		/// Gets or sets a value indicates that button to show the previous page, located at the bottom of the viewer, will be shown.
		/// </summary>
		public bool ViewerShowButtonPreviousPage
        {
            get
            {
                return viewerShowButtonPreviousPage;
            }
            set
            {
                viewerShowButtonPreviousPage = value;
            }
		}
		private bool viewerShowButtonPreviousPage = true;

		/// <summary>
		/// Gets or sets a value indicates that to go to a page located at the bottom of the viewer button, will be shown.
		/// </summary>
		public bool ViewerShowButtonGoToPage
        {
            get
            {
                return viewerShowButtonGoToPage;
            }
            set
            {
                viewerShowButtonGoToPage = value;
            }
		}
		private bool viewerShowButtonGoToPage = true;

		/// <summary>
		/// Gets or sets a value indicates that button to show the next page, located at the bottom of the viewer, will be shown.
		/// </summary>
		public bool ViewerShowButtonNextPage
        {
            get
            {
                return viewerShowButtonNextPage;
            }
            set
            {
                viewerShowButtonNextPage = value;
            }
		}
		private bool viewerShowButtonNextPage = true;

		/// <summary>
		/// Gets or sets a value indicates that button to show the last page, located at the bottom of the viewer, will be shown.
		/// </summary>
		public bool ViewerShowButtonLastPage
        {
            get
            {
                return viewerShowButtonLastPage;
            }
            set
            {
                viewerShowButtonLastPage = value;
            }
		}
		private bool viewerShowButtonLastPage = true;

		/// <summary>
		/// Gets or sets a value indicates that mode of showing only one page, which located at the bottom of the viewer, will be shown.
		/// </summary>
		public bool ViewerShowButtonPageViewModeSingle
        {
            get
            {
                return viewerShowButtonPageViewModeSingle;
            }
            set
            {
                viewerShowButtonPageViewModeSingle = value;
            }
		}
		private bool viewerShowButtonPageViewModeSingle = true;

		/// <summary>
		/// Gets or sets a value indicates that mode of review continuous pages, which located at the bottom of the viewer, will be shown.
		/// </summary>
		public bool ViewerShowButtonPageViewModeContinuous
        {
            get
            {
                return viewerShowButtonPageViewModeContinuous;
            }
            set
            {
                viewerShowButtonPageViewModeContinuous = value;
            }
		}
		private bool viewerShowButtonPageViewModeContinuous = true;

		/// <summary>
		/// Gets or sets a value indicates that mode of review the several pages in a row, which located at the bottom of the viewer, will be shown.
		/// </summary>
		public bool ViewerShowButtonPageViewModeMultiple
        {
            get
            {
                return viewerShowButtonPageViewModeMultiple;
            }
            set
            {
                viewerShowButtonPageViewModeMultiple = value;
            }
		}
		private bool viewerShowButtonPageViewModeMultiple = true;

		/// <summary>
		/// Named values for the int Zoom option. The numbering skips 2, so the values are not a
		/// contiguous range. Compare against these constants rather than relying on their order or
		/// spacing.
		/// </summary>
		public sealed class ZoomMode
		{
			/// <summary>
			/// Matches the zero default of the zoom field, so an options object that never sets
			/// Zoom reads as ZoomMode.Default.
			/// </summary>
			public const int Default = 0;
			public const int OnePage = 1;
			public const int PageWidth = 3;
			public const int PageHeight = 4;
		}

		/// <summary>
		/// Defines a mode of saveing the report file.
		/// </summary>
		public enum SaveMode
		{
			/// <summary>
			/// The saving will perform automaticaly.
			/// </summary>
			Hidden,

			/// <summary>
			/// The saving will perform with save file dialog.
			/// </summary>
			Visible,

			/// <summary>
			/// Members take implicit values in declaration order (Hidden 0, Visible 1, this one 2).
			/// Reordering or inserting members changes what any mode already stored as an int
			/// means.
			/// </summary>
			NewWindow
		}
	}
}

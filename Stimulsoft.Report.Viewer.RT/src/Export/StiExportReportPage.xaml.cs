/*
 * Page that lists the available export formats grouped by category inside a SemanticZoom. On
 * navigation it takes the report, fills a CollectionViewSource from StiExportData and gives the
 * group headers to the zoomed-out view. Clicking an item maps its format to a new export service,
 * wraps it in StiExportDocumentViewerCommand and passes it to an AddCommand method found by
 * reflection. It also provides the static progress ring helpers that setup pages call in pairs on
 * the same grid.
 */
using System;
using Stimulsoft.Base.Localization;
using Stimulsoft.Base.RT.Extensions;
using Stimulsoft.Report.Export;
using Stimulsoft.Report.Viewer.RT.Commands;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Automation;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Media.Imaging;
using Windows.UI.Xaml.Navigation;
using Stimulsoft.Helper.RT;
using Stimulsoft.Helper.RT.Controls;
using Stimulsoft.Helper.RT.PageNavigation;
using Stimulsoft.Helper.RT.ResourcesHelper;

namespace Stimulsoft.Report.Viewer.RT.Export
{
    public sealed partial class StiExportReportPage : StiPageNavigation
    {
        #region Fields
        private StiReport _report;
        #endregion

        #region Properties
        public StiExportReportPage()
        {
            this.StiInitializeComponent();
        }

        protected override Grid RootGrid => this.gridRoot;
        protected override string HeaderText => StiLocalization.Get("NavigatorRT", "PageExportReport");
        #endregion

        #region Methods
        private void StiInitializeComponent()
        {
            if (this._contentLoaded) return;
            this._contentLoaded = true;

            Application.LoadComponent(this, new Uri("ms-appx:///Stimulsoft.Report.Viewer.RT/Export/StiExportReportPage.xaml"), ComponentResourceLocation.Nested);

            this.cvs1 = (CollectionViewSource)this.FindName("cvs1");
            this.gridRoot = (Grid)this.FindName("gridRoot");
            this.semanticZoom = (SemanticZoom)this.FindName("semanticZoom");
            this.gridView = (GridView)this.FindName("gridView");
            this.itemsGrid = (GridView)this.FindName("itemsGrid");
        }

        internal static void ShowProgressRing(Grid grid)
        {
            // The loading control is added to row 1 as the last child, which is what
            // HideProgressRing depends on. It starts hidden, so it is shown first.
            var loadingControl = new StiLoadingControl();
            loadingControl.Show();
            grid.Children.AddToGrid(loadingControl, 1);
        }

        /// <summary>
        /// Removes a child only when the last child is a loading control, so a ring followed by
        /// another child stays in place.
        /// </summary>
        internal static void HideProgressRing(Grid grid)
        {
            if (grid.Children[grid.Children.Count - 1] is StiLoadingControl)
            {
                grid.Children.RemoveAt(grid.Children.Count - 1);
            }
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);

            // The navigation parameter must be the report itself, unlike the setup page, which
            // expects an array.
            this._report = (StiReport)e.Parameter;
            this.cvs1.Source = StiExportData.GetGroupsByCategory();
            ((ListViewBase)this.semanticZoom.ZoomedOutView).ItemsSource = this.cvs1.View.CollectionGroups;
        }

        protected override void Dispose()
        {
            base.Dispose();

            this.cvs1 = null;
            this.gridView = null;
            this.itemsGrid = null;
            this.semanticZoom = null;
            this.gridRoot = null;
            this.Content = null;
        }
        #endregion

        #region Handlers
        private void ItemsGridItemClick(object sender, ItemClickEventArgs e)
        {
            var item = e.ClickedItem as StiExportItem;

            if (item == null) return;

            IStiViewerCommand command = null;

            // Ten formats are mapped; any other format leaves command null, so nothing is
            // dispatched.
            switch (item.Id)
            {
                case StiExportFormat.Text:
                    command = new StiExportDocumentViewerCommand(new StiTxtExportService());

                    break;
                case StiExportFormat.Ppt2007:
                    command = new StiExportDocumentViewerCommand(new StiPpt2007ExportService());

                    break;
                case StiExportFormat.Html:
                    command = new StiExportDocumentViewerCommand(new StiHtmlExportService());

                    break;
                case StiExportFormat.Word2007:
                    command = new StiExportDocumentViewerCommand(new StiWord2007ExportService());

                    break;
                case StiExportFormat.Excel:
                    command = new StiExportDocumentViewerCommand(new StiExcelExportService());

                    break;
                case StiExportFormat.ExcelXml:
                    command = new StiExportDocumentViewerCommand(new StiExcelXmlExportService());

                    break;
                case StiExportFormat.Excel2007:
                    command = new StiExportDocumentViewerCommand(new StiExcel2007ExportService());

                    break;
                case StiExportFormat.Csv:
                    command = new StiExportDocumentViewerCommand(new StiCsvExportService());

                    break;
                case StiExportFormat.Dbf:
                    command = new StiExportDocumentViewerCommand(new StiDbfExportService());

                    break;
                case StiExportFormat.Pdf:
                    command = new StiExportDocumentViewerCommand(new StiPdfExportService());

                    break;
                default:
                    break;
            }

            var isNavigate = false;

            if (command != null)
            {
                var viewerHelperCommandType = StiResourcesOptions.ViewerHelperCommandType;

                // GetMethod finds a public method by name, and Invoke with a null target calls it
                // as a static method, passing the command as its only argument.
                var addCommand = viewerHelperCommandType.GetMethod("AddCommand");
                addCommand.Invoke(null, new object[] {command});
                isNavigate = true;
            }

            // True is passed only when a command was handed to AddCommand.
            this.LockGoBack(isNavigate);
        }
        #endregion
    }
}

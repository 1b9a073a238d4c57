/*
 * Connects a rendered report to the Windows print system. RegisterForPrinting creates a
 * PrintDocument and subscribes to its pagination, preview and add-pages events and to the view's
 * PrintTaskRequested. It must run before PrintAsync opens the print UI, and UnregisterForPrinting
 * removes those handlers. When a print task is requested, the first rendered page sets paper size
 * and orientation. Each previewed or printed page is drawn onto a Canvas and turned -90 degrees
 * when its orientation differs from the paper's. Pages come from the viewer control's report when
 * a control was given, otherwise from the report passed in.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Stimulsoft.Base.RT;
using Stimulsoft.Base.RT.Extensions;
using System.Runtime.InteropServices.WindowsRuntime;
using Stimulsoft.Base.Drawing;
using Stimulsoft.Report;
using Stimulsoft.Report.Components;
using Stimulsoft.Report.Dictionary;
using Stimulsoft.Report.RT.Helpers;
using Stimulsoft.Report.Viewer.RT.Helpers;
using Windows.Foundation;
using Windows.Graphics.Printing;
using Windows.UI.Popups;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Printing;
using Windows.UI.ViewManagement;
using Sti = Stimulsoft.Report.RT;


namespace Stimulsoft.Report.Viewer.RT.Print
{
	public sealed class StiPrintReport
	{
		#region Fields
        /// <summary>
        /// Each constructor sets only one of these two; every method takes pages from
        /// viewerControl.Report when the control is non-null, else from report.
        /// </summary>
        private readonly StiViewerControl viewerControl;
        private readonly StiReport report;
        /// <summary>
        /// Created by RegisterForPrinting and cleared by UnregisterForPrinting, so the event
        /// handlers need registration first.
        /// </summary>
        private PrintDocument printDocument;
        private IPrintDocumentSource printDocumentSource;
        /// <summary>
        /// Written at pagination and read by GetPrintPreviewPage to decide rotation; stays Portrait
        /// until the first pagination.
        /// </summary>
        private StiPageOrientation lastOrientation = StiPageOrientation.Portrait;
        #endregion

		#region Methods
        /// <summary>
        /// Each call builds a new document, whose source is handed to the print task when the
        /// system asks for it.
        /// </summary>
        public void RegisterForPrinting()
        {
            this.printDocument = new PrintDocument();
            this.printDocumentSource = this.printDocument.DocumentSource;
            this.printDocument.Paginate += CreatePrintPreviewPages;
            this.printDocument.GetPreviewPage += GetPrintPreviewPage;
            this.printDocument.AddPages += AddPrintPages;
            PrintManager printMan = PrintManager.GetForCurrentView ();            
            printMan.PrintTaskRequested += PrintTaskRequested;
        }
        
        /// <summary>
        /// The view's PrintTaskRequested handler is removed even when no document exists.
        /// </summary>
        public void UnregisterForPrinting()
        {
            if (printDocument != null)
            {
                printDocument.Paginate -= CreatePrintPreviewPages;
                printDocument.GetPreviewPage -= GetPrintPreviewPage;
                printDocument.AddPages -= AddPrintPages;
                printDocument = null;
            }

            PrintManager printMan = PrintManager.GetForCurrentView ();
            printMan.PrintTaskRequested -= PrintTaskRequested;
        }

        public async Task PrintAsync()
        {
            // In the snapped view state nothing happens and the task completes without showing the
            // print UI.
            if (ApplicationView.Value != ApplicationViewState.Snapped)
            {                
                await PrintManager.ShowPrintUIAsync ();                                    
            }            
        }
        
        void PrintTaskRequested(PrintManager sender, PrintTaskRequestedEventArgs e)
		{
            PrintTask printTask = e.Request.CreatePrintTask ("Stimulsoft Report.WinRT",            
		        sourceRequested =>
		        {
                    sourceRequested.SetSource (printDocumentSource);
                });
            // Paper setup uses only the first rendered page, so at least one page must be
            // rendered.
            StiPage page = viewerControl == null ? report.RenderedPages[0] : viewerControl.Report.RenderedPages[0];

            // Landscape is only the starting value; it is passed by ref so the helper can replace
            // it before it is copied into the options.
            var orientation = PrintOrientation.Landscape;
            printTask.Options.MediaSize = System.Drawing.Printing.PaperSize.GetPrintMediaSize (StiRoundHelper.GetPaintRectangle (page, true), ref orientation);
            printTask.Options.Orientation = orientation;
		    var displayedOptions = printTask.Options.DisplayedOptions;
            // Shows the paper size choice in the print dialog, adding it only once so the option
            // list holds no duplicate.
            if (!displayedOptions.Contains (StandardPrintTaskOptions.MediaSize))
		        displayedOptions.Add (StandardPrintTaskOptions.MediaSize);
		}
        void CreatePrintPreviewPages(object sender, PaginateEventArgs e)
        {
            PrintTaskOptions printTaskOptions = e.PrintTaskOptions;
            // The chosen paper orientation: a page of the other orientation is turned.
            lastOrientation = printTaskOptions.Orientation == PrintOrientation.Landscape ? StiPageOrientation.Landscape : StiPageOrientation.Portrait;
            int pageCount = viewerControl == null ? report.RenderedPages.Count : viewerControl.Report.RenderedPages.Count;

            // The count equals the number of rendered pages, whatever the chosen options.
            this.printDocument.SetPreviewPageCount (pageCount, PreviewPageCountType.Intermediate);
        }
        
        void GetPrintPreviewPage(object sender, GetPreviewPageEventArgs e)
        {
            // PageNumber is 1-based, so page 1 reads RenderedPages[0].
            StiPage page = viewerControl == null ? report.RenderedPages[e.PageNumber - 1] : viewerControl.Report.RenderedPages[e.PageNumber - 1];

            RectangleD rect = StiRoundHelper.GetPaintRectangle (page, false);

            var panel = new Canvas
            {
                VerticalAlignment = VerticalAlignment.Center,
                HorizontalAlignment = HorizontalAlignment.Center,
                Width = rect.Width,
                Height = rect.Height
            };

            // Components are drawn first, then the background brush and page visuals are applied
            // to the same canvas.
            StiViewerControl.DrawComponents(panel, page, 0, 0);
            panel.Background = page.Brush.ToWinRTBrushWithoutTransparency ();            
            StiPageVisualHelper.DrawPage (panel, page);

            var contentGrid = new Grid ();
            contentGrid.Children.Add (panel);

            // For example, a portrait page on landscape paper is turned -90 degrees about the
            // grid's centre.
            if (lastOrientation != page.Orientation)
            {
                var rotate = new RotateTransform ();
                rotate.Angle = -90;
                contentGrid.RenderTransform = rotate;
                contentGrid.RenderTransformOrigin = new Windows.Foundation.Point (0.5, 0.5);
            }

            this.printDocument.SetPreviewPage(e.PageNumber, contentGrid);
        }

        void AddPrintPages(object sender, AddPagesEventArgs e)
        {
            #region Print Only scal="false"
            // The size of the first page description is used for every printed page.
            Size printingSize = e.PrintTaskOptions.GetPageDescription (0).PageSize;
            var pages = viewerControl == null ? report.RenderedPages : viewerControl.Report.RenderedPages;

            for (int i = 0; i < pages.Count; i++)
            {
                StiPage page = pages[i];

                RectangleD rect = StiRoundHelper.GetPaintRectangle (page, false);
                var panel = new Canvas
                {
                    VerticalAlignment = VerticalAlignment.Center,
                    HorizontalAlignment = HorizontalAlignment.Center,
                    Width = rect.Width,
                    Height = rect.Height
                };

                StiViewerControl.DrawComponents(panel, page, 0, 0);
                StiPageVisualHelper.DrawPage (panel, page);
                panel.Background = page.Brush.ToWinRTBrushWithoutTransparency ();

                // Same mapping as in preview; both places must change together or preview
                // and printout will disagree on which pages are turned.
                StiPageOrientation pageOrientation = e.PrintTaskOptions.Orientation == PrintOrientation.Landscape ? StiPageOrientation.Landscape : StiPageOrientation.Portrait;
                // Here the canvas itself is rotated, while in preview the wrapping grid is.
                if (pageOrientation != page.Orientation)
                {
                    var rotate = new RotateTransform ();
                    rotate.Angle = -90;
                    panel.RenderTransform = rotate;
                    panel.RenderTransformOrigin = new Windows.Foundation.Point (0.5, 0.5);
                }
                // The grid takes the printable page size, and the canvas is centred inside it by
                // its alignment.
                Grid grid = new Grid ();
                grid.Width = printingSize.Width;
                grid.Height = printingSize.Height;
                grid.Children.Add (panel);                
                this.printDocument.AddPage (grid);
            }
            #endregion
            
            // Tells the print system that all pages are added, so it has to follow the loop.
            this.printDocument.AddPagesComplete();
        }
		#endregion

		public StiPrintReport(StiViewerControl viewerControl)
		{
            // Rejecting null keeps the rule that one page source is always present.
            if (viewerControl == null) throw new Exception("Parameter 'viewerControl' is null");

            this.viewerControl = viewerControl;
		}

        public StiPrintReport(StiReport report)
        {
            if (report == null) throw new Exception("Parameter 'report' is null");

            this.report = report;
        }
	}
}

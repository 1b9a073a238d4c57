/*
 * Hosts one rendered report page inside the base border and tracks which page it shows and whether
 * content is present. ShowPageContent installs a prepared canvas and marks the page as loaded,
 * while ShowEmptyPageContent clears the page reference and drops the canvas unless a load is
 * marked as pending. UpdateVisualComponent swaps a single component's element on the current
 * canvas without rebuilding the page. DestLeft and DestTop hold the page's placement for hit
 * testing, kept apart from the animated transform.
 */
using System.Linq;
using Windows.Foundation;
using Windows.UI;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media;
using Stimulsoft.Report.Components;
using Stimulsoft.Report.RT.Helpers;
using Stimulsoft.Report.RT.VisualComponents.Viewer;

namespace Stimulsoft.Report.Viewer.RT.Viewer.Visuals
{
    internal sealed class StiPageVisual : StiVisual
    {
        public StiPage Page
        {
            get { return _page; }
        }

        public bool PageLoading
        {
            get { return _pageLoading; }
        }

        public bool IsContentPresent
        {
            get { return _isContentPresent; }
        }

        internal void ResetPage()
        {
            _page = null;
        }

        public void UpdateVisualComponent(StiComponent comp)
        {
            var canvas = BorderInternal.Child as Canvas;
            // Nothing happens when the component belongs to another page than the one shown, or
            // when no canvas has been installed yet.
            if (_page != comp.Page || canvas == null) return;
            // Elements are matched by reference against the Comp of each viewer element on the
            // canvas.
            var findVisualComp = canvas.Children.FirstOrDefault(r => r is IStiViewerComponentVisual && ((IStiViewerComponentVisual)r).Comp == comp);
            // The index and place are kept so the replacement is inserted at the same z-order position,
            // where its containers put it.
            var index = canvas.Children.IndexOf(findVisualComp);
            canvas.Children.Remove(findVisualComp);
            // The replacement takes the old element's left and top, so only its content changes,
            // not its place.
            var newElm = StiVisualComponentHelper.GetViewerVisualComponent(comp);
            Canvas.SetLeft(newElm, Canvas.GetLeft(findVisualComp));
            Canvas.SetTop(newElm, Canvas.GetTop(findVisualComp));
            canvas.Children.Insert(index, newElm);
        }

        public void ShowPageContent(Canvas canvas, StiPage pg)
        {
            BorderInternal.Child = canvas;
            _page = pg;
            _pageLoading = false;
            _isContentPresent = true;
        }

        public void ShowEmptyPageContent()
        {
            _page = null;
            // The current canvas is removed only when no load is marked as pending.
            if (!_pageLoading)
            {
                BorderInternal.Child = null;
                _pageLoading = false;
            }
            _isContentPresent = false;
        }

        private bool _pageLoading = false;
        private bool _isContentPresent = false;
        private StiPage _page;

        internal bool InputHitTest(Point p)
        {
            // All four edges count as inside; with DestLeft 10 and Width 600, any X from 10 to 610
            // hits.
            return p.X >= DestLeft & p.X <= DestLeft + Width & p.Y >= DestTop & p.Y <= DestTop + Height;
        }

        protected override void InitBorder()
        {
            BorderInternal.Background = global::Windows.UI.Xaml.Media.Brushes.White;
            BorderInternal.BorderBrush = new SolidColorBrush(Colors.Gold);
            BorderInternal.BorderThickness = new Windows.UI.Xaml.Thickness(3);
        }
        internal double DestLeft;
        internal double DestTop;
        internal StiVisualPagePosition PagePosition = StiVisualPagePosition.Root;

        public StiPageVisual()
        {
	        // Uses the base TranslateTransform for rendering; 600 by 800 is the size until an
	        // AnimateTo call sets width and height.
	        RenderTransform = Transform;
            Width = 600;
            Height = 800;
        }
    }
}

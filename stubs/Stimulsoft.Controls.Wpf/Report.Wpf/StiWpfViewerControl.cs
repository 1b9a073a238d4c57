// Stand-in for the vendor's WPF report viewer: a main tool bar (Open, Close), the rendered pages of its report
// (at 100% or fitted to the width, as ZoomMode says), and the view-mode and page tool bars, empty here.
// Open loads a document or template of the stand-in (a template is rendered) and raises ReportOpened.
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Microsoft.Win32;
using Stimulsoft.Base.Localization;
using Stimulsoft.Report.Viewer;
using Stimulsoft.Report.Wpf.Events;

namespace Stimulsoft.Report.Wpf
{
    public class StiWpfViewerControl : DockPanel, IDisposable
    {
        readonly Button buttonOpen = new Button { Margin = new Thickness(2), Padding = new Thickness(6, 2, 6, 2) };
        readonly Button buttonClose = new Button { Margin = new Thickness(2), Padding = new Thickness(6, 2, 6, 2) };
        readonly StackPanel pages = new StackPanel();
        readonly ScrollViewer scrollViewer = new ScrollViewer { HorizontalScrollBarVisibility = ScrollBarVisibility.Auto, Background = Brushes.LightGray };
        StiReport report;
        StiZoomMode zoomMode;

        public StiWpfViewerControl()
        {
            MainToolBar = ToolBar(Dock.Top, buttonOpen, buttonClose);
            // Below the 40 pixels that a borderless host window (001's) keeps as its title bar.
            MainToolBar.Padding = new Thickness(0, 40, 0, 0);
            var footer = new DockPanel();
            SetDock(footer, Dock.Bottom);
            ViewModeToolBar = ToolBar(Dock.Left);
            PageControlToolBar = ToolBar(Dock.Right);
            footer.Children.Add(ViewModeToolBar);
            footer.Children.Add(PageControlToolBar);
            Children.Add(MainToolBar);
            Children.Add(footer);
            scrollViewer.Content = pages;
            Children.Add(scrollViewer);

            buttonOpen.Click += (sender, e) => Open();
            buttonClose.Click += (sender, e) => Window.GetWindow(this)?.Close();
            scrollViewer.SizeChanged += (sender, e) => ApplyZoom();
            Localize();
        }

        static Border ToolBar(Dock dock, params UIElement[] items)
        {
            var panel = new StackPanel { Orientation = Orientation.Horizontal };
            foreach (var item in items) panel.Children.Add(item);
            var toolBar = new Border { Child = panel, Background = Brushes.WhiteSmoke, BorderBrush = Brushes.LightGray, BorderThickness = new Thickness(1) };
            SetDock(toolBar, dock);
            return toolBar;
        }

        public Border MainToolBar { get; }
        public Border ViewModeToolBar { get; }
        public Border PageControlToolBar { get; }

        public bool ShowClose
        {
            get => buttonClose.Visibility == Visibility.Visible;
            set => buttonClose.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>The stand-in viewer has no edit command; the flag is only kept.</summary>
        public bool UseDesignerWinFormsForEditReport { get; set; }

        public StiZoomMode ZoomMode
        {
            get => zoomMode;
            set
            {
                zoomMode = value;
                ApplyZoom();
            }
        }

        public StiReport Report
        {
            get => report;
            set
            {
                report = value;
                Refresh();
            }
        }

        public event EventHandler<StiReportOpenedInViewerEventArgs> ReportOpened;

        public void Localize()
        {
            buttonOpen.Content = StiLocalization.Get("Buttons", "Open");
            buttonClose.Content = StiLocalization.Get("Buttons", "Close");
            Refresh();
        }

        /// <summary>Draws the report's rendered pages again.</summary>
        public void Refresh()
        {
            pages.Children.Clear();
            var rendered = report?.RenderedPages;
            if (rendered != null)
                foreach (var page in rendered) pages.Children.Add(StiPageView.Create(page));
            ApplyZoom();
        }

        public void InvokePageFirst() => scrollViewer.ScrollToTop();

        void ApplyZoom()
        {
            var widest = report?.RenderedPages.Select(p => p.Width + 18).DefaultIfEmpty(0).Max() ?? 0;
            var scale = zoomMode == StiZoomMode.PageWidth && widest > 0 && scrollViewer.ViewportWidth > 0 ? scrollViewer.ViewportWidth / widest : 1;
            pages.LayoutTransform = new ScaleTransform(scale, scale);
        }

        void Open()
        {
            var dialog = new OpenFileDialog { Filter = "Documents and templates|*.mdc;*.mrt|All files|*.*" };
            if (dialog.ShowDialog(Window.GetWindow(this)) != true) return;
            var opened = new StiReport().Load(dialog.FileName);
            if (!opened.IsRendered) opened.Render();
            Report = opened;
            ReportOpened?.Invoke(this, new StiReportOpenedInViewerEventArgs(dialog.FileName));
        }

        public void Dispose()
        {
            report = null;
            pages.Children.Clear();
        }
    }
}

namespace Stimulsoft.Report.Wpf.Events
{
    public class StiReportOpenedInViewerEventArgs : EventArgs
    {
        public StiReportOpenedInViewerEventArgs(string fileName)
        {
            FileName = fileName;
        }

        public string FileName { get; }
    }
}

/*
 * Lets the user browse a report's bookmark tree one level at a time and pick a bookmark to jump
 * to. When navigated to, the page receives the report, seeds the path list with the report's root
 * bookmark and shows that root's children in the grid. Next pushes the selected bookmark onto the
 * path and shows its children. Back pops the last entry and shows the parent level again. Select
 * appends the chosen bookmark and queues a viewer command that carries the whole path. Button
 * states follow the grid selection, which guards the preconditions of Back and Next.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Stimulsoft.Base.Localization;
using Stimulsoft.Helper.RT;
using Stimulsoft.Helper.RT.Controls;
using Stimulsoft.Helper.RT.PageNavigation;
using Stimulsoft.Report;
using Stimulsoft.Report.Viewer.RT.Commands;
using Stimulsoft.Report.Viewer.RT.Helpers;
using Stimulsoft.Report.Components;
using Windows.ApplicationModel;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Automation;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Navigation;

namespace Stimulsoft.Report.Viewer.RT.Bookmarks
{
    internal sealed partial class StiBookmarksPage : StiPageNavigation
    {
        #region Fields

        /// <summary>
        /// Path from the report's root bookmark down to the level being browsed. Index 0 is the
        /// root, and while browsing the last entry is the level whose children fill the grid.
        /// </summary>
        private readonly List<StiBookmark> _steps = new List<StiBookmark>();
        private StiReport _report;

        #endregion
        #region Properties

        protected override Grid RootGrid
        {
            get
            {
                return gridRoot;
            }
        }

        protected override string HeaderText
        {
            get
            {
                return StiLocalization.Get("FormViewer", "Bookmarks");
            }
        }

        #endregion
        #region c-tor

        public StiBookmarksPage()
        {
            this.StiInitializeComponent();

            // In the designer only the XAML is loaded; localization and theming are skipped.
            if (DesignMode.DesignModeEnabled)
                return;

            this.Localize();
            this.InitTheme();
        }

        #endregion
        #region Methods.Override

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);
            // The navigation parameter must be a StiReport; any other type throws on this cast.
            _report = (StiReport)e.Parameter;
            _steps.Add(_report.Bookmark);
            this.BuildBookmark(_report.Bookmark);
        }

        #endregion
        #region Methods.Private

        private void StiInitializeComponent()
        {
            if (_contentLoaded)
                return;

            _contentLoaded = true;
            Application.LoadComponent(this, new Uri("ms-appx:///Stimulsoft.Report.Viewer.RT/Bookmarks/StiBookmarksPage.xaml"), ComponentResourceLocation.Nested);
            this.appBar = (AppBar)this.FindName("appBar");
            this.buttonBack = (StiButton)this.FindName("buttonBack");
            this.buttonNext = (StiButton)this.FindName("buttonNext");
            this.buttonSelect = (StiButton)this.FindName("buttonSelect");
            this.gridRoot = (Grid)this.FindName("gridRoot");
            this.itemGridView = (GridView)this.FindName("itemGridView");
            this.appBarPanel = (StackPanel)this.FindName("appBarPanel");
        }

        private void BuildBookmark(StiBookmark bookmark)
        {
            var data = new ObservableCollection<StiBookmarkData>();
            // A null bookmark yields an empty grid rather than an exception.
            if (bookmark != null)
            {
                foreach (StiBookmark child in bookmark.Bookmarks)
                {
                    data.Add(new StiBookmarkData(child));
                }
            }
            this.itemGridView.SelectionChanged += this.ItemGridViewSelectionChanged;
            this.itemGridView.ItemsSource = data;
        }

        private void InitTheme()
        {
            this.appBar.Background = StiStoreColors.AppBarBackground;
            this.appBar.BorderBrush = StiStoreColors.HeaderBrush;
            this.appBarPanel.Children.Insert(2, StiStoreColors.CreateVerticalSeparator());
        }

        protected override void Dispose()
        {
            base.Dispose();
            this.BottomAppBar = null;
            this.appBar = null;
            this.buttonBack = null;
            this.buttonNext = null;
            this.buttonSelect = null;
            this.itemGridView = null;
            this.gridRoot = null;
            this.Content = null;
        }

        private void Localize()
        {
            // Accessible names reuse the wizard captions with the '< ' and ' >' arrow text
            // removed.
            AutomationProperties.SetName(this.buttonBack, StiLocalization.GetEx("Wizards", "ButtonBack").Replace("< ", string.Empty));
            AutomationProperties.SetName(this.buttonNext, StiLocalization.GetEx("Wizards", "ButtonNext").Replace(" >", string.Empty));
            AutomationProperties.SetName(this.buttonSelect, "Select");
        }

        #endregion
        #region Handlers

        private void ItemGridViewSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // All buttons start disabled and are re-enabled only as the selection allows. Next
            // needs a bookmark with children, and Back needs at least one level above the root in
            // the path.
            this.buttonBack.IsEnabled = this.buttonNext.IsEnabled = this.buttonSelect.IsEnabled = false;
            var selected = this.itemGridView.SelectedItem as StiBookmarkData;
            if (selected != null)
            {
                this.buttonSelect.IsEnabled = true;
                if (selected.Bookmark.Bookmarks.Count > 0)
                    this.buttonNext.IsEnabled = true;
                this.buttonBack.IsEnabled = (_steps.Count > 1);
                this.appBar.IsOpen = true;
            }
            else
            {
                this.appBar.IsOpen = false;
            }
        }

        private void ButtonBackClick(object sender, RoutedEventArgs e)
        {
            // Indexing Count - 2 relies on Back being enabled only when the path holds more than
            // one entry. For example, with a path of root, A, B the grid shows B's children; Back
            // drops B and rebuilds A's level.
            StiBookmark parent = _steps[_steps.Count - 2];
            _steps.RemoveAt(_steps.Count - 1);
            this.BuildBookmark(parent);
        }

        private void ButtonNextClick(object sender, RoutedEventArgs e)
        {
            // Next is enabled only while a StiBookmarkData is selected, so this cast has an item
            // to work with.
            var selected = (StiBookmarkData) this.itemGridView.SelectedItem;
            _steps.Add(selected.Bookmark);
            this.BuildBookmark(selected.Bookmark);
        }

        private void ButtonSelectClick(object sender, RoutedEventArgs e)
        {
            var selected = (StiBookmarkData)this.itemGridView.SelectedItem;
            // The command receives this path list itself, ending at the chosen bookmark, and
            // resolves the target from that last entry; going back is locked afterwards.
            _steps.Add(selected.Bookmark);

            StiViewerHelperInternal.Command.AddCommand(new StiGotoBookmarkViewerCommand(_steps));
            this.LockGoBack(true);
        }

        #endregion
    }
}

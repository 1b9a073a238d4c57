/*
 * Base page that, on each navigation to it, builds a header with a back button and title plus a
 * gradient background shape inside the grid a subclass supplies, and tears things down when
 * navigated away. Navigation helpers look up the root frame and either go back or navigate to a
 * page type. Some of them wrap the move in static Lock/Unlock calls, found by reflection on a
 * viewer or designer helper type. A size-change handler swaps in a placeholder control while the
 * view is snapped and restores the title, background and app bars afterwards. OnNavigatedTo must
 * create the title and background path before that handler runs, and Dispose makes the handler
 * ignore later events.
 */
using System;
using System.Collections.Generic;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Navigation;
using Windows.UI.Xaml.Shapes;
using Windows.UI.Popups;
using Windows.Foundation;
using Windows.ApplicationModel.Resources;
using System.Reflection;
using Stimulsoft.Base.RT.Extensions;
using Stimulsoft.Helper.RT.Helpers;
using Stimulsoft.Helper.RT.SettingsPane;
using Windows.UI.ViewManagement;
using Stimulsoft.Helper.RT.Controls;
using Windows.UI.Core;

namespace Stimulsoft.Helper.RT.PageNavigation
{
    public abstract class StiPageNavigation : Page
    {
        #region Fields
        private Path _backPath;
        private Grid _headerGrid;
        private TextBlock _pageTitle;
        private StiNotSupportSnappedModeControl _snappedControl;
        /// <summary>
        /// Hold whether each app bar was open when the snapped placeholder was first created, so
        /// leaving snapped state can reopen it.
        /// </summary>
        private bool _topAppbarIsOpened = false;
        private bool _bottomAppbarIsOpened = false;
        /// <summary>
        /// Set by Dispose; ThisSizeChanged checks it because _backPath is null afterwards.
        /// </summary>
        private bool _isDisposed = false;
        #endregion

        #region Abstracts property
        protected abstract Grid RootGrid { get; }
        protected abstract string HeaderText { get; }
        #endregion

        #region Properties virtual
        /// <summary>
        /// Picks which helper type the Lock/Unlock wrappers call into: the viewer helper when true,
        /// the designer helper otherwise.
        /// </summary>
        protected virtual bool IsViewerPageNavigation
        {
            get
            {
                return true;
            }
        }
        #endregion

        #region Methods
        protected virtual void Dispose()
        {
            this._isDisposed = true;
            this._snappedControl = null;
            this._backPath = null;
            this._headerGrid = null;
        }

        /// <summary>
        /// Calls the helper's Lock with true, navigates the root frame to the given page type, then
        /// calls Unlock. The navigation is skipped when the frame has no back history.
        /// </summary>
        protected void LockGoBackTo(Type type)
        {
            Type helperType = this.IsViewerPageNavigation ? ResourcesHelper.StiResourcesOptions.ViewerHelperType : ResourcesHelper.StiResourcesOptions.DesignerHelperType;

            if (helperType != null)
            {
                // Lock is looked up as a declared static method and invoked with a null target and
                // one bool argument.
                MethodInfo mi = helperType.GetTypeInfo().GetDeclaredMethod("Lock");
                mi.Invoke(null, new object[] { true });
            }

            var rootFrame = StiSearchFrameHelper.GetRootFrame(this);
            // A missing root frame throws instead of silently doing nothing.
            if (rootFrame != null)
            {
                if (rootFrame.CanGoBack)
                    rootFrame.Navigate(type);
            }
            else throw new Exception("Frame is not found!");

            if (helperType != null)
            {
                MethodInfo mi = helperType.GetTypeInfo().GetDeclaredMethod("Unlock");
                mi.Invoke(null, null);
            }
        }

        /// <summary>
        /// Same lock, navigate, unlock sequence as LockGoBackTo, but it passes checkCommands
        /// through to Lock and goes back one entry instead of navigating forward.
        /// </summary>
        protected void LockGoBack(bool checkCommands)
        {
            Type helperType = this.IsViewerPageNavigation ? ResourcesHelper.StiResourcesOptions.ViewerHelperType : ResourcesHelper.StiResourcesOptions.DesignerHelperType;

            if (helperType != null)
            {
                MethodInfo mi = helperType.GetTypeInfo().GetDeclaredMethod("Lock");
                mi.Invoke(null, new object[] { checkCommands });
            }

            var rootFrame = StiSearchFrameHelper.GetRootFrame(this);
            if (rootFrame != null)
            {
                if (rootFrame.CanGoBack)
                    rootFrame.GoBack();
            }
            else throw new Exception("Frame is not found!");

            if (helperType != null)
            {
                MethodInfo mi = helperType.GetTypeInfo().GetDeclaredMethod("Unlock");
                mi.Invoke(null, null);
            }
        }

        /// <summary>
        /// Goes back without calling Lock or Unlock. It does nothing when there is no history and
        /// throws when no frame is found.
        /// </summary>
        protected void UnlockGoBack()
        {
            var rootFrame = StiSearchFrameHelper.GetRootFrame(this);
            if (rootFrame != null)
            {
                if (rootFrame.CanGoBack)
                    rootFrame.GoBack();
            }
            else throw new Exception("Frame is not found!");
        }

        /// <summary>
        /// Navigates unconditionally, passing param through to the target page's navigation
        /// arguments.
        /// </summary>
        protected void GotoPage(Type type, object param)
        {
            var rootFrame = StiSearchFrameHelper.GetRootFrame(this);
            if (rootFrame != null)
                rootFrame.Navigate(type, param);
            else throw new Exception("Frame is not found!");
        }

        /// <summary>
        /// Gives the grid a dark vertical gradient background and adds a translucent
        /// gradient-filled shape behind all of its existing children.
        /// </summary>
        public static void InitBackPath(Path path, Grid grid)
        {
            // With the default StartPoint of (0,0), an EndPoint of (0.05, 1) makes the gradient
            // run almost straight top to bottom with a slight slant.
            LinearGradientBrush backgroundBrush = new LinearGradientBrush()
            {
                EndPoint = new Point(0.05, 1)
            };

            GradientStop gstop1 = new GradientStop()
            {
                Color = Windows.UI.Color.FromArgb(255, 90, 90, 90)
            };
            GradientStop gstop2 = new GradientStop()
            {
                Offset = 1,
                Color = Windows.UI.Color.FromArgb(255, 133, 133, 133)
            };
            backgroundBrush.GradientStops.Add(gstop1);
            backgroundBrush.GradientStops.Add(gstop2);

            LinearGradientBrush pathBrush = new LinearGradientBrush()
            {
                EndPoint = new Point(0.05, 1)
            };

            GradientStop gstop3 = new GradientStop()
            {
                Color = Windows.UI.Color.FromArgb(76, 90, 90, 90)
            };
            GradientStop gstop4 = new GradientStop()
            {
                Offset = 0.5,
                Color = Windows.UI.Color.FromArgb(48, 153, 153, 153)
            };
            GradientStop gstop5 = new GradientStop()
            {
                Offset = 1,
                Color = Windows.UI.Color.FromArgb(150, 141, 141, 141)
            };
            pathBrush.GradientStops.Add(gstop3);
            pathBrush.GradientStops.Add(gstop4);
            pathBrush.GradientStops.Add(gstop5);

            // Stretch.Fill scales the figure, drawn in roughly a 1400 by 800 coordinate space, to
            // whatever area the spanned cells give it.
            path.Stretch = Stretch.Fill;
            // Spans are set only when definitions exist; a grid without them has one implicit row
            // and column, so the default span already covers it.
            if (grid.ColumnDefinitions.Count > 0)
                path.SetValue(Grid.ColumnSpanProperty, grid.ColumnDefinitions.Count);

            if (grid.RowDefinitions.Count > 0)
                path.SetValue(Grid.RowSpanProperty, grid.RowDefinitions.Count);

            // Keeps the decoration from swallowing taps meant for controls it overlaps.
            path.IsHitTestVisible = false;

            PathGeometry pathGeometry = new PathGeometry();
            // The closed figure runs from the left edge at y 160, curves down to the bottom, goes
            // along the bottom to the right edge, curves back up to the top near x 180, then
            // closes along the top-left corner.
            PathFigure pathFigure = new PathFigure()
            {
                StartPoint = new Point(0, 160),
                IsClosed = true
            };
            pathFigure.Segments.AddBezierSegment(new Point(0, 160), new Point(270, 410), new Point(255, 800));
            pathFigure.Segments.AddLineSegment(1400, 800);
            pathFigure.Segments.AddLineSegment(1400, 715);
            pathFigure.Segments.AddBezierSegment(new Point(1370, 720), new Point(480, 750), new Point(180, 0));
            pathFigure.Segments.AddLineSegment(0, 0);
            pathGeometry.Figures.Add(pathFigure);
            path.Data = pathGeometry;

            grid.Background = backgroundBrush;
            path.Fill = pathBrush;
            // Inserting at index 0 makes the path draw first, beneath every child already in the
            // grid and any added later.
            grid.Children.Insert(0, path);
        }

        /// <summary>
        /// Calls StiThemeHelper.InitTheme before anything reads StiStoreColors brushes and styles,
        /// then builds the header grid that OnNavigatedTo adds to RootGrid.
        /// </summary>
        private void InitHeaderPanel()
        {
            StiThemeHelper.InitTheme();

            this._headerGrid = new Grid();
            this._headerGrid.ColumnDefinitions.AddToGrid(1, Windows.UI.Xaml.GridUnitType.Auto);
            this._headerGrid.ColumnDefinitions.Add(new ColumnDefinition());

            PathGeometry myPathGeometry = new PathGeometry();
            PathFigure myPathFigure = new PathFigure()
            {
                StartPoint = new Point(25, 0),
                IsClosed = true
            };
            // A four-point banner from (25,0) down to (25,140), across to (95,115) and back up to
            // (95,0), filled with the header brush behind the back button.
            myPathFigure.Segments.AddLineSegment(25, 140);
            myPathFigure.Segments.AddLineSegment(95, 115);
            myPathFigure.Segments.AddLineSegment(95, 00);
            myPathGeometry.Figures.Add(myPathFigure);
            Path pathHeaderBack = new Path()
            {
                Data = myPathGeometry,
                Fill = StiStoreColors.HeaderBrush
            };
            
            Button goBackButton = new Button();

            goBackButton.Name = "backButton";
            goBackButton.Style = (Style)Application.Current.Resources["StiBackButtonStyle"];
            // Clicking back runs LockGoBack(false) through GoBackClick.
            goBackButton.Click += GoBackClick;

            this._pageTitle = new TextBlock()
            {
                Style = StiStoreColors.DialogHeaderTextStyle,
                Text = this.HeaderText
            };

            // The banner and the button get no cell settings, so both sit in row 0, column 0, with
            // the button drawn on top.
            this._headerGrid.Children.Add(pathHeaderBack);
            this._headerGrid.Children.Add(goBackButton);
            this._headerGrid.Children.AddToGrid(this._pageTitle, 0, 1);
        }

        protected override void OnNavigatedFrom(NavigationEventArgs e)
        {
            base.OnNavigatedFrom(e);
            // Dispose runs after the base handler so the flag is set before any further size
            // events arrive.
            Dispose();
            StiSettingsPaneHelper.Destroy();
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            this.InitHeaderPanel();
            // The header is added before the background path is inserted at index 0, so the path
            // ends up beneath the header.
            this.RootGrid.Children.Add(this._headerGrid);

            this._backPath = new Path();
            InitBackPath(this._backPath, this.RootGrid);
            // SizeChanged is subscribed only after _pageTitle and _backPath exist, because the
            // handler dereferences both.
            this.SizeChanged += ThisSizeChanged;

            base.OnNavigatedTo(e);

            StiSettingsPaneHelper.Initialize();
        }        

        protected void GoBackClick(object sender, RoutedEventArgs e)
        {
            this.LockGoBack(false);
        }

        private void ThisSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // After Dispose, _backPath is null, so handling the event would fail.
            if (this._isDisposed) return;

            if (ApplicationView.Value == ApplicationViewState.Snapped)
            {
                this._pageTitle.Visibility = Visibility.Collapsed;
                this._backPath.Visibility = Visibility.Collapsed;

                // The placeholder is created only on the first snap. App bar states are saved and
                // the bars closed and disabled only at that point; later snaps reuse the same
                // control.
                if (this._snappedControl == null)
                {
                    this._snappedControl = new StiNotSupportSnappedModeControl();                    
                    // Spanning all rows lets the placeholder cover the whole root grid.
                    if (this.RootGrid.RowDefinitions.Count > 0)
                        this._snappedControl.SetValue(Grid.RowSpanProperty, this.RootGrid.RowDefinitions.Count);

                    var topAppBar = this.TopAppBar;
                    if (topAppBar != null)
                    {
                        this._topAppbarIsOpened = topAppBar.IsOpen;
                        topAppBar.IsOpen = false;
                        topAppBar.IsEnabled = false;
                    }

                    var bottomAppBar = this.BottomAppBar;
                    if (bottomAppBar != null)
                    {
                        this._bottomAppbarIsOpened = bottomAppBar.IsOpen;
                        bottomAppBar.IsOpen = false;
                        bottomAppBar.IsEnabled = false;
                    }
                }

                // SizeChanged can fire several times while snapped, so the check stops the
                // placeholder from being added twice.
                if (!this.RootGrid.Children.Contains(this._snappedControl))
                    this.RootGrid.Children.Add(this._snappedControl);
            }
            else
            {
                this._pageTitle.Visibility = Visibility.Visible;
                this._backPath.Visibility = Visibility.Visible;

                // Restoring runs only when the placeholder is actually showing, so an ordinary
                // resize leaves the app bars untouched.
                if (this._snappedControl != null && this.RootGrid.Children.Contains(this._snappedControl))
                {
                    this.RootGrid.Children.Remove(this._snappedControl);

                    var topAppBar = this.TopAppBar;
                    if (topAppBar != null)
                    {
                        // Reopens the bar only if it was open when first saved, and re-enables it
                        // either way.
                        topAppBar.IsOpen = this._topAppbarIsOpened;
                        topAppBar.IsEnabled = true;
                    }

                    var bottomAppBar = this.BottomAppBar;
                    if (bottomAppBar != null)
                    {
                        bottomAppBar.IsOpen = this._bottomAppbarIsOpened;
                        bottomAppBar.IsEnabled = true;
                    }
                }
            }
        }
        #endregion
    }
}

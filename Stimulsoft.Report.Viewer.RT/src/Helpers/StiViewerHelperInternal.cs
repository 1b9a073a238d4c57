/*
 * Keeps viewer-wide state in static fields: the report being shown, a counter that blocks report
 * switching, and nested holders for the find and edit tools, parameter values, interaction tables,
 * a saved view state, queued commands, and flags for editable components and bookmarks. SetReport
 * is the entry point when a report is shown. Unless navigation is locked, it stores the report,
 * refreshes the viewer's interactions, recomputes the editable and bookmark flags, and resets the
 * report tabs and the selected-line table unless the viewer holds them. Most nested holders create
 * their collections the first time they are read, and Collect drops them all so later reads start
 * empty. Because every field is static, all viewer instances in the process share this state.
 */
using System.Collections.Generic;
using Windows.Foundation;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Stimulsoft.Base.Drawing;
using Stimulsoft.Report.Chart;
using Stimulsoft.Report.Components;
using Stimulsoft.Report.Viewer.RT.Commands;
using Stimulsoft.Report.Viewer.RT.Find;
using Stimulsoft.Report.Viewer.RT.Viewer;
using Stimulsoft.Report.Viewer.RT.Viewer.Editor;
using Stimulsoft.Report.Viewer.RT.Viewer.Visuals;
using Stimulsoft.Report.Engine;

namespace Stimulsoft.Report.Viewer.RT.Helpers
{
    public static class StiViewerHelperInternal
    {
        #region Fields
        /// <summary>
        /// Report last accepted by SetReport; null until then and again after Collect.
        /// </summary>
        private static StiReport _report = null;
        /// <summary>
        /// Nesting depth of Lock calls: each Lock adds one and each Unlock subtracts one, so Lock,
        /// Lock, Unlock still leaves navigation locked at depth 1. Collect forces it back to zero.
        /// </summary>
        private static int _lockNavigation = 0;
        /// <summary>
        /// Set by the most recent Lock call and read by Command.IsOpenNewPage; ClearStates and
        /// Collect reset it to false.
        /// </summary>
        private static bool _stateCheckCommands = false;
        #endregion

        #region Properties
        internal static StiReport Report
        {
            get
            {
                return _report;
            }
        }

        internal static bool LockNavigation
        {
            get
            {
                return _lockNavigation != 0;
            }
        }

        internal static bool StateCheckCommands
        {
            get
            {
                return _stateCheckCommands;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Raises the lock depth and overwrites the check-commands flag with this call's value; an
        /// inner Lock therefore replaces an outer call's choice. Pair every call with Unlock.
        /// </summary>
        public static void Lock(bool checkCommands)
        {
            _stateCheckCommands = checkCommands;
            _lockNavigation++;
        }

        public static void Unlock()
        {
            _lockNavigation--;
        }

        /// <summary>
        /// Returns without any change while the lock depth is nonzero, so a report passed in during
        /// a locked section is discarded rather than queued.
        /// </summary>
        internal static void SetReport(StiViewerControl viewer, StiReport rpt)
        {
            if (_lockNavigation != 0) return;

            _report = rpt;
            viewer.RefreshInteractions(_report);

            // Recomputes both presence flags from the new report's rendered pages and bookmarks; a
            // null report simply clears them.
            StiViewerHelperInternal.Editable.CheckEditableComponents(rpt);
            StiViewerHelperInternal.Bookmarks.CheckBookmarks(rpt);

            // Unless the viewer sets LockRefreshReports, empties the interaction report list and
            // the viewer's report tab strip and hides the panel that holds them.
            if (!viewer.LockRefreshReports)
            {
                StiViewerHelperInternal.Interaction.Reports.Clear();
                viewer.StackPanelReports.Visibility = Visibility.Collapsed;
                viewer.TabStripReports.Items.Clear();
            }

            // Setting the table to null discards the current selection; the next read of the
            // property creates a fresh empty table.
            if (!viewer.LockDatabandSelectedLine)
                StiViewerHelperInternal.Interaction.DatabandSelectedLineTable = null;
        }

        /// <summary>
        /// Resets only the check-commands flag; the lock depth and all stored collections are left
        /// untouched.
        /// </summary>
        internal static void ClearStates()
        {
            _stateCheckCommands = false;
        }

        /// <summary>
        /// Full reset of the shared state. Fields are nulled or zeroed, each nested holder drops
        /// its collections, and calling the flag checks with null sets both flags to false.
        /// Properties that create their collection on first read will start empty again after this.
        /// </summary>
        internal static void Collect()
        {
            _report = null;
            _stateCheckCommands = false;
            _lockNavigation = 0;

            StiViewerHelperInternal.Tools.Collect();
            StiViewerHelperInternal.Parameters.Collect();
            StiViewerHelperInternal.Interaction.Collect();
            StiViewerHelperInternal.Snapshot.Collect();
            StiViewerHelperInternal.Command.Collect();
            StiViewerHelperInternal.Editable.CheckEditableComponents(null);
            StiViewerHelperInternal.Bookmarks.CheckBookmarks(null);
        }
        #endregion

        /// <summary>
        /// Holds one shared find helper, text editor and highlight table, each created on first
        /// access; Collect drops them so the next access builds new instances.
        /// </summary>
        internal static class Tools
        {
            #region Fields
            private static StiFindHelper _findHelper;
            private static StiTextEditor _textEditor;
            /// <summary>
            /// Maps each component to the selection visual drawn over it.
            /// </summary>
            private static StiHashtable<StiComponent, StiSelectionVisual> _highlights;
            #endregion

            #region Properties
            public static StiFindHelper FindHelper
            {
                get
                {
                    if (_findHelper == null)
                        _findHelper = new StiFindHelper();

                    return _findHelper;
                }
            }

            public static StiTextEditor TextEditor
            {
                get
                {
                    if (_textEditor == null)
                        _textEditor = new StiTextEditor();

                    return _textEditor;
                }
            }

            public static StiHashtable<StiComponent, StiSelectionVisual> Highlights
            {
                get
                {
                    if (_highlights == null)
                        _highlights = new StiHashtable<StiComponent, StiSelectionVisual>();
                    
                    return _highlights;
                }
            }
            #endregion

            #region Methods
            /// <summary>
            /// The highlight table is cleared before being dropped, so any caller still holding a
            /// reference to it also sees it empty.
            /// </summary>
            internal static void Collect()
            {
                _findHelper = null;
                _textEditor = null;
                if (_highlights != null)
                {
                    _highlights.Clear();
                    _highlights = null;
                }
            }
            #endregion
        }

        internal static class Parameters
        {
            #region Fields
            /// <summary>
            /// Unlike the other holders, this dictionary is not created on demand; it stays null
            /// until some caller assigns it, so readers must check for null.
            /// </summary>
            public static Dictionary<string, object> DataColumnsVariables = null;
            #endregion

            #region Methods
            internal static void Collect()
            {
                if (DataColumnsVariables != null)
                {
                    DataColumnsVariables.Clear();
                    DataColumnsVariables = null;
                }
            }
            #endregion
        }

        /// <summary>
        /// Shared state for interactive features: the list of reports opened through interaction,
        /// the main report, tables for databand line selection, stored component styles and
        /// selection, chart-to-interaction links and hovered components, plus chart hit and drag
        /// data.
        /// </summary>
        internal static class Interaction
        {
            #region Fields
            /// <summary>
            /// The value -1 means no page is selected; Collect restores it.
            /// </summary>
            public static int SelectedCurrentPrintPage = -1;
            public static StiReport MainReport = null;

            private static List<StiReport> _reports = null;
            private static StiHashtable _databandSelectedLineTable = null;
            private static StiHashtable _storedInteractionComponentStyles = null;
            private static StiHashtable _storedInteractionComponentSelected = null;
            private static StiHashtable _chartComponentToInteraction = null;
            private static StiHashtable _componentsMouseOver = null;

            /// <summary>
            /// Chart interaction state is read and written directly. Collect resets only the
            /// reference fields here, so the Point and RectangleD values keep their last contents.
            /// </summary>
            public static Point ChartInteractionPoint;
            public static StiChart ChartInteractionLatestChart = null;
            public static RectangleD ChartInteractionRect;
            public static Point ChartInteractionDragStartPoint;
            public static StiCellGeom ChartInteractionDragGeom = null;
            public static StiChart ChartInteractionDragChart = null;
            #endregion

            #region Properties
            /// <summary>
            /// The getter never returns null because it builds an empty list on first read.
            /// Assigning null is allowed and just makes the next read build a new list.
            /// </summary>
            public static List<StiReport> Reports
            {
                get
                {
                    if (_reports == null)
                        _reports = new List<StiReport>();

                    return _reports;
                }
                set
                {
                    _reports = value;
                }
            }

            /// <summary>
            /// Follows the same create-on-read pattern as Reports. SetReport assigns null here to
            /// drop the selected-line state when a new report is shown.
            /// </summary>
            public static StiHashtable DatabandSelectedLineTable
            {
                get
                {
                    if (_databandSelectedLineTable == null)
                        _databandSelectedLineTable = new StiHashtable();

                    return _databandSelectedLineTable;
                }
                set
                {
                    _databandSelectedLineTable = value;
                }
            }

            public static StiHashtable StoredInteractionComponentStyles
            {
                get
                {
                    if (_storedInteractionComponentStyles == null)
                        _storedInteractionComponentStyles = new StiHashtable();

                    return _storedInteractionComponentStyles;
                }
                set
                {
                    _storedInteractionComponentStyles = value;
                }
            }

            public static StiHashtable StoredInteractionComponentSelected
            {
                get
                {
                    if (_storedInteractionComponentSelected == null)
                        _storedInteractionComponentSelected = new StiHashtable();

                    return _storedInteractionComponentSelected;
                }
                set
                {
                    _storedInteractionComponentSelected = value;
                }
            }

            public static StiHashtable ChartComponentToInteraction
            {
                get
                {
                    if (_chartComponentToInteraction == null)
                        _chartComponentToInteraction = new StiHashtable();

                    return _chartComponentToInteraction;
                }
                set
                {
                    _chartComponentToInteraction = value;
                }
            }

            public static StiHashtable ComponentsMouseOver
            {
                get
                {
                    if (_componentsMouseOver == null)
                        _componentsMouseOver = new StiHashtable();

                    return _componentsMouseOver;
                }
                set
                {
                    _componentsMouseOver = value;
                }
            }
            #endregion

            #region Methods
            /// <summary>
            /// Each collection is cleared only if it already exists, since the backing fields are
            /// read directly; a Collect call therefore never creates tables just to throw them
            /// away.
            /// </summary>
            internal static void Collect()
            {
                SelectedCurrentPrintPage = -1;
                MainReport = null;
                ChartInteractionLatestChart = null;
                ChartInteractionDragGeom = null;
                ChartInteractionDragChart = null;

                if (_reports != null)
                {
                    _reports.Clear();
                    _reports = null;
                }
                if (_databandSelectedLineTable != null)
                {
                    _databandSelectedLineTable.Clear();
                    _databandSelectedLineTable = null;
                }
                if (_storedInteractionComponentStyles != null)
                {
                    _storedInteractionComponentStyles.Clear();
                    _storedInteractionComponentStyles = null;
                }
                if (_storedInteractionComponentSelected != null)
                {
                    _storedInteractionComponentSelected.Clear();
                    _storedInteractionComponentSelected = null;
                }
                if (_chartComponentToInteraction != null)
                {
                    _chartComponentToInteraction.Clear();
                    _chartComponentToInteraction = null;
                }
                if (_componentsMouseOver != null)
                {
                    _componentsMouseOver.Clear();
                    _componentsMouseOver = null;
                }
            }
            #endregion
        }

        /// <summary>
        /// Remembers a viewer's zoom, current page and find-bar state so that ApplySnapshot can
        /// restore them to a viewer later.
        /// </summary>
        internal static class Snapshot
        {
            #region Fields
            /// <summary>
            /// These defaults, zoom 1 and page 0, are what ApplySnapshot uses if no snapshot has
            /// been taken yet.
            /// </summary>
            private static float _snapshotZoomFactor = 1;
            private static int _snapshotCurrentPrintPage = 0;
            private static string _textBoxFind = null;
            private static bool _checkBoxMatchCase = false;
            private static bool _checkBoxWholeWord = false;
            #endregion

            #region Methods
            /// <summary>
            /// Takes an object and returns silently if it is not an initialized StiViewerControl,
            /// which leaves the previous snapshot in place.
            /// </summary>
            public static void TakeSnapshot(object viewerControlObj)
            {
                var viewerControl = viewerControlObj as StiViewerControl;
                if (viewerControl == null || !viewerControl.IsInitControl) return;

                _snapshotZoomFactor = viewerControl.ScrollViewer.ZoomFactor;
                _snapshotCurrentPrintPage = viewerControl.CurrentPrintPage;

                // Find settings are kept only when the find toolbar is visible and holds text;
                // otherwise they are cleared so that ApplySnapshot will not reopen the toolbar. A
                // null IsChecked is stored as false.
                if (viewerControl.FindToolbar.Visibility == Visibility.Visible && viewerControl.TextBoxFind.Text.Length > 0)
                {
                    _textBoxFind = viewerControl.TextBoxFind.Text;
                    _checkBoxMatchCase = viewerControl.CheckBoxMatchCase.IsChecked.GetValueOrDefault();
                    _checkBoxWholeWord = viewerControl.CheckBoxWholeWord.IsChecked.GetValueOrDefault();
                }
                else
                {
                    _textBoxFind = null;
                    _checkBoxMatchCase = false;
                    _checkBoxWholeWord = false;
                }
            }

			/// <summary>
			/// On an initialized control, zoom and page are always restored. The find toolbar is
			/// filled in and shown only when the snapshot holds text, and a null text leaves the
			/// current toolbar as it is.
			/// </summary>
			public static void ApplySnapshot(StiViewerControl viewerControl)
			{
				if (!viewerControl.IsInitControl) return;

                viewerControl.ScrollViewer.ZoomToFactor(_snapshotZoomFactor);
                viewerControl.CurrentPrintPage = _snapshotCurrentPrintPage;

                if (_textBoxFind != null)
                {
                    viewerControl.TextBoxFind.Text = _textBoxFind;
                    viewerControl.CheckBoxMatchCase.IsChecked = _checkBoxMatchCase;
                    viewerControl.CheckBoxWholeWord.IsChecked = _checkBoxWholeWord;
                    viewerControl.FindToolbar.Visibility = Visibility.Visible;
                }
			}

            /// <summary>
            /// Clears only the saved find text, so a later ApplySnapshot still restores zoom and
            /// page but does not reopen the find toolbar.
            /// </summary>
            internal static void Collect()
            {
                _textBoxFind = null;
            }
            #endregion
        }

        /// <summary>
        /// A shared list of viewer commands that is created on first use.
        /// </summary>
        public static class Command
        {
            #region Fields
            private static List<IStiViewerCommand> commands;
            #endregion

            #region Properties
            /// <summary>
            /// Never returns null, because CheckCommands creates the list first.
            /// </summary>
            internal static List<IStiViewerCommand> Commands
            {
                get
                {
                    CheckCommands();

                    return commands;
                }
            }

            /// <summary>
            /// True only when navigation is locked, the latest Lock asked for command checking, and
            /// at least one queued command reports IsOpenNewPage. For example, Lock(true) with one
            /// such command gives true, while Lock(false) gives false whatever is queued. The field
            /// is read directly so the list is not created.
            /// </summary>
            internal static bool IsOpenNewPage
            {
                get
                {
                    if (StiViewerHelperInternal.LockNavigation && StiViewerHelperInternal.StateCheckCommands && commands != null)
                    {
                        foreach (IStiViewerCommand command in commands)
                        {
                            if (command.IsOpenNewPage)
                                return true;
                        }
                    }

                    return false;
                }
            }
            #endregion

            #region Methods
            private static void CheckCommands()
            {
                if (commands == null)
                    commands = new List<IStiViewerCommand>();
            }

            public static void AddCommand(IStiViewerCommand command)
            {
                CheckCommands();
                commands.Add(command);
            }

            public static void ClearCommands()
            {
                CheckCommands();
                commands.Clear();
            }

            /// <summary>
            /// Returns early when the list was never created; otherwise it empties the list and
            /// drops it.
            /// </summary>
            internal static void Collect()
            {
                if (commands == null) return;
                commands.Clear();
                commands = null;
            }
            #endregion
        }

        internal static class Editable
        {
            #region Fields
            private static bool _isEditableComponentsPresent = false;
            #endregion

            #region Properties
            public static bool IsEditableComponentsPresent
            {
                get
                {
                    return _isEditableComponentsPresent;
                }
            }
            #endregion

            #region Methods
            /// <summary>
            /// The flag is reset first, so a null report or a report with no match leaves it false.
            /// The scan goes through every rendered page and stops at the first component that
            /// implements IStiEditable with Editable set.
            /// </summary>
            internal static void CheckEditableComponents(StiReport report)
            {
                _isEditableComponentsPresent = false;
                if (report == null) return;

                foreach (StiPage page in report.RenderedPages)
                {
                    StiComponentsCollection comps = page.GetComponents();
                    foreach (StiComponent comp in comps)
                    {
                        if (comp is IStiEditable && ((IStiEditable)comp).Editable)
                        {
                            _isEditableComponentsPresent = true;
                            return;
                        }
                    }
                }
            }
            #endregion
        }

        internal static class Bookmarks
        {
            #region Fields
            private static bool _isBookmarksPresent = false;
            #endregion

            #region Properties
            public static bool IsBookmarksPresent
            {
                get
                {
                    return _isBookmarksPresent;
                }
            }
            #endregion

            #region Methods
            /// <summary>
            /// True only when the report has a root bookmark with at least one child bookmark;
            /// otherwise the flag stays false.
            /// </summary>
            internal static void CheckBookmarks(StiReport report)
            {
                _isBookmarksPresent = false;
                if ((report != null) && (report.Bookmark != null) && (report.Bookmark.Bookmarks.Count > 0))
                {
                    _isBookmarksPresent = true;
                }
            }
            #endregion
        }
    }
}

/*
 * Main window of a report demo browser: it lists report templates found under a "Reports" folder
 * beside the executable, previews the chosen one in an embedded viewer, and opens the designer to
 * edit it. Two list views share one side panel: a thumbnail list of one folder's files, filled
 * from itemsReports and exposed through ItemsReports, and a detailed list of every subfolder built
 * directly as list box items. Start-up runs either through the welcome screen, whose
 * HideWelcomeScreenAsync performs the first load, or through the Loaded handler, never both, and
 * the choice is made in the constructor. The current report path, the one-shot start category and
 * the pending first report path are shared fields that tie the loaders, selection handlers and
 * edit button together. A custom WndProc supplies resize borders, a draggable caption strip and
 * monitor-aware maximizing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using Stimulsoft.Base;
using Stimulsoft.Base.Localization;
using Stimulsoft.Controls.Wpf;
using Stimulsoft.Controls.Wpf.ControlsV3;
using Stimulsoft.Controls.Wpf.Exceptions;
using Stimulsoft.Controls.Wpf.Helpers;
using Stimulsoft.Report;
using Stimulsoft.Report.Dashboard.Helpers;
using Stimulsoft.Report.Wpf;
using Demo.Controls;
using Demo.Helpers;
using Demo.Objects;
using Application = System.Windows.Application;

namespace Demo.UI
{
    #region class StiDemoMainWindow
    public partial class StiDemoMainWindow : StiWithoutTransparencyWindow
    {
        #region Fields
        /// <summary>
        /// Set by CheckWelcomeScreen when one of the two "Get Started" folders exists;
        /// ShowWelcomeScreen shows nothing unless it is true.
        /// </summary>
        private bool allowWelcomeScreen;
        /// <summary>
        /// Marks that the initial list load has started, so HideWelcomeScreenAsync loads data only
        /// the first time it runs.
        /// </summary>
        private bool isInit;
        /// <summary>
        /// Re-entrancy guard for RefreshViewFilesAsync, so a second F5 press during a reload is
        /// ignored rather than starting an overlapping load.
        /// </summary>
        private bool isRefreshViewFilesNow;
        /// <summary>
        /// When true, a thumbnail selection change still updates the path and edit button but stops
        /// before previewing.
        /// </summary>
        private bool lockListBoxReports;
        /// <summary>
        /// Raised around programmatic selection in LoadCategoryReportsAsync so restoring the
        /// highlight does not re-render the preview.
        /// </summary>
        private bool lockListBoxGroupReports;

        /// <summary>
        /// Decides which list is active; the Process*Selection methods act only when it matches
        /// their own list, and ViewCurrentDataAsync and RefreshViewFilesAsync branch on it.
        /// </summary>
        private StiViewMode viewMode;
        /// <summary>
        /// One-shot hint read by LoadDefaultReportsAsync to choose the start folder; it is cleared
        /// there after its first use.
        /// </summary>
        private StiDemoStartCategory? startCategory = null;
        /// <summary>
        /// Path to select after the next thumbnail load, matched ignoring case;
        /// LoadDefaultReportsAsync clears it once it has been tried.
        /// </summary>
        private string firstReportPath;
        /// <summary>
        /// Created lazily by PreviewReport and then reused for every preview, so its state persists
        /// between reports.
        /// </summary>
        private StiViewerElement viewerElement;
        /// <summary>
        /// Backing field of CurrentReportPath; LoadDefaultReportsAsync reads it directly to find
        /// the folder of the last opened report.
        /// </summary>
        private string currentReportPath;
        #endregion

        #region Properties
        /// <summary>
        /// Yields the loaded thumbnail items in order. The count is read once when enumeration
        /// begins, so items appended during enumeration are not yielded.
        /// </summary>
        public IEnumerable<StiReportItem> ItemsReports
        {
            get
            {
                if (itemsReports.Count > 0)
                {
                    int count = itemsReports.Count;
                    for (int i = 0; i < count; i++)
                    {
                        yield return itemsReports[i];
                    }
                }
            }
        }
        #endregion

        #region Methods.Loaders
        /// <summary>
        /// Rebuilds the thumbnail list for one folder and returns whether any item was loaded. The
        /// root folder is used when it holds templates itself; otherwise a subfolder is chosen by
        /// start category, then by the folder of the current report, then the first one. Afterwards
        /// it restores selection and optionally previews the first item.
        /// </summary>
        private async Task<bool> LoadDefaultReportsAsync(bool autoSelectFirstFile)
        {
            // Detaching the data context while the list is rebuilt and reattaching it at the end
            // makes bindings on this window re-read their properties, because itemsReports is a
            // plain List that raises no change notifications.
            this.DataContext = null;
            this.itemsReports.Clear();

            var reportsPath = this.DefaultReportsFolder;
            var di = new DirectoryInfo(reportsPath);
            // A missing Reports folder shows the empty-state panel and reports failure without
            // touching the viewer.
            if (!di.Exists)
            {
                this.panelNoItems.Visibility = Visibility.Visible;
                return false;
            }

            try
            {
                var subDirs = GetReportDirectories(di);

                // Each filter pattern is searched separately and the results are concatenated.
                var subFiles =
                    this.ReportFilesFilter.SelectMany(x => di.GetFiles(x)).ToArray();

                DirectoryInfo searchDir = null;
                // Templates placed directly in the root take priority over any subfolder.
                if (subFiles.Length > 0)
                {
                    searchDir = di;
                }
                else if (subDirs.Length > 0)
                {
                    if (this.startCategory != null)
                    {
                        // Only the Dashboards category maps to a folder, compared in lower case so
                        // "02. Get Started with Dashboards" on disk matches; the Reports category
                        // falls through to the rules below.
                        if (this.startCategory == StiDemoStartCategory.Dashboards)
                        {
                            searchDir = subDirs.FirstOrDefault(x => x.Name.ToLowerInvariant() == "02. get started with dashboards");
                        }
                    }
                    // Cleared here so the start category affects only the first load and later
                    // refreshes follow the current report instead.
                    this.startCategory = null;

                    // Reopens the folder of the last shown report, for example after F5 or after
                    // switching back from the detailed list; this folder need not be one of
                    // subDirs.
                    if (searchDir == null && !string.IsNullOrEmpty(this.currentReportPath))
                    {
                        string currentReportFolder = Path.GetDirectoryName(this.currentReportPath);
                        if (Directory.Exists(currentReportFolder))
                        {
                            searchDir = new DirectoryInfo(currentReportFolder);
                        }
                    }

                    // Last fallback: the first subfolder as returned by GetDirectories after
                    // GetReportDirectories removes excluded names.
                    if (searchDir == null)
                    {
                        searchDir = subDirs[0];
                    }
                }

                if (searchDir != null)
                {
                    var files = this.ReportFilesFilter.SelectMany(x => searchDir.GetFiles(x)).ToArray();

                    // Report info is read on the thread pool through
                    // StiReportInfoHelper.GetReportInfoTask, with the full file path passed as its
                    // state argument.
                    var tasks = new List<Task<StiReportInfo>>();
                    foreach (FileInfo file in files)
                    {
                        tasks.Add(Task<StiReportInfo>.Factory.StartNew(StiReportInfoHelper.GetReportInfoTask, file.FullName));
                        // The batch is awaited as soon as it holds one task, so each file's info
                        // is read and its item appended before the next file is started, keeping
                        // items in file order.
                        if (tasks.Count == 1)
                        {    
                            await Task.WhenAll(tasks);

                            foreach (var task in tasks)
                            {
                                itemsReports.Add(new StiReportItem(task.Result, true));
                            }
                            tasks.Clear();
                        }
                    }

                    if(tasks.Count > 0)
                    {
                        await Task.WhenAll(tasks);

                        foreach (var task in tasks)
                        {
                            itemsReports.Add(new StiReportItem(task.Result, true));
                        }
                        tasks.Clear();
                    }
                }
            }
            catch
            {
            }

            // The empty-state panel follows the final item count, including when an exception cut
            // the scan short.
            this.panelNoItems.Visibility = itemsReports.Count > 0 ? Visibility.Collapsed : Visibility.Visible;

            this.DataContext = this;
            // Selects the report requested by the welcome screen. Both sides are lowered, so
            // "C:\Reports\A.mrt" matches an item whose path is "c:\reports\a.mrt".
            if (this.firstReportPath != null)
            {
                this.firstReportPath = this.firstReportPath.ToLowerInvariant();
                var item = itemsReports.FirstOrDefault(x => x.Path.ToLowerInvariant() == this.firstReportPath);
                if (item != null)
                {
                    this.listBoxReports.SelectedItem = item;
                    this.listBoxReports.ScrollToCenterOfView(item);
                }
                // Cleared whether or not a match was found, so a stale path is not reapplied on
                // later refreshes.
                this.firstReportPath = null;
            }

            // Auto-selection previews the first item explicitly, because the list may be bound
            // only after this point and the selection handler only previews in thumbnail mode.
            if (autoSelectFirstFile && itemsReports.Count > 0)
            {
                var firstItem = itemsReports[0];
                this.listBoxReports.SelectedItem = firstItem;
                this.listBoxReports.ScrollToCenterOfView(firstItem);
                PreviewReport(firstItem.Path, firstItem);
            }

            // Runs last, so a current report present in this folder overrides the two selections
            // above; unlike firstReportPath this match is case-sensitive.
            if (!string.IsNullOrEmpty(this.CurrentReportPath))
            {
                var item = itemsReports.FirstOrDefault(x => x.Path == this.CurrentReportPath);
                if (item != null)
                {
                    this.listBoxReports.SelectedItem = item;
                    this.listBoxReports.ScrollToCenterOfView(item);
                }
            }

            // A one-shot half-second timer scrolls again after layout has settled, since scrolling
            // right after rebinding may act on containers that are not yet generated.
            DispatcherTimer timer = new DispatcherTimer()
            {
                Interval = TimeSpan.FromSeconds(0.5)
            };
            timer.Tick += (d, e) =>
            {
                timer.Stop();
                if (listBoxReports.SelectedItem != null)
                {
                    listBoxReports.ScrollToCenterOfView(listBoxReports.SelectedItem);
                }
            };
            timer.Start();

            // True means at least one template was listed, regardless of whether any exception
            // occurred.
            return itemsReports.Count > 0;
        }
        #endregion

        #region Declarations
        /// <summary>
        /// Owned by this window and filled only by LoadDefaultReportsAsync; ItemsReports exposes it
        /// read-only.
        /// </summary>
        private readonly List<StiReportItem> itemsReports = new List<StiReportItem>();
        /// <summary>
        /// Search patterns handed to DirectoryInfo.GetFiles by every loader; adding a pattern makes
        /// each folder scan run one extra search.
        /// </summary>
        private string[] ReportFilesFilter = new[]
        {
            "*.mrt"
        };
        #endregion

        #region Constructors
        /// <summary>
        /// Sets up the window before it is shown. CheckWelcomeScreen must run before
        /// ShowWelcomeScreen because it sets the flag that allows the welcome screen, and the
        /// Loaded handler is attached only when no welcome screen was shown, so exactly one of the
        /// two paths performs the first load.
        /// </summary>
        public StiDemoMainWindow()
        {
            // Named XAML elements are created here; every later line touches them.
            InitializeComponent();

            StiOptions.Localization.LoadDefault();
            // Restores the saved window bounds, with 1024 by 768 as the fallback size.
            StiWindowHelper.LoadStateWindow(this, new System.Drawing.Size(1024, 768), true);

            // Applies an alternative margin to the edit label only when the scale id is the enum's
            // default value.
            if (StiScale.Id == default(SystemScaleID))
            {
                this.labelEditReport.Margin = new Thickness(12, 0, 12, -1);
            }

            this.listBoxReports.KeyDown += OnReportsKeyDown;
            this.listBoxReports.SelectionChanged += OnReportsSelectionChanged;
            this.listBoxGroupReports.KeyDown += OnGroupReportsKeyDown;
            this.listBoxGroupReports.SelectionChanged += OnGroupReportsSelectionChanged;
            this.hamburgerButton.Checked += OnHamburgerChecked;
            this.hamburgerButton.Unchecked += OnHamburgerUnchecked;

            // One-shot: the first tick stops the timer and lifts the one-second block set by
            // BlockRunning.
            this.blockRunningTimer.Tick += (d, e) =>
            {
                this.blockRunningTimer.Stop();
                this.IsRunBlocked = false;
            };

            // Called with null arguments to apply the corner radii for the initial window state,
            // since the event has not fired yet.
            This_StateChanged(null, null);
            Localize();
            CheckWelcomeScreen();

            // The fallback 999 matches neither category, so with no saved value startCategory
            // stays null.
            int startCategoryIndex = StiSettings.GetInt("DemoApp", "StartCategory", 999, false);
            if (startCategoryIndex == (int)StiDemoStartCategory.Reports)
            {
                this.startCategory = StiDemoStartCategory.Reports;
            }
            else if (startCategoryIndex == (int)StiDemoStartCategory.Dashboards)
            {
                this.startCategory = StiDemoStartCategory.Dashboards;
            }

            bool isWelcomeScreenShown = false;
            // Defaults to true, so the welcome screen appears unless this setting was saved as
            // false.
            if (StiSettings.GetBool("DemoApp", "ShowWelcomeScreen2023.1.6.0", true))
            {
                isWelcomeScreenShown = ShowWelcomeScreen();
            }

            StiScaleImageHelper.SetSuperImage("NoItems", ref imageNoItems, 60, 60);
            // A subscription to a static event; ThisClosed removes it so the window is not kept
            // referenced after closing.
            StiLicense.LicenseChanged += License_LicenseChanged;

            if (!isWelcomeScreenShown)
            {
                this.Loaded += This_Loaded;
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Return path to reports to default folder
        /// </summary>
        public string DefaultReportsFolder
        {
            // Resolved on every read from the directory of the executing assembly; nothing is
            // cached.
            get
            {
                return Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Reports");
            }
        }

        /// <summary>
        /// Fires once after one second to clear IsRunBlocked; the tick handler is attached in the
        /// constructor.
        /// </summary>
        private readonly DispatcherTimer blockRunningTimer = new DispatcherTimer() { Interval = TimeSpan.FromSeconds(1) };
        /// <summary>
        /// While true, OnEditReportClick ignores clicks; BlockRunning sets it and the timer clears
        /// it.
        /// </summary>
        internal bool IsRunBlocked { get; set; }

        public string CurrentReportPath
        {
            get
            {
                return this.currentReportPath;
            }
            // Every assignment also re-evaluates the edit button, so setting the same path twice
            // still runs CheckStateEditButton.
            set
            {
                this.currentReportPath = value;
                CheckStateEditButton();
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Applies the current localization to the fixed labels and to the viewer if one exists;
        /// call it again after the localization changes.
        /// </summary>
        private void Localize()
        {
            buttonShowMore.Content = StiLocalization.Get("Buttons", "ShowMore");
            buttonShowLess.Content = StiLocalization.Get("Buttons", "ShowLess");
            // The menu text may carry an ampersand used as an access-key marker, which is removed
            // for the plain label.
            labelEditReport.Text = StiLocalization.Get("MainMenu", "menuEditEdit").Replace("&", "");
            labelNoItems.Text = StiLocalization.Get("Cloud", "TextNoFiles");

            // The language dropdown shows the culture code in capitals rather than a translated
            // name.
            biSelectLanguage.Header = StiLocalization.CultureName.ToUpperInvariant();

            this.viewerElement?.Localize();
        }

        /// <summary>
        /// Disables editing for paths ending in .mdx, .mdc or .mdz and enables it for any other
        /// extension. A null path leaves the button as it was.
        /// </summary>
        private void CheckStateEditButton()
        {
            if (currentReportPath != null)
            {
                this.buttonEditReport.IsEnabled =
                    !currentReportPath.EndsWith(".mdx") &&
                    !currentReportPath.EndsWith(".mdc") &&
                    !currentReportPath.EndsWith(".mdz");
            }
        }

        /// <summary>
        /// Blocks repeated edit launches for one second: OnEditReportClick returns early while
        /// IsRunBlocked is true, and blockRunningTimer clears it.
        /// </summary>
        internal void BlockRunning()
        {
            this.IsRunBlocked = true;
            this.blockRunningTimer.Start();
        }

        /// <summary>
        /// Turns a file path into a display name: the numeric prefix is stripped, then a space is
        /// inserted before each capital that is not the first character and does not follow a
        /// hyphen. For example "01.SimpleList.mrt" becomes "SimpleList" and then "Simple List".
        /// </summary>
        private string GetReportName(string path)
        {
            var result = new StringBuilder(GetNameWithoutIndex(Path.GetFileNameWithoutExtension(path)));
            for (int i = 1; i < result.Length; i++)
            {
                if (char.IsUpper(result[i]) && i > 0 && result[i - 1] != '-')
                {
                    result.Insert(i, ' ');
                    // Skips past the inserted space so the same capital is not tested again.
                    i++;
                }
            }

            return result.ToString();
        }

        /// <summary>
        /// Strips a leading numeric index such as "01." from a name. Leading digits are removed one
        /// by one; the first non-digit ends the loop, and a dot found there is removed as well. For
        /// example "02. Get Started" gives " Get Started" with its leading space kept, "2Columns"
        /// gives "Columns", and "123" gives "123".
        /// </summary>
        private string GetNameWithoutIndex(string name)
        {
            var sb = new StringBuilder(name);

            while (sb.Length > 0)
            {
                if (char.IsDigit(sb[0]))
                {
                    sb = sb.Remove(0, 1);
                }
                else
                {
                    if (sb[0] == '.')
                    {
                        sb = sb.Remove(0, 1);
                        // When nothing but blanks would follow the dot, the original name is kept,
                        // so "05." stays "05.".
                        if (!string.IsNullOrWhiteSpace(sb.ToString().TrimStart()))
                        {
                            break;
                        }
                        else
                        {
                            return name;
                        }
                    }
                    else
                    {
                        break;
                    }
                }
            }

            var res = sb.ToString();
            // An all-digit name empties the builder, so the original name is returned instead of
            // an empty string.
            if (string.IsNullOrWhiteSpace(res))
            {
                return name;
            }

            return res;
        }

        /// <summary>
        /// Reads a template's thumbnail on the thread pool, so a slow file does not block the UI
        /// thread; the index lets callers order results that finish out of order.
        /// </summary>
        internal Task<StiThumbnailReport> LoadReportFileAsync(int index, string path, bool skipImage = false)
        {
            return Task.Run(() => LoadReportFileTask(index, path, skipImage));
        }

        /// <summary>
        /// Returns null both when the helper yields no thumbnail and when it throws, so callers
        /// must handle null.
        /// </summary>
        private StiThumbnailReport LoadReportFileTask(int index, string path, bool skipImage)
        {
            try
            {
                var thumbnail = StiThumbnailHelper.GetThumbnailFromTemplate(path, skipImage);
                if (thumbnail != null)
                {
                    thumbnail.Index = index;
                    // Templates with no stored name get one from the file name through
                    // GetReportName.
                    if (thumbnail.Name == null)
                    {
                        thumbnail.Name = GetReportName(path);
                    }

                    return thumbnail;
                }
            }
            catch
            {
            }

            return null;
        }

        /// <summary>
        /// Runs LoadReportForRecent on the thread pool so reading the template stays off the UI
        /// thread.
        /// </summary>
        private Task<bool> LoadReportForRecentAsync(string path)
        {
            return Task.Run(() => LoadReportForRecent(path));
        }

        /// <summary>
        /// Records in the recent-file helper whether a template contains dashboards; the detailed
        /// list reads that flag to choose each row's icon.
        /// </summary>
        private bool LoadReportForRecent(string path)
        {
            try
            {
                var reportInfo = StiReportInfoHelper.GetReportInfo(path);

                StiDashboardRecentHelper.Add(reportInfo.ContainsDbs, path, true);
            }
            catch
            {
            }

            // Always returns true, including when reading the file failed and nothing was
            // recorded.
            return true;
        }

        /// <summary>
        /// Rebuilds the detailed list: for each subfolder with templates it adds one header item
        /// followed by one row per file. It restores the highlight on the current report and
        /// optionally previews the first file, then returns whether the list has any items.
        /// </summary>
        private async Task<bool> LoadCategoryReportsAsync(bool autoSelectFirstFile)
        {
            this.listBoxGroupReports.Items.Clear();

            var reportsPath = this.DefaultReportsFolder;
            var di = new DirectoryInfo(reportsPath);
            if (!di.Exists)
            {
                this.panelNoItems.Visibility = Visibility.Visible;
                return false;
            }

            int count = 0;
            try
            {
                var subDirs = GetReportDirectories(di);
                // A per-folder try/catch means an unreadable folder is skipped while the remaining
                // folders are still listed.
                foreach (DirectoryInfo dir in subDirs)
                {
                    try
                    {
                        var subFiles = this.ReportFilesFilter.SelectMany(x => dir.GetFiles(x)).ToArray();
                        if (subFiles.Length > 0)
                        {
                            // Header items carry the raw folder name in Tag, while rows carry a
                            // FileInfo; the selection handlers rely on this difference.
                            var groupItem = new DemoReportsListBoxGroupItem()
                            {
                                Text = GetNameWithoutIndex(dir.Name),
                                Tag = dir.Name
                            };
                            this.listBoxGroupReports.Items.Add(groupItem);

                            foreach (FileInfo file in subFiles)
                            {
                                // Files the recent helper has not seen are read once so their
                                // dashboard flag is known before the icon is picked; files it
                                // already knows are not reread.
                                if (!StiDashboardRecentHelper.ContainsFile(file.FullName))
                                {
                                    await LoadReportForRecentAsync(file.FullName);
                                }

                                var img = new Image() { Margin = new Thickness(2, 0, 6, 0) };
                                StiScaleImageHelper.SetSuperImage(StiDashboardRecentHelper.ContainsDbs(file.FullName) ? "Dashboard" : "Report", ref img, 20, 20);

                                var txt = new TextBlock()
                                {
                                    TextTrimming = TextTrimming.CharacterEllipsis,
                                    VerticalAlignment = VerticalAlignment.Center,
                                    Text = GetNameWithoutIndex(Path.GetFileNameWithoutExtension(file.FullName))
                                };
                                // The grid's first column sizes to the 20-pixel icon and the text
                                // takes the rest, trimmed with an ellipsis.
                                txt.SetValue(Grid.ColumnProperty, 1);

                                var grid = new Grid
                                {
                                    VerticalAlignment = VerticalAlignment.Center,
                                    IsHitTestVisible = false
                                };
                                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Auto) });
                                grid.ColumnDefinitions.Add(new ColumnDefinition());
                                grid.Children.Add(img);
                                grid.Children.Add(txt);

                                var item = new DemoReportsListBoxFileItem
                                {
                                    Tag = file,
                                    Content = grid
                                };
                                this.listBoxGroupReports.Items.Add(item);

                                // Exact, case-sensitive match. The lock keeps
                                // OnGroupReportsSelectionChanged from previewing while the
                                // highlight is restored.
                                if (file.FullName == CurrentReportPath)
                                {
                                    this.lockListBoxGroupReports = true;
                                    this.listBoxGroupReports.SelectedItem = item;
                                    this.lockListBoxGroupReports = false;
                                }

                                count++;
                                // Every tenth file yields for a millisecond so the dispatcher can
                                // render and handle input during long scans.
                                if (count == 10)
                                {
                                    count = 0;
                                    await Task.Delay(1);
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
            }

            this.panelNoItems.Visibility = this.listBoxGroupReports.Items.Count > 0 ? Visibility.Collapsed : Visibility.Visible;

            if (autoSelectFirstFile && this.listBoxGroupReports.Items.Count > 0)
            {
                // Index 0 is always the first folder header, and a header is added only for a
                // folder with at least one file, so index 1 is the first file row.
                var firstItem = (DemoReportsListBoxFileItem)this.listBoxGroupReports.Items[1];
                this.listBoxGroupReports.SelectedItem = firstItem;
                var file = (FileInfo)firstItem.Tag;
                PreviewReport(file.FullName, null);
            }
            
            if (this.listBoxGroupReports.SelectedItem != null)
            {
                this.listBoxGroupReports.ScrollToCenterOfView(this.listBoxGroupReports.SelectedItem);
            }

            // Counts headers as well as rows, so a true result means at least one folder with
            // templates was found.
            return this.listBoxGroupReports.Items.Count > 0;
        }
        
        /// <summary>
        /// Lists subfolders of dir, excluding any whose name starts with ".stimulsoft" ignoring
        /// case, and returns null for a null argument.
        /// </summary>
        internal static DirectoryInfo[] GetReportDirectories(DirectoryInfo dir)
        {
            if (dir == null) return null;

            return dir.GetDirectories().Where(d => !d.Name.StartsWithInvariantIgnoreCase(".stimulsoft")).ToArray();
        }
        #endregion

        #region Methods.Run

        /// <summary>
        /// Places the shared viewer in the preview area and renders the given path; item is passed
        /// through to the viewer together with the path.
        /// </summary>
        private void PreviewReport(string path, StiReportItem item = null)
        {
            if (viewerElement == null)
            {
                this.viewerElement = new StiViewerElement(this);
            }

            this.presenterPreview.Content = this.viewerElement;

            viewerElement.RenderReport(path, item);

        }

        /// <summary>
        /// Overload for an already built report; unlike the path overload it also forces the
        /// preview area visible.
        /// </summary>
        private void PreviewReport(StiReport report)
        {
            if (viewerElement == null)
            {
                viewerElement = new StiViewerElement(this);
            }

            presenterPreview.Content = viewerElement;
            presenterPreview.Visibility = Visibility.Visible;

            viewerElement.RenderReport(report);

        }

        /// <summary>
        /// Previews the selected detailed-list file, but only while the detailed list is the active
        /// mode. A header or empty selection previews nothing unless showNull is set.
        /// </summary>
        private void ProcessShowGroupReportsSelection(bool showNull)
        {
            if (viewMode != StiViewMode.DetailedList) return;

            var selectedItem = listBoxGroupReports.SelectedItem as DemoReportsListBoxFileItem;
            if (selectedItem != null)
            {
                var file = (FileInfo)selectedItem.Tag;
                PreviewReport(file.FullName, null);
            }
            else
            {
                if (showNull)
                {
                    PreviewReport(null);
                }
            }
        }

        /// <summary>
        /// Same as the detailed-list version, but for the thumbnail list in thumbnail mode.
        /// </summary>
        private void ProcessShowReportsSelection(bool showNull)
        {
            if (viewMode != StiViewMode.Thumbnails) return;

            var selectedItem = listBoxReports.SelectedItem as StiReportItem;
            if (selectedItem != null)
            {
                PreviewReport(selectedItem.Path, selectedItem);
            }
            else
            {
                if (showNull)
                {
                    PreviewReport(null);
                }
            }
        }

        internal void RunDesigner(string path, StiDesignerRunMode mode)
        {
            StiDesignerLauncher.RunDesigner(path, null, mode);
        }

        internal void RunDesigner(StiDesignerWizardServiceType wizardType)
        {
            StiDesignerLauncher.RunWizardDesigner(wizardType);
        }

        internal void RunTemplateInDesigner(string path)
        {
            StiDesignerLauncher.RunCustomWizardDesigner(path);
        }
        #endregion

        /// <summary>
        /// Edits whichever list's selection is active. The group list counts as active only when it
        /// is visible and fully opaque, which is false while the collapsed panel has faded it out.
        /// </summary>
        private void EditReportInReportsList()
        {
            if (this.listBoxGroupReports.Visibility == Visibility.Visible && this.listBoxGroupReports.Opacity == 1)
            {
                var exampleItem = this.listBoxGroupReports.SelectedItem as DemoReportsListBoxFileItem;
                // Header items carry a string Tag, so the FileInfo test excludes them.
                if (exampleItem != null && exampleItem.Tag is FileInfo)
                {
                    RunDesigner(((FileInfo)exampleItem.Tag).FullName, StiDesignerRunMode.Edit);
                    return;
                }
            }
            else
            {
                var exampleItem = this.listBoxReports.SelectedItem as StiReportItem;
                if (exampleItem != null)
                {
                    RunDesigner(exampleItem.Path, StiDesignerRunMode.Edit);
                }
            }
        }

        #region Methods.View
        /// <summary>
        /// Reloads the list of the current mode without auto-selecting a file; the flag makes
        /// overlapping calls return at once.
        /// </summary>
        private async Task RefreshViewFilesAsync()
        {
            if (this.isRefreshViewFilesNow) return;

            this.isRefreshViewFilesNow = true;

            if (this.viewMode == StiViewMode.Thumbnails)
            {
                await LoadDefaultReportsAsync(false);
            }
            else
            {
                await LoadCategoryReportsAsync(false);
            }

            this.isRefreshViewFilesNow = false;
        }

        /// <summary>
        /// Switches to the detailed list: widens the side panel to 270 over 150 ms, swaps the
        /// visible list, and shows a progress indicator while loading. These widths must stay in
        /// step with OnHamburgerUnchecked, which restores 180 or 270 depending on which list is
        /// visible.
        /// </summary>
        private async Task<bool> SetDetailedListViewModeAsync(bool autoSelectFirstFile)
        {
            this.viewMode = StiViewMode.DetailedList;

            var da = new DoubleAnimation
            {
                To = 270,
                BeginTime = TimeSpan.Zero,
                Duration = TimeSpan.FromMilliseconds(150)
            };
            Storyboard.SetTarget(da, this.panelReports);
            Storyboard.SetTargetProperty(da, new PropertyPath(WidthProperty));

            var sb = new Storyboard
            {
                Children = { da }
            };
            // The animation holds its final width, so it overrides any local Width and later
            // animations start from the current value.
            sb.Begin();

            this.listBoxReports.Visibility = Visibility.Collapsed;
            this.listBoxGroupReports.Visibility = Visibility.Visible;
            this.buttonShowMore.Visibility = Visibility.Collapsed;
            this.progress.IsActive = true;

            bool result = await LoadCategoryReportsAsync(autoSelectFirstFile);
            this.progress.IsActive = false;
            // Shown only after loading completes, so switching back is not available while the
            // detailed list is still loading.
            this.buttonShowLess.Visibility = Visibility.Visible;

            return result;
        }

        /// <summary>
        /// Switches to thumbnails: narrows the side panel to 180 and swaps the visible list and
        /// buttons before loading.
        /// </summary>
        private async Task<bool> SetThumbnailsViewModeAsync(bool autoSelectFirstFile)
        {
            this.viewMode = StiViewMode.Thumbnails;

            var da = new DoubleAnimation
            {
                To = 180,
                BeginTime = TimeSpan.Zero,
                Duration = TimeSpan.FromMilliseconds(150)
            };
            Storyboard.SetTarget(da, this.panelReports);
            Storyboard.SetTargetProperty(da, new PropertyPath(WidthProperty));

            var sb = new Storyboard
            {
                Children = { da }
            };
            sb.Begin();

            this.buttonShowLess.Visibility = Visibility.Collapsed;
            this.buttonShowMore.Visibility = Visibility.Visible;

            this.listBoxReports.Visibility = Visibility.Visible;
            this.listBoxGroupReports.Visibility = Visibility.Collapsed;

            return await LoadDefaultReportsAsync(autoSelectFirstFile);
        }

        /// <summary>
        /// Reapplies whichever mode viewMode currently holds, including its animation, list
        /// visibility and a full reload.
        /// </summary>
        private async Task<bool> ViewCurrentDataAsync(bool autoSelectFirstFile)
        {
            if (this.viewMode == StiViewMode.DetailedList)
            {
                return await SetDetailedListViewModeAsync(autoSelectFirstFile);
            }
            else
            {
                return await SetThumbnailsViewModeAsync(autoSelectFirstFile);
            }
        }
        #endregion

        #region Methods.Override
        /// <summary>
        /// Handles hit testing and maximize sizing for the custom window frame. Both messages are
        /// marked handled, with the original result replaced, only in the cases below; everything
        /// else falls through to the base behaviour with IntPtr.Zero.
        /// </summary>
        [SecuritySafeCritical]
        protected override IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            // WM_NCHITTEST. The cursor position is read in screen pixels and converted to window
            // coordinates, so the thresholds below are in window units.
            if (msg == 0x84)
            {
                Point pt = this.PointFromScreen(new Point(System.Windows.Forms.Cursor.Position.X, System.Windows.Forms.Cursor.Position.Y));
                double width = ActualWidth;

                // While not maximized, a 4-unit band at each edge gives a resize zone; the corners
                // are tested first so they win over plain edges.
                if (WindowState != WindowState.Maximized)
                {
                    /*1-й*/
                    if (pt.X < 4 && pt.Y < 4)
                    {
                        handled = true;
                        return new IntPtr(13);
                    }

                    /*2-й*/
                    if (pt.X > width - 4 && pt.Y < 4)
                    {
                        handled = true;
                        return new IntPtr(14);
                    }

                    double height = ActualHeight;

                    /*3-й*/
                    if (pt.X < 4 && pt.Y > height - 4)
                    {
                        handled = true;
                        return new IntPtr(16);
                    }

                    /*4-й*/
                    if (pt.X > width - 4 && pt.Y > height - 4)
                    {
                        handled = true;
                        return new IntPtr(17);
                    }

                    /*5-й*/
                    if (pt.X < 4)
                    {
                        handled = true;
                        return new IntPtr(10);
                    }

                    /*6-й*/
                    if (pt.X > width - 4)
                    {
                        handled = true;
                        return new IntPtr(11);
                    }

                    /*7-й*/
                    if (pt.Y < 4)
                    {
                        handled = true;
                        return new IntPtr(12);
                    }

                    /*8-й*/
                    if (pt.Y > height - 4)
                    {
                        handled = true;
                        return new IntPtr(15);
                    }
                }

                // Outside the borders, the top 40 units act as a caption for dragging, except over
                // the left title panel and the right header content, where IntPtr.Zero with
                // handled left false lets their controls get the mouse.
                if (pt.Y < 40)
                {
                    if (pt.X < this.panelLeftTitle.ActualWidth)
                    {
                        return IntPtr.Zero;
                    }

                    if (this.windowBorder.RightHeaderContent != null)
                    {
                        // The width is truncated to an integer before the fixed 138 and the right
                        // margin are added; for example a width of 200.6 and margin 10 give 348,
                        // so on a 1000-wide window x from 652 onward is not caption.
                        double headerContentWidth = (int)this.windowBorder.RightHeaderContent.ActualWidth + 138 + this.windowBorder.RightHeaderContent.Margin.Right;
                        if (pt.X >= width - headerContentWidth)
                        {
                            return IntPtr.Zero;
                        }
                    }

                    handled = true;
                    // Returning the caption code makes the system drag the window and handle
                    // double-click maximizing.
                    return new IntPtr(2);
                }
            }
            else if (msg == RibbonWinApi.WM_GETMINMAXINFO)
            {
                // WM_GETMINMAXINFO. The structure is read from lParam, edited, and written back.
                RibbonWinApi.MINMAXINFO mmi = (RibbonWinApi.MINMAXINFO)Marshal.PtrToStructure(lParam, typeof(RibbonWinApi.MINMAXINFO));

                // Adjust the maximized size and position to fit the work area of the correct monitor
                IntPtr monitor = RibbonWinApi.MonitorFromWindow(hwnd, RibbonWinApi.MONITOR_DEFAULTTONEAREST);

                if (monitor != IntPtr.Zero)
                {
                    RibbonWinApi.MONITORINFO monitorInfo = new RibbonWinApi.MONITORINFO();
                    RibbonWinApi.GetMonitorInfo(monitor, monitorInfo);
                    RibbonWinApi.RECT rcWorkArea = monitorInfo.rcWork;
                    RibbonWinApi.RECT rcMonitorArea = monitorInfo.rcMonitor;
                    // The maximized position is the work area's offset within the monitor; for
                    // example with a 48-pixel taskbar on the left, rcMonitor.Left 0 and
                    // rcWork.Left 48 give x = 48, and the maximized size is the work area's size,
                    // so the taskbar stays uncovered.
                    mmi.ptMaxPosition.x = Math.Abs(rcWorkArea.Left - rcMonitorArea.Left);
                    mmi.ptMaxPosition.y = Math.Abs(rcWorkArea.Top - rcMonitorArea.Top);
                    mmi.ptMaxSize.x = Math.Abs(rcWorkArea.Right - rcWorkArea.Left);
                    mmi.ptMaxSize.y = Math.Abs(rcWorkArea.Bottom - rcWorkArea.Top);

                    mmi.ptMaxTrackSize.x = mmi.ptMaxSize.x;
                    mmi.ptMaxTrackSize.y = mmi.ptMaxSize.y;

                    // MinWidth and MinHeight are in device-independent units, so they are
                    // multiplied by the scale factors to give the pixel values the system expects.
                    mmi.ptMinTrackSize = new RibbonWinApi.POINT((int)(this.MinWidth * StiScale.X), (int)(this.MinHeight * StiScale.Y));
                }

                // Written back even when no monitor was found, in which case the structure is
                // unchanged, and the message is marked handled in both cases.
                Marshal.StructureToPtr(mmi, lParam, true);
                handled = true;
            }

            return IntPtr.Zero;
        }
        #endregion

        #region Methods.Localization

        /// <summary>
        /// Rebuilds the language dropdown each time it opens: a Default entry, then a separator and
        /// one entry per valid localization file, sorted by description. Errors end the build
        /// silently but still stop the progress indicator.
        /// </summary>
        private async Task BuildSelectLanguageMenuItemAsync()
        {
            biSelectLanguageContent.Children.Clear();

            progressLanguage.IsActive = true;
            // The short delay lets the progress indicator appear before the directory scan.
            await Task.Delay(100);
            try
            {
                var defaultItem = new StiMenuItem
                {
                    Header = StiLocalization.Get("FormOptions", "Default"),
                    IsChecked = StiLocalization.Localization == string.Empty
                };
                defaultItem.Click += OnSelectLanguageClick;

                biSelectLanguageContent.Children.Add(defaultItem);

                var path = StiOptions.Localization.GetDirectory();
                var di = new DirectoryInfo(path);
                if (di.Exists)
                {
                    // Names containing ".ext" or "server." are skipped; every other file is
                    // offered if GetParam reports a language for it.
                    var pack = di.GetFiles().Where(f => !f.Name.Contains(".ext") && !f.Name.Contains("server."));
                    biSelectLanguageContent.Children.Add(new StiHorizontalSeparator());

                    var languageItems = new List<StiMenuItem>();
                    foreach (var fi in pack)
                    {
                        StiLocalization.GetParam(fi.FullName, out string language, out string description, out string cultureName, path);

                        if (!string.IsNullOrEmpty(language))
                        {
                            var mi = new StiMenuItem
                            {
                                Header = description,
                                IsChecked = fi.Name == StiLocalization.Localization,
                                Tag = fi.Name
                            };
                            mi.Click += OnSelectLanguageClick;
                            languageItems.Add(mi);
                        }
                    }

                    // Sorted by the description shown to the user, not by file name.
                    foreach (var mi in languageItems.OrderBy(x => x.Header as string))
                    {
                        biSelectLanguageContent.Children.Add(mi);
                    }
                }
            }
            catch
            {
            }

            progressLanguage.IsActive = false;
        }
        #endregion

        #region Methods.WelcomeScreen
        /// <summary>
        /// Allows the welcome screen only when the Reports folder contains one of the two "Get
        /// Started" folders; it must run before ShowWelcomeScreen.
        /// </summary>
        private void CheckWelcomeScreen()
        {
            string reportsPath = this.DefaultReportsFolder;
            if (Directory.Exists(reportsPath))
            {
                if (Directory.Exists(Path.Combine(reportsPath, "01. Get Started with Reports")) ||
                    Directory.Exists(Path.Combine(reportsPath, "02. Get Started with Dashboards")))
                {
                    this.allowWelcomeScreen = true;
                }
            }
        }

        /// <summary>
        /// Hides the main body and edit button and shows the welcome control when allowed. A true
        /// result tells the constructor to skip the Loaded-based start, because
        /// HideWelcomeScreenAsync will perform the first load.
        /// </summary>
        private bool ShowWelcomeScreen()
        {
            bool res = false;
            try
            {
                if (this.allowWelcomeScreen)
                {
                    res = true;
                    this.buttonEditReport.Visibility = Visibility.Collapsed;
                    this.panelBody.Visibility = Visibility.Collapsed;

                    this.presenterWelcomeScreen.Visibility = Visibility.Visible;
                    this.presenterWelcomeScreen.Content = new StiWelcomeScreenControl(this, DefaultReportsFolder);
                }
            }
            catch
            {
            }

            return res;
        }

        /// <summary>
        /// Returns from the welcome screen to the main body. On the first call it chooses the
        /// report to open: the picked thumbnail, which also sets the start category, or else the
        /// first template of the first subfolder. It then loads the lists and previews that report;
        /// later calls only swap the panels.
        /// </summary>
        internal async Task HideWelcomeScreenAsync(StiThumbnailReport thumbnail)
        {
            this.presenterWelcomeScreen.Visibility = Visibility.Collapsed;
            this.presenterWelcomeScreen.Content = null;

            this.panelBody.Visibility = Visibility.Visible;
            this.buttonEditReport.Visibility = Visibility.Visible;

            string reportPath = null;

            if (!this.isInit)
            {
                if (thumbnail != null)
                {
                    reportPath = thumbnail.Path;
                    // Stored so LoadDefaultReportsAsync selects this report once its folder is
                    // listed.
                    this.firstReportPath = reportPath;

                    // A dashboard pick makes the thumbnail loader open the dashboards folder
                    // first.
                    this.startCategory = thumbnail.IsDbs ? StiDemoStartCategory.Dashboards : StiDemoStartCategory.Reports;
                }
                else
                {
                    var di = new DirectoryInfo(this.DefaultReportsFolder);
                    if (di.Exists)
                    {
                        var subDirs = GetReportDirectories(di);
                        if (subDirs != null && subDirs.Length > 0)
                        {
                            // Uses a fixed "*.mrt" pattern rather than ReportFilesFilter.
                            var files = subDirs[0].GetFiles("*.mrt");
                            if (files != null && files.Length > 0)
                            {
                                reportPath = files[0].FullName;
                                this.firstReportPath = reportPath;
                            }
                        }
                    }
                }

                // Set before awaiting the load so a second call made during the load does not
                // start another one.
                isInit = true;

                // Loads without auto-select, so the selection comes from firstReportPath and the
                // preview comes from the code below.
                await ViewCurrentDataAsync(false);
            }

            if (reportPath != null)
            {
                PreviewReport(reportPath);
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// Runs once, only when no welcome screen was shown: it detaches itself, previews with a
        /// null argument, then loads the active mode and auto-selects its first file.
        /// </summary>
        private async void This_Loaded(object sender, RoutedEventArgs e)
        {
            this.Loaded -= This_Loaded;

            // Marks the initial load as started, so a later HideWelcomeScreenAsync call only swaps
            // panels.
            this.isInit = true;
            PreviewReport(null);

            await ViewCurrentDataAsync(true);
        }

        /// <summary>
        /// Squares the panel and button corners when maximized and rounds the outer corners by 8
        /// otherwise, matching the window frame.
        /// </summary>
        private void This_StateChanged(object sender, EventArgs e)
        {
            this.panelReports.CornerRadius = this.WindowState == WindowState.Maximized ? new CornerRadius(0) : new CornerRadius(0, 0, 0, 8);
            this.hamburgerButton.CornerRadius = this.WindowState == WindowState.Maximized ? new CornerRadius(0) : new CornerRadius(8, 0, 0, 0);
            this.buttonShowLess.CornerRadius = this.buttonShowMore.CornerRadius =  this.WindowState == WindowState.Maximized ? new CornerRadius(0) : new CornerRadius(0, 0, 0, 8);
        }

        /// <summary>
        /// Persists recent-file data and window bounds, using the same 1024 by 768 fallback size as
        /// on load, and detaches from the static license event.
        /// </summary>
        private void ThisClosed(object sender, EventArgs e)
        {
            StiLicense.LicenseChanged -= License_LicenseChanged;
            StiDashboardRecentHelper.Save();
            StiWindowHelper.SaveStateWindow(this, new System.Drawing.Size(1024, 768));
        }

        /// <summary>
        /// F5 reloads the current list; the event is marked handled before the await.
        /// </summary>
        private async void ThisKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.F5)
            {
                e.Handled = true;
                await RefreshViewFilesAsync();
            }
        }        

        #region Viewer Events
        /// <summary>
        /// Re-renders the viewer after a license change; a missing viewer or viewer control is
        /// skipped and errors are ignored.
        /// </summary>
        private void License_LicenseChanged(object sender, EventArgs e)
        {
            try
            {
                this.viewerElement?.viewerControl?.Refresh();
            }
            catch
            {
            }
        }
        #endregion

        #region Reports
        /// <summary>
        /// Enter previews the current thumbnail selection, even if the lock flag suppressed the
        /// preview on selection change.
        /// </summary>
        private void OnReportsKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                e.Handled = true;
                ProcessShowReportsSelection(false);
            }
        }

        /// <summary>
        /// Remembers a selected report only when its file still exists, so clearing the selection
        /// never resets CurrentReportPath. Once any path has been set, the edit button is enabled;
        /// before that it depends on the active list's selection.
        /// </summary>
        private void OnReportsSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var item = this.listBoxReports.SelectedItem as StiReportItem;
            if (item != null && File.Exists(item.Path))
            {
                CurrentReportPath = item.Path;
            }

            if (CurrentReportPath != null)
            {
                this.buttonEditReport.IsEnabled = true;
            }
            else
            {
                if (this.listBoxGroupReports.Visibility == Visibility.Visible && this.listBoxGroupReports.Opacity == 1)
                {
                    this.buttonEditReport.IsEnabled = this.listBoxGroupReports.SelectedItem is DemoReportsListBoxFileItem;
                }
                else
                {
                    this.buttonEditReport.IsEnabled = this.listBoxReports.SelectedItem is StiReportItem;
                }
            }

            // Checked after the path and button updates, so a locked selection still changes them
            // and only the preview is skipped.
            if (this.lockListBoxReports) return;

            ProcessShowReportsSelection(false);
        }
        #endregion

        #region GroupReports
        /// <summary>
        /// Enter previews the current detailed-list selection, even if the lock flag suppressed the
        /// preview on selection change.
        /// </summary>
        private void OnGroupReportsKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                e.Handled = true;
                ProcessShowGroupReportsSelection(false);
            }
        }

        /// <summary>
        /// Same flow as the thumbnail handler; header items are not file items, so selecting one
        /// leaves the path unchanged.
        /// </summary>
        private void OnGroupReportsSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var selectedItem = listBoxGroupReports.SelectedItem as DemoReportsListBoxFileItem;
            if (selectedItem != null)
            {
                var file = (FileInfo)selectedItem.Tag;
                if (file.Exists)
                {
                    CurrentReportPath = file.FullName;
                }
            }

            if (CurrentReportPath != null)
            {
                this.buttonEditReport.IsEnabled = true;
            }
            else
            {
                if (this.listBoxGroupReports.Visibility == Visibility.Visible && this.listBoxGroupReports.Opacity == 1)
                {
                    this.buttonEditReport.IsEnabled = this.listBoxGroupReports.SelectedItem is DemoReportsListBoxFileItem;
                }
                else
                {
                    this.buttonEditReport.IsEnabled = this.listBoxReports.SelectedItem is StiReportItem;
                }
            }

            if (this.lockListBoxGroupReports) return;

            ProcessShowGroupReportsSelection(false);
        }
        #endregion

        #region LinkStimulsoft
        /// <summary>
        /// Marked handled so the click does not reach underlying elements, then the link is handed
        /// to Process.Start.
        /// </summary>
        private void OnLinkStimulsoftDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
            Process.Start("http://www.reportsuite.example");
        }
        #endregion

        #region HamburgerButton
        /// <summary>
        /// Expands the collapsed side panel over 200 ms back to the width of the visible list.
        /// Contents fade in after a 50 ms delay while the panel is growing, and the lists are
        /// re-enabled and the hamburger's row span and border restored only when the storyboard
        /// completes.
        /// </summary>
        private void OnHamburgerUnchecked(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            this.buttonShowLess.IsEnabled = this.buttonShowMore.IsEnabled = true;

            // 180 and 270 match the widths used by SetThumbnailsViewModeAsync and
            // SetDetailedListViewModeAsync.
            double width = this.listBoxReports.Visibility == Visibility.Visible ? 180 : 270;
            var da = new DoubleAnimation
            {
                To = width,
                BeginTime = TimeSpan.Zero,
                Duration = TimeSpan.FromMilliseconds(200)
            };
            Storyboard.SetTarget(da, this.panelReports);
            Storyboard.SetTargetProperty(da, new PropertyPath(WidthProperty));

            var da2 = new DoubleAnimation
            {
                To = 1,
                BeginTime = TimeSpan.FromMilliseconds(50),
                Duration = TimeSpan.FromMilliseconds(40),
            };
            Storyboard.SetTarget(da2, this.panelLinkStimulsoft);
            Storyboard.SetTargetProperty(da2, new PropertyPath(UIElement.OpacityProperty));
            this.panelLinkStimulsoft.IsEnabled = true;

            var da3 = new DoubleAnimation
            {
                To = 1,
                BeginTime = TimeSpan.FromMilliseconds(50),
                Duration = TimeSpan.FromMilliseconds(40),
            };
            Storyboard.SetTarget(da3, this.listBoxReports);
            Storyboard.SetTargetProperty(da3, new PropertyPath(UIElement.OpacityProperty));

            var da4 = new DoubleAnimation
            {
                To = 1,
                BeginTime = TimeSpan.FromMilliseconds(50),
                Duration = TimeSpan.FromMilliseconds(40),
            };
            Storyboard.SetTarget(da4, this.listBoxGroupReports);
            Storyboard.SetTargetProperty(da4, new PropertyPath(UIElement.OpacityProperty));

            var da6 = new DoubleAnimation
            {
                To = 1,
                BeginTime = TimeSpan.Zero,
                Duration = TimeSpan.FromMilliseconds(50),
            };
            Storyboard.SetTarget(da6, this.buttonShowMore);
            Storyboard.SetTargetProperty(da6, new PropertyPath(UIElement.OpacityProperty));

            var da7 = new DoubleAnimation
            {
                To = 1,
                BeginTime = TimeSpan.Zero,
                Duration = TimeSpan.FromMilliseconds(50),
            };
            Storyboard.SetTarget(da7, this.buttonShowLess);
            Storyboard.SetTargetProperty(da7, new PropertyPath(UIElement.OpacityProperty));

            // The empty-state panel's opacity jumps back to 1 at 30 ms with no fade; whether it is
            // visible is still controlled by the loaders.
            var da5 = new DoubleAnimation
            {
                To = 1,
                BeginTime = TimeSpan.FromMilliseconds(30),
                Duration = TimeSpan.Zero,
            };
            Storyboard.SetTarget(da5, this.panelNoItems);
            Storyboard.SetTargetProperty(da5, new PropertyPath(UIElement.OpacityProperty));

            Storyboard sb = new Storyboard
            {
                Children = { da, da2, da3, da4, da6, da7, da5 },
            };
            sb.Completed += (d, args) =>
            {
                this.listBoxReports.IsEnabled = true;
                this.listBoxGroupReports.IsEnabled = true;
                this.hamburgerButton.SetValue(Grid.RowSpanProperty, 1);
                this.hamburgerButton.BorderThickness = new Thickness(0, 0, 0, 1);
            };

            sb.Begin();
        }

        /// <summary>
        /// Collapses the side panel to a 44-wide strip: the context menu is removed, the view
        /// buttons are disabled, and the lists, link and buttons fade to transparent. On completion
        /// the lists are disabled and the hamburger button spans three rows without a border.
        /// EditReportInReportsList and the selection handlers read the resulting opacity of 0 as
        /// the group list being inactive.
        /// </summary>
        private void OnHamburgerChecked(object sender, RoutedEventArgs e)
        {
            e.Handled = true;

            this.panelReports.ContextMenu = null;
            this.buttonShowLess.IsEnabled = this.buttonShowMore.IsEnabled = false;

            var da = new DoubleAnimation
            {
                To = 44,
                BeginTime = TimeSpan.Zero,
                Duration = TimeSpan.FromMilliseconds(200)
            };
            Storyboard.SetTarget(da, this.panelReports);
            Storyboard.SetTargetProperty(da, new PropertyPath(WidthProperty));

            var da2 = new DoubleAnimation
            {
                To = 0,
                BeginTime = TimeSpan.Zero,
                Duration = TimeSpan.FromMilliseconds(40),
            };
            Storyboard.SetTarget(da2, this.panelLinkStimulsoft);
            Storyboard.SetTargetProperty(da2, new PropertyPath(UIElement.OpacityProperty));
            this.panelLinkStimulsoft.IsEnabled = false;

            var da3 = new DoubleAnimation
            {
                To = 0,
                BeginTime = TimeSpan.Zero,
                Duration = TimeSpan.FromMilliseconds(40),
            };
            Storyboard.SetTarget(da3, this.listBoxReports);
            Storyboard.SetTargetProperty(da3, new PropertyPath(UIElement.OpacityProperty));

            var da4 = new DoubleAnimation
            {
                To = 0,
                BeginTime = TimeSpan.Zero,
                Duration = TimeSpan.FromMilliseconds(40),
            };
            Storyboard.SetTarget(da4, this.listBoxGroupReports);
            Storyboard.SetTargetProperty(da4, new PropertyPath(UIElement.OpacityProperty));

            var da6 = new DoubleAnimation
            {
                To = 0,
                BeginTime = TimeSpan.Zero,
                Duration = TimeSpan.FromMilliseconds(80),
            };
            Storyboard.SetTarget(da6, this.buttonShowMore);
            Storyboard.SetTargetProperty(da6, new PropertyPath(UIElement.OpacityProperty));

            var da7 = new DoubleAnimation
            {
                To = 0,
                BeginTime = TimeSpan.Zero,
                Duration = TimeSpan.FromMilliseconds(80),
            };
            Storyboard.SetTarget(da7, this.buttonShowLess);
            Storyboard.SetTargetProperty(da7, new PropertyPath(UIElement.OpacityProperty));

            var da5 = new DoubleAnimation
            {
                To = 0,
                BeginTime = TimeSpan.Zero,
                Duration = TimeSpan.Zero,
            };
            Storyboard.SetTarget(da5, this.panelNoItems);
            Storyboard.SetTargetProperty(da5, new PropertyPath(UIElement.OpacityProperty));

            Storyboard sb = new Storyboard
            {
                Children = { da, da2, da3, da4, da6, da7, da5 },
            };
            sb.Completed += (d, args) =>
            {
                this.listBoxReports.IsEnabled = false;
                this.listBoxGroupReports.IsEnabled = false;
                this.hamburgerButton.SetValue(Grid.RowSpanProperty, 3);
                this.hamburgerButton.BorderThickness = new Thickness(0);
            };

            sb.Begin();
        }
        #endregion

        #region ButtonsView
        /// <summary>
        /// Switches to the detailed list without auto-selecting; the existing highlight is restored
        /// from CurrentReportPath.
        /// </summary>
        private async void ButtonShowMore_Click(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            await SetDetailedListViewModeAsync(false);
        }

        /// <summary>
        /// Switches to thumbnails without auto-selecting; the current report's folder is reopened
        /// by LoadDefaultReportsAsync.
        /// </summary>
        private async void ButtonShowLess_Click(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            await SetThumbnailsViewModeAsync(false);
        }
        #endregion

        #region ButtonEdit
        /// <summary>
        /// Opens the designer for the current report, or for the active list's selection when no
        /// path is known. BlockRunning ignores clicks for one second after each launch, and any
        /// exception is shown through the exception dialog instead of escaping the handler.
        /// </summary>
        private void OnEditReportClick(object sender, RoutedEventArgs e)
        {
            try
            {
                e.Handled = true;
                if (this.IsRunBlocked) return;

                BlockRunning();

                if (CurrentReportPath != null)
                {
                    this.RunDesigner(CurrentReportPath, StiDesignerRunMode.Edit);
                }
                else
                {
                    EditReportInReportsList();
                }
            }
            catch (Exception ex)
            {
                StiWpfExceptionProvider.Show(ex, null, false);
            }
        }
        #endregion

        #region Languages
        /// <summary>
        /// Rebuilds the menu on every open, so check marks always match the current localization.
        /// </summary>
        private async void OnSelectLanguageOpened(object sender, RoutedEventArgs e)
        {
            await BuildSelectLanguageMenuItemAsync();
        }

        /// <summary>
        /// Applies the clicked language. An item without a file name Tag resets to the default
        /// localization; otherwise the name is reduced to its file part and validated with
        /// GetParam, and an invalid file is ignored with no change. Each accepted choice is saved
        /// to settings and reapplied to the labels.
        /// </summary>
        private async void OnSelectLanguageClick(object sender, RoutedEventArgs e)
        {
            // Closes the dropdown before the change is applied.
            this.biSelectLanguage.IsChecked = false;
            string fileName = (sender as StiMenuItem)?.Tag as string;

            if (string.IsNullOrEmpty(fileName))
            {
                StiLocalization.Localization = string.Empty;

                // Settings are loaded before writing so other saved values are kept when the file
                // is saved.
                StiSettings.Load();
                StiSettings.Set("Localization", "FileName", string.Empty);
                StiSettings.Save();

                Localize();
                return;
            }

            var path = StiOptions.Localization.GetDirectory();

            fileName = Path.GetFileName(fileName);

            StiLocalization.GetParam(fileName, out string language, out string description, out string cultureName, path);
            if (string.IsNullOrEmpty(language)) return;

            StiLocalization.Localization = fileName;

            StiSettings.Load();
            StiSettings.Set("Localization", "FileName", fileName);
            StiSettings.Save();

            Localize();

            // Rebuilt so the check mark moves to the new language; the reset branch leaves this to
            // the next menu open.
            await BuildSelectLanguageMenuItemAsync();
        }
        #endregion
        #endregion
    }
    #endregion
}

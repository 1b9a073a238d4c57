/*
 * Hosts a tabbed viewer that shows either a paginated report or a dashboard. Both RenderReport
 * overloads follow the same path. They reject re-entry, reset dashboard state and install a
 * progress control. Then they either build a dashboard viewer in tab 1 or render into the report
 * viewer in tab 0. The file overload also loads the report, registers a demo data set that static
 * fields load once for all instances, compiles the report and saves a thumbnail. Once a call is
 * past the re-entry check, a finally block clears the busy flag and the progress control,
 * including after early returns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Demo.Helpers;
using Stimulsoft.Base;
using Stimulsoft.Controls.Wpf;
using Stimulsoft.Controls.Wpf.Exceptions;
using Stimulsoft.Dashboard.Viewer.Wpf;
using Stimulsoft.Report;
using Stimulsoft.Report.Check;
using Stimulsoft.Report.Dashboard.Helpers;
using Stimulsoft.Report.Viewer;
using Stimulsoft.Report.Wpf;
using Stimulsoft.Report.Wpf.Events;

namespace Demo.UI
{
    public partial class StiViewerElement : UserControl, IDisposable
    {
        #region Fields
        private StiDemoMainWindow ownerWindow;
        /// <summary>
        /// Guards both RenderReport overloads against re-entry; it is set inside each try and
        /// cleared only in its finally.
        /// </summary>
        private bool isReportRenderingNow = false;
        /// <summary>
        /// Replaced by CreateDbsViewer on each dashboard render; Localize forwards to whichever
        /// instance is current.
        /// </summary>
        private StiWpfDashboardViewerControl dashboardViewer = null;
        /// <summary>
        /// Filled by the compiler call in the file overload and reset to null at the start of every
        /// accepted render, so an old check result is not reused.
        /// </summary>
        private StiCheckHelper checkHelper;
        #endregion

        #region Fields.Static
        /// <summary>
        /// Shared by all instances and registered with every file-loaded report whose dictionary
        /// has no resources; stays null if the data files are missing or reading them fails.
        /// </summary>
        private static DataSet dataSet;
        /// <summary>
        /// Set before the load attempt, so a failed or skipped load is not retried on later
        /// renders.
        /// </summary>
        private static bool isInitDataSet;
        #endregion

        #region Fields.Elements
        public StiWpfViewerControl viewerControl;
        #endregion

        #region Properties
        /// <summary>
        /// True only after a render took the dashboard branch; each accepted render call resets it
        /// to false first.
        /// </summary>
        public bool IsDashboard
        {
            get;
            private set;
        }
        #endregion

        #region Ctor
        public StiViewerElement(StiDemoMainWindow ownerWindow)
        {
            // Global option, set before the viewer control below is constructed.
            StiOptions.Viewer.Windows.ShowThumbsPanel = false;

            this.InitializeComponent();

            this.viewerControl = new StiWpfViewerControl
            {
                ZoomMode = StiZoomMode.PageWidth,
                ShowClose = false,
                UseDesignerWinFormsForEditReport = true
            };

            // Keeps the owner window's current path in step with files opened from inside the
            // viewer.
            this.viewerControl.ReportOpened += OnViewerControlReportOpened;
            this.tabItemViewerReport.Content = this.viewerControl;
            this.ownerWindow = ownerWindow;

            // Flattens the toolbar corners and keeps one-pixel borders only on the listed sides.
            this.viewerControl.MainToolBar.CornerRadius = new CornerRadius(0);
            this.viewerControl.MainToolBar.BorderThickness = new Thickness(0, 0, 0, 1);
            this.viewerControl.ViewModeToolBar.CornerRadius = new CornerRadius(0);
            this.viewerControl.ViewModeToolBar.BorderThickness = new Thickness(1, 1, 0, 0);
            this.viewerControl.PageControlToolBar.CornerRadius = new CornerRadius(0);
            this.viewerControl.PageControlToolBar.BorderThickness = new Thickness(0, 1, 1, 0);

            this.Localize();
        }
        #endregion

        #region Methods.Localize
        public void Localize()
        {
            this.viewerControl?.Localize();

            if (this.dashboardViewer != null)
            {
                // The dashboard viewer's Localize is looked up and called by reflection, with no
                // arguments.
                var methodInfo = this.dashboardViewer.GetType().GetMethod("Localize");
                methodInfo.Invoke(this.dashboardViewer, null);
            }
        }
        #endregion

        #region Methods.IDisposable
        public void Dispose()
        {
            if (this.viewerControl != null)
            {
                // The report is detached before the control itself is disposed, and the owner
                // reference is dropped afterwards.
                this.viewerControl.Report = null;
                this.viewerControl.Dispose();
            }

            this.ownerWindow = null;
        }
        #endregion

        #region Methods
        private void CreateDbsViewer(StiReport report)
        {
            // A new control is built per dashboard render and stored in the field that Localize
            // uses; the caller places it in the dashboard tab.
            this.dashboardViewer = new StiWpfDashboardViewerControl(report, -1)
            {
                Margin = new Thickness(0, 0, 0, -33)
            };
        }

        public void RenderReport(string file, StiReportItem item)
        {
            // A call that arrives while a render is in progress is ignored and changes nothing:
            // it returns before the state below is cleared and before the finally block.
            if (this.isReportRenderingNow) return;
            // Clears the previous render's check result, dashboard flag and dashboard tab content.
            checkHelper = null;
            IsDashboard = false;
            tabItemViewerDashboard.Content = null;
            
            try
            {
                this.isReportRenderingNow = true;

                // The progress control starts collapsed and lives in progressContainer only for
                // this call; the finally block removes it.
                StiOptions.Engine.AllowProgressExternalAccess = true;
                var progressControl = new StiProgressControl
                {
                    VerticalAlignment = VerticalAlignment.Center,
                    HorizontalAlignment = HorizontalAlignment.Center,
                    Visibility = Visibility.Collapsed
                };
                this.progressContainer.Children.Clear();
                this.progressContainer.Children.Add(progressControl);

                var progressInformation = new StiCloudProgressInformation(progressControl);
                
                // Recorded before the null check, so a null file also clears the owner's path.
                this.ownerWindow.CurrentReportPath = file;
                // A null file empties the viewer and switches to tab 1; the finally block still
                // runs.
                if (file == null)
                {
                    this.viewerControl.Report = null;
                    this.tabControl.SelectedIndex = 1;
                    return;
                }

                var shortFileName = Path.GetFileName(file);
                if (File.Exists(file))
                {
                    var report = new StiReport();

                    bool reportRenderingError = false;
                    try
                    {
                        report.Load(file);

                        // The file is recorded as recent as soon as it loads, before any compile
                        // check or rendering.
                        StiDashboardRecentHelper.Add(report.ContainsDashboard, file, saveSettings: true);

                        // The XML data is read only if both Demo.xml and Demo.xsd exist, and the
                        // schema is read first so the data loads into defined tables.
                        if (!isInitDataSet)
                        {
                            isInitDataSet = true;
                            try
                            {
                                var folder = StiFolderHelper.GetDataFolder(this.ownerWindow.DefaultReportsFolder);
                                var xmlFilePath = Path.Combine(folder, "Demo.xml");
                                var xsdFilePath = Path.Combine(folder, "Demo.xsd");
                                if (File.Exists(xmlFilePath) && File.Exists(xsdFilePath))
                                {
                                    dataSet = new DataSet();
                                    dataSet.ReadXmlSchema(xsdFilePath);
                                    dataSet.ReadXml(xmlFilePath);
                                }
                            }
                            catch
                            {
                                dataSet = null;
                            }
                        }
                        // Only reports without dictionary resources get the shared demo data,
                        // registered under the name Demo.
                        if (report.Dictionary.Resources.Count == 0 && dataSet != null)
                        {
                            report.RegData("Demo", dataSet);
                        }

						// Dashboards skip compilation: the report viewer is emptied, tab 1 is
						// shown and a fresh dashboard viewer holds the loaded report. The return
						// skips the assignment to viewerControl below, while finally still clears
						// the busy flag.
						if (report.Pages.ContainsDashboards)
						{
							this.viewerControl.Report = null;
							this.IsDashboard = true;
							this.tabControl.SelectedIndex = 1;
							this.CreateDbsViewer(report);
							this.tabItemViewerDashboard.Content = this.dashboardViewer;
							return;
						}
						else
						{
							this.tabControl.SelectedIndex = 0;
							// Compile may fill checkHelper; with any errors, a check balloon
							// anchored to the main toolbar is shown and rendering stops before the
							// viewer gets a report.
							var compiledReport = StiReportCompiler.Compile(file, report, ref checkHelper);
							if (checkHelper != null && checkHelper.ErrorsCount > 0)
							{
								var checkUserControl = new StiChecksBalloonUserControl(checkHelper, report, this.ownerWindow);
								checkUserControl.Show(this.viewerControl.MainToolBar);
								return;
							}

							// The compiled report replaces the loaded one from here on, so
							// progress, rendering and the viewer all use it.
							report = compiledReport;
							report.Progress = progressInformation;
							report.RenderWithWpf();

							// A thumbnail is saved and pushed to the list item only when rendering
							// finished and an item was passed.
							if (report.IsRendered && item != null)
							{
								var thumbnail = StiThumbnailHelper.SaveThumbnail(report, file);
								item.UpdateImage(thumbnail);
							}
						}
					}
					catch (StiDashboardNotSupportedException)
					{
						// reportRenderingError stays false here, so unless the report was stopped
						// the block below still assigns it to the viewer.
						StiDashboardNotSupportedWindow.Run(this);
					}
					catch (Exception ex)
					{
						reportRenderingError = true;
						// A stopped report still counts as an error, but its exception is not
						// shown.
						if (!report.IsStopped)
						{
							StiWpfExceptionProvider.Show(ex);
						}
					}

					// Reached after a normal render or the dashboard-not-supported catch; the
					// viewer then shows the report from its first page.
					if (!report.IsStopped && !reportRenderingError)
					{
						this.viewerControl.Report = report;
						this.viewerControl.InvokePageFirst();
					}
				}
				else
				{
					// A missing file selects tab 0 and shows a not-found message naming only the
					// file, not its folder.
					this.tabControl.SelectedIndex = 0;
					StiMessageBox.Show("'" + shortFileName + "' not found");
				}
			}
			finally
			{
				this.isReportRenderingNow = false;
				this.progressContainer.Children.Clear();
			}
		}

        /// <summary>
        /// Same path as the file overload but for an in-memory report, without loading, demo data,
        /// recent-file record, compilation or thumbnail; the owner's path is set to null because no
        /// file backs the report.
        /// </summary>
        public void RenderReport(StiReport report)
        {
            if (this.isReportRenderingNow) return;
            checkHelper = null;
            IsDashboard = false;
            tabItemViewerDashboard.Content = null;

            try
            {
                this.isReportRenderingNow = true;
                
                StiOptions.Engine.AllowProgressExternalAccess = true;
                var progressControl = new StiProgressControl
                {
                    VerticalAlignment = VerticalAlignment.Center,
                    HorizontalAlignment = HorizontalAlignment.Center,
                    Visibility = Visibility.Collapsed
                };
                this.progressContainer.Children.Clear();
                this.progressContainer.Children.Add(progressControl);

                var progressInformation = new StiCloudProgressInformation(progressControl);
                
                this.ownerWindow.CurrentReportPath = null;
                if (report == null)
                {
                    this.viewerControl.Report = null;
                    this.tabControl.SelectedIndex = 1;
                    return;
                }

                bool reportRenderingError = false;
                try
                {
                    if (report.Pages.ContainsDashboards)
                    {
                        this.viewerControl.Report = null;
                        this.IsDashboard = true;
                        this.tabControl.SelectedIndex = 1;
                        this.CreateDbsViewer(report);
                        this.tabItemViewerDashboard.Content = this.dashboardViewer;
                        return;
                    }
                    else
                    {
                        this.tabControl.SelectedIndex = 0;
                        if (checkHelper != null && checkHelper.ErrorsCount > 0)
                        {
                            var checkUserControl = new StiChecksBalloonUserControl(checkHelper, report, this.ownerWindow);
                            checkUserControl.Show(this.viewerControl.MainToolBar);
                            return;
                        }

                        // Progress goes to the control installed above, which the finally block
                        // removes.
                        report.Progress = progressInformation;
                        report.RenderWithWpf();
                    }
                }
                catch (StiDashboardNotSupportedException)
                {
                    StiDashboardNotSupportedWindow.Run(this);
                }
                catch (Exception ex)
                {
                    reportRenderingError = true;
                    if (!report.IsStopped)
                    {
                        StiWpfExceptionProvider.Show(ex);
                    }
                }

                if (!report.IsStopped && !reportRenderingError)
                {
                    this.viewerControl.Report = report;
                    this.viewerControl.InvokePageFirst();
                }
            }
            finally
            {
                this.isReportRenderingNow = false;
                this.progressContainer.Children.Clear();
            }
        }
        #endregion

        #region Event Handlers
        private void OnViewerControlReportOpened(object sender, StiReportOpenedInViewerEventArgs e)
        {
            this.ownerWindow.CurrentReportPath = e.FileName;
        }
        #endregion

    }
}

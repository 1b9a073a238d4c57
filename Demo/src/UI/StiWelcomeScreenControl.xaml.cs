/*
 * Builds the welcome screen's thumbnail buttons from the .mrt files in two fixed subfolders of the
 * root folder, one section for reports and one for dashboards. Building starts on the first Loaded
 * event and loads the files through the main window one at a time. Each button carries its loaded
 * report in Tag. Clicking it stores the start category and the show-again choice, saves settings
 * and asks the main window to hide the screen with that report. The panel's corner radius follows
 * the main window's state.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using Stimulsoft.Base;
using Stimulsoft.Base.Localization;
using Stimulsoft.Controls.Wpf;
using Stimulsoft.Controls.Wpf.ControlsV3;
using Stimulsoft.Report;
using Stimulsoft.Report.Dashboard;

namespace Demo.UI
{
	/// <summary>
	/// Interaction logic for StiWelcomeScreenControl.xaml
	/// </summary>
	public partial class StiWelcomeScreenControl : UserControl
	{
		#region  Constants
		/// <summary>
		/// Subfolder names under the root folder that BuildAsync scans for the report and dashboard
		/// sections.
		/// </summary>
		public const string ReportFolderName = "01. Get Started with Reports";
		public const string DbsFolderName = "02. Get Started with Dashboards";
		#endregion

		#region Fields
		private StiDemoMainWindow mainWindow;
		private string rootFolder;
		#endregion
		
		#region Methods
		public StiWelcomeScreenControl(StiDemoMainWindow mainWindow, string rootFolder)
		{
			InitializeComponent();
			this.mainWindow = mainWindow;
			this.rootFolder = rootFolder;

			// Both sections start hidden; BuildAsync shows a section only if its folder holds at
			// least one .mrt file.
			this.labelGetStartedWithReports.Visibility = Visibility.Collapsed;
			this.wrapPanelReports.Visibility = Visibility.Collapsed;

			this.labelGetStartedWithDashboards.Visibility = Visibility.Collapsed;
			this.wrapPanelDashboards.Visibility = Visibility.Collapsed;

			Localize();

			// Called once directly so the corners match the window state before any change; the
			// handler ignores its arguments.
			this.mainWindow.StateChanged += MainWindow_StateChanged;
			this.MainWindow_StateChanged(null, null);

			this.Loaded += This_Loaded;
		}

		private void Localize()
		{
			this.labelHeaderWelcome.Text = StiLocalization.Get("WelcomeScreen", "Title");
			this.labelHeaderWelcomeDesc.Text = StiLocalization.Get("WelcomeScreen", "Description");
			this.labelGetStartedWithReports.Text = StiLocalization.Get("WelcomeScreen", "GetStartedWithReports");
			this.labelGetStartedWithDashboards.Text = StiLocalization.Get("WelcomeScreen", "GetStartedWithDashboards");

			this.buttonMoreReports.Content = StiLocalization.Get("WelcomeScreen", "MoreReports");
			this.checkBoxDoNotShowAgain.Content = StiLocalization.Get("Messages", "DoNotShowAgain");
		}
		
		private async Task BuildAsync()
		{
			// Shared by both sections and passed to the loader, so dashboard numbering and fade-in
			// delays continue after the reports: with three reports, the first dashboard gets
			// index 3 and waits 0.05 + 0.05 * 3 = 0.2 s.
			int fileIndex = 0;
			string folderName = Path.Combine(this.rootFolder, ReportFolderName);
			if (Directory.Exists(folderName))
			{
				// Only the top level of the folder is searched.
				var files = Directory.GetFiles(folderName, "*.mrt");
				if (files.Length > 0)
				{
					this.labelGetStartedWithReports.Visibility = Visibility.Visible;
					this.wrapPanelReports.Visibility = Visibility.Visible;

					foreach (var file in files)
					{
						// Not hit-testable, so clicks on the thumbnail and caption go to the
						// button.
						var panel = new StackPanel
						{
							Margin = new Thickness(12, 10, 12, 0),
							IsHitTestVisible = false
						};

						var wizardReport = await this.mainWindow.LoadReportFileAsync(fileIndex, file, 
							skipImage: false);
						// A file that loads as null is skipped without advancing fileIndex, so the
						// next file takes its index and delay.
						if (wizardReport == null) continue;

						// With no stored image, the Image control gets a null source and shows
						// nothing.
						BitmapImage image = null;
						if (wizardReport.Image != null)
						{
							image = new BitmapImage();
							image.BeginInit();
							image.StreamSource = new MemoryStream(wizardReport.Image);
							image.EndInit();
						}

						var imageControl = new Image()
						{
							Source = image,
							Stretch = Stretch.Uniform,
							Width = 130,
							Height = 185
						};

						var textBlock = new TextBlock
						{
							Text = wizardReport.Name,
							TextAlignment = TextAlignment.Center,
							Margin = new Thickness(2, 8, 2, 4)
						};

						var reportPanel = new StiTransparentPanelWithBorder
						{
							Width = 130,
							Height = 185,
							Content = imageControl
						};

						panel.Children.Add(reportPanel);
						panel.Children.Add(textBlock);

						// Sized from the image, 130 + 28 by 185 + 50, that is 158 by 235; the
						// button starts invisible and the animation below fades it in.
						var wizardButton = new StiButton3
						{
							Tag = wizardReport,
							VerticalContentAlignment = VerticalAlignment.Top,
							Width = imageControl.Width + 28,
							Height = imageControl.Height + 50,
							Opacity = 0,
							Content = panel
						};

						wizardButton.Click += this.ReportWizardButton_Click;

						// Staggered fade-in: index 0 starts after 0.05 s, index 1 after 0.1 s, and
						// each fade lasts 0.2 s.
						var delay = TimeSpan.FromSeconds(0.05 + 0.05 * fileIndex);
						var animation = new DoubleAnimation
						{
							From = 0.0,
							To = 1.0,
							EasingFunction = new CircleEase { EasingMode = EasingMode.EaseIn },
							BeginTime = delay,
							Duration = new Duration(TimeSpan.FromSeconds(0.2))
						};
						wizardButton.BeginAnimation(OpacityProperty, animation);

						this.wrapPanelReports.Children.Add(wizardButton);

						fileIndex++;
					}
				}
			}

			folderName = Path.Combine(this.rootFolder, DbsFolderName);
			if (Directory.Exists(folderName))
			{
				var files = Directory.GetFiles(folderName, "*.mrt");
				if (files.Length > 0)
				{
					this.labelGetStartedWithDashboards.Visibility = Visibility.Visible;
					this.wrapPanelDashboards.Visibility = Visibility.Visible;

					foreach (var file in files)
					{
						var panel = new StackPanel
						{
							Margin = new Thickness(12, 10, 12, 0),
							IsHitTestVisible = false
						};

						// Known dashboard names get a bundled picture, so the loader is told to
						// skip the file's own image for them; other files fall back to the stored
						// image.
						var wizardInfo = GetWizardInfo(file);
						var wizardReport = await this.mainWindow.LoadReportFileAsync(fileIndex, file, wizardInfo != null);
						if (wizardReport == null) continue;

						// Dashboard thumbnails are landscape, 209 by 120, giving buttons of 237 by
						// 170.
						var imageControl = new Image()
						{
							Stretch = Stretch.Uniform,
							Width = 209,
							Height = 120
						};
						var reportPanel = new StiTransparentPanelWithBorder
						{
							Width = 209,
							Height = 120,
							Content = imageControl
						};

						if (wizardInfo != null)
						{
							// Loaded from an image resource in the Demo assembly, named by
							// GetWizardInfo.
							imageControl.Source = new BitmapImage(new Uri($"/Demo;component/Images/Wizards/{wizardInfo.ImageName}", UriKind.RelativeOrAbsolute));
						}
						else if (wizardReport.Image != null)
						{
							var image = new BitmapImage();
							image.BeginInit();
							image.StreamSource = new MemoryStream(wizardReport.Image);
							image.EndInit();
							imageControl.Source = image;
						}

						var textBlock = new TextBlock
						{
							Text = wizardReport.Name,
							TextAlignment = TextAlignment.Center,
							Margin = new Thickness(2, 8, 2, 4)
						};

						panel.Children.Add(reportPanel);
						panel.Children.Add(textBlock);

						var wizardButton = new StiButton3
						{
							Tag = wizardReport,
							VerticalContentAlignment = VerticalAlignment.Top,
							Width = imageControl.Width + 28,
							Height = imageControl.Height + 50,
							Opacity = 0,
							Content = panel
						};
						wizardButton.Click += this.DashboardWizardButton_Click;

						var delay = TimeSpan.FromSeconds(0.05 + 0.05 * fileIndex);
						var animation = new DoubleAnimation
						{
							From = 0.0,
							To = 1.0,
							EasingFunction = new CircleEase { EasingMode = EasingMode.EaseIn },
							BeginTime = delay,
							Duration = new Duration(TimeSpan.FromSeconds(0.2))
						};
						wizardButton.BeginAnimation(OpacityProperty, animation);

						this.wrapPanelDashboards.Children.Add(wizardButton);

						fileIndex++;
					}
				}
			}
		}

		/// <summary>
		/// Matches the file name without extension, case-insensitively; for example, Financial.mrt
		/// becomes financial and maps to Financial.png. Unlisted names return null.
		/// </summary>
		private StiWizardInfo GetWizardInfo(string path)
		{
			switch (Path.GetFileNameWithoutExtension(path).ToLowerInvariant())
			{
				case "financial":
					return new StiWizardInfo("Financial", "Financial.png");

				case "products":
					return new StiWizardInfo("Sales Of Products", "SalesOfProducts.png");

				case "salesbymonth":
					return new StiWizardInfo("Sales by Month", "SalesbyMonth.png");

				case "salesperfomance":
					return new StiWizardInfo("Sales Perfomance", "SalesPerfomance.png");

				case "salesstatistics":
					return new StiWizardInfo("Sales Statistics", "SalesStatistics.png");

				case "socialnetworksstatistics":
					return new StiWizardInfo("Social Networks Statistics", "SocialNetworksStatistics.png");

				case "ticketsstatistics":
					return new StiWizardInfo("Tickets Statistics", "TicketsStatistics.png");

				case "trafficanalytics":
					return new StiWizardInfo("Traffic Analytics", "TrafficAnalytics.png");

				case "useractivitystats":
					return new StiWizardInfo("User Activity Stats", "UserActivityStats.png");

				default:
					return null;
			}
		}
		#endregion

		#region Event Handlers
		private void MainWindow_StateChanged(object sender, EventArgs e)
		{
			// Maximized windows get square corners; otherwise the helper's footer radius is used.
			this.mainPanel.CornerRadius = this.mainWindow.WindowState == WindowState.Maximized ?
				new CornerRadius(0) : StiWpfV3Helper.WindowsFooterCornerRadius;
		}

		private async void This_Loaded(object sender, RoutedEventArgs e)
		{
			// Unsubscribing first makes the build run only on the first load, so later loads do
			// not add duplicate buttons.
			this.Loaded -= This_Loaded;
			await this.BuildAsync();
		}

		private async void ReportWizardButton_Click(object sender, RoutedEventArgs e)
		{
			// Settings are saved before the screen is hidden; the show-again value is true unless
			// the box is checked, so an unchecked or indeterminate box keeps the screen enabled.
			e.Handled = true;

			StiSettings.Set("DemoApp", "StartCategory", (int)StiDemoStartCategory.Reports, false);
			StiSettings.Set("DemoApp", "ShowWelcomeScreen2023.1.6.0", this.checkBoxDoNotShowAgain.IsChecked != true);
			StiSettings.Save();

			// Tag holds the object that LoadReportFileAsync returned for this button.
			var report = (StiThumbnailReport)((Button)sender).Tag;
			await this.mainWindow.HideWelcomeScreenAsync(report);
		}

		private async void DashboardWizardButton_Click(object sender, RoutedEventArgs e)
		{
			e.Handled = true;

			// Same as the report handler, but records the dashboard start category.
			StiSettings.Set("DemoApp", "StartCategory", (int)StiDemoStartCategory.Dashboards, false);
			StiSettings.Set("DemoApp", "ShowWelcomeScreen2023.1.6.0", this.checkBoxDoNotShowAgain.IsChecked != true);
			StiSettings.Save();

			var report = (StiThumbnailReport)((Button)sender).Tag;
			await this.mainWindow.HideWelcomeScreenAsync(report);
		}

		private async void MoreReportsButton_Click(object sender, RoutedEventArgs e)
		{
			e.Handled = true;

			// Leaves the start category unchanged and hides the screen with no selected report.
			StiSettings.Set("DemoApp", "ShowWelcomeScreen2023.1.6.0", this.checkBoxDoNotShowAgain.IsChecked != true);
			StiSettings.Save();

			await this.mainWindow.HideWelcomeScreenAsync(null);
		}
		#endregion

		#region Classes
		/// <summary>
		/// Pairs a display name with the file name of a bundled thumbnail image.
		/// </summary>
		private class StiWizardInfo
		{
			public StiWizardInfo(string name, string imageName)
			{
				this.Name = name;
				this.ImageName = imageName;
			}

			public string Name
			{
				get;
				set;
			}

			public string ImageName
			{
				get;
				set;
			}
		}
		#endregion
	}
}

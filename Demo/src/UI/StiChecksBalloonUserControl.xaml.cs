/*
 * Shows a balloon popup under a target element that counts the errors, warnings, information
 * messages and rendering messages the check helper holds, and shows a panel only for each category
 * with a count above zero. The constructor stores the helper and loads icons, and Show builds and
 * opens the popup. Two timers control its life: one lets outside clicks close it only after 0.3
 * seconds, and one closes it after 30 seconds. Closing the popup any other way stops the 30-second
 * timer.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using Demo.Helpers;
using Stimulsoft.Base.Localization;
using Stimulsoft.Report;
using Stimulsoft.Report.Check;

namespace Demo.UI
{
    [DesignTimeVisible(false)]
    public sealed partial class StiChecksBalloonUserControl : UserControl
    {
        #region Fields
		private StiCheckHelper checkHelper;

		private StiDemoMainWindow ownerWindow;

		private StiReport report;

		private FrameworkElement target;

		private Popup popupInformation;

		private DispatcherTimer timerAutoClose;
		#endregion

        #region Methods
        internal StiChecksBalloonUserControl(StiCheckHelper checkHelper, StiReport report, StiDemoMainWindow ownerWindow)
		{
			// In design mode the constructor returns here, so the fields stay unset and the icons
			// are not loaded.
			InitializeComponent();

            if (DesignerProperties.GetIsInDesignMode(this))
                return;

			this.checkHelper = checkHelper;
			this.report = report;
			this.ownerWindow = ownerWindow;

			InitImages();
		}

		private void InitImages()
		{
			StiScaleImageHelper.SetImage(ref imageError, "Check/Error", 16, 16);
			StiScaleImageHelper.SetImage(ref imageWarning, "Check/Warning", 16, 16);
			StiScaleImageHelper.SetImage(ref imageMessage, "Check/Message", 16, 16);
			StiScaleImageHelper.SetImage(ref imageReportRenderingMessage, "Check/ReportRenderingMessage", 16, 16);
		}

		public void Show(FrameworkElement target)
		{
			this.target = target;

			// Centres the balloon under the target, assuming it is 250 units wide. For a target
			// 100 wide, (100 - 250) / 2 = -75 moves the popup 75 units to the left.
			var offsetX = (target.ActualWidth - 250) / 2;

			popupInformation = new Popup()
			{
				Placement = PlacementMode.Bottom,
				AllowsTransparency = true,
				PopupAnimation = System.Windows.Controls.Primitives.PopupAnimation.Slide,
				HorizontalOffset = offsetX,
				VerticalOffset = 0,
				PlacementTarget = target,
				Child = this,
			};

			// A right click is marked handled so it goes no further, and then it closes the popup.
			popupInformation.MouseRightButtonDown += (sender, e) =>
			{
				e.Handled = true;
				(sender as Popup).IsOpen = false;
			};

			// Each of the four blocks fills the localized InfoMessage format with a count and a
			// category name. It collapses the panel when the count is zero.
			if (checkHelper.ErrorsCount > 0)
			{
				textBlockErrors.Text = string.Format(StiLocalization.Get("Report", "InfoMessage"), checkHelper.ErrorsCount, StiLocalization.Get("Report", "Errors"));
				panelErrors.Visibility = Visibility.Visible;
			}
			else 
			{
				panelErrors.Visibility = Visibility.Collapsed;
			}
			
			if (checkHelper.WarningsCount > 0)
			{
				textBlockWarnings.Text = string.Format(StiLocalization.Get("Report", "InfoMessage"), checkHelper.WarningsCount, StiLocalization.Get("Report", "Warnings"));
				panelWarnings.Visibility = Visibility.Visible;
			}
			else
			{
				panelWarnings.Visibility = Visibility.Collapsed;
			}

			if (checkHelper.InformationMessagesCount > 0)
			{
				textBlockInformationMessages.Text = string.Format(StiLocalization.Get("Report", "InfoMessage"), checkHelper.InformationMessagesCount, StiLocalization.Get("Report", "InformationMessages"));
				panelInformationMessages.Visibility = Visibility.Visible;
			}
			else
			{
				panelInformationMessages.Visibility = Visibility.Collapsed;
			}

			if (checkHelper.ReportRenderingMessagesCount > 0)
			{
				textBlockReportRenderingMessages.Text = string.Format(StiLocalization.Get("Report", "InfoMessage"), checkHelper.ReportRenderingMessagesCount, StiLocalization.Get("Report", "ReportRenderingMessages"));
				panelReportRenderingMessages.Visibility = Visibility.Visible;
			}
			else
			{
				panelReportRenderingMessages.Visibility = Visibility.Collapsed;
			}

			// The handler runs after the balloon's first layout and sets the offset again from the
			// target's width.
			this.SizeChanged += OnSizeChanged;
            popupInformation.Closed += OnPopupInformationClosed;
            popupInformation.IsOpen = true;

			// StaysOpen is still true here, so for the first 0.3 seconds a click outside the popup
			// does not close it. After the delay, outside clicks do close it.
			var timer = new DispatcherTimer(){ Interval = TimeSpan.FromSeconds(0.3)};
			timer.Tick += (d, e) =>
			{
				timer.Stop();
				popupInformation.StaysOpen = false;
			};
			timer.Start();

			// Closes the balloon after 30 seconds if nothing else has closed it first.
			this.timerAutoClose = new DispatcherTimer() { Interval = TimeSpan.FromSeconds(30) };
			this.timerAutoClose.Tick += OnAutoCloseTick;
			timerAutoClose.Start();
		}


        #endregion


        #region Event Handlers
        private void OnPopupInformationClosed(object sender, EventArgs e)
        {
            // Stops the 30-second timer so it does not fire on a popup that is already closed.
            this.timerAutoClose.Stop();
        }

        private void OnAutoCloseTick(object sender, EventArgs e)
        {
	        timerAutoClose.Stop();
			popupInformation.IsOpen = false;
		}

		private void OnSizeChanged(object sender, SizeChangedEventArgs e)
		{
			// Unsubscribing here makes the adjustment happen only once, on the first size change.
			this.SizeChanged -= OnSizeChanged;

			var offsetX = (target.ActualWidth - 250) / 2;

			popupInformation.HorizontalOffset = offsetX;
		}
        #endregion
    }
}

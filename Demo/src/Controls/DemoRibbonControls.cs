/*
 * Window caption buttons and a window border for the demo's ribbon window, each a thin subclass of
 * a Stimulsoft cloud ribbon type. Each button overrides LoadIcons to fetch bitmaps by resource key
 * through StiScaleImageHelper and hand them to the base-class bitmap properties.
 */
using System.ComponentModel;
using System.Windows.Media.Imaging;
using Demo.Helpers;
using Stimulsoft.Report.Wpf;

namespace Demo.Controls
{
	#region DemoWindowClose

	/// <summary>
	/// DesignTimeVisible(false) keeps these classes out of the designer toolbox.
	/// </summary>
	[DesignTimeVisible(false)]
	public class DemoWindowClose : CloudRibbonWindowButtonBase
	{
		#region Fields

		/// <summary>
		/// These static fields are shared by every DemoWindowClose instance, and each LoadIcons
		/// call reloads and overwrites them.
		/// </summary>
		private static BitmapImage sourceNormal;

        private static BitmapImage sourceMouseOver;

		private static BitmapImage sourcePressed;

        #endregion

        #region Loading		

		/// <summary>
		/// Only the close button sets normal, mouse-over and pressed images; the other buttons
		/// assign BitmapNormal alone.
		/// </summary>
		protected override void LoadIcons()
		{
			sourceNormal = StiScaleImageHelper.GetSuperBitmapImage("WindowButtons/CloseNO");
			sourceMouseOver = StiScaleImageHelper.GetSuperBitmapImage("WindowButtons/CloseMO");
			sourcePressed = StiScaleImageHelper.GetSuperBitmapImage("WindowButtons/ClosePR");

			base.BitmapNormal = sourceNormal;
			base.BitmapMouseOver = sourceMouseOver;
            base.BitmapPressed = sourcePressed;
        }

		#endregion

		public DemoWindowClose()
		{
		}
	}

	#endregion

	#region DemoWindowMaximize

	[DesignTimeVisible(false)]
	public class DemoWindowMaximize : CloudRibbonWindowButtonBase
	{
		#region Loading		

		protected override void LoadIcons()
		{
			// Mouse-over and pressed images are not set here.
			base.BitmapNormal = StiScaleImageHelper.GetSuperBitmapImage("WindowButtons/Maximize");
		}

		#endregion

		public DemoWindowMaximize()
		{
		}
	}

	#endregion

	#region DemoWindowMinimize

	[DesignTimeVisible(false)]
	public class DemoWindowMinimize : CloudRibbonWindowButtonBase
	{
		#region Loading		

		protected override void LoadIcons()
		{
			base.BitmapNormal = StiScaleImageHelper.GetSuperBitmapImage("WindowButtons/Minimize");
		}

		#endregion

		public DemoWindowMinimize()
		{
		}
	}

	#endregion

	#region DemoWindowMinimizeToWindow

	[DesignTimeVisible(false)]
	public class DemoWindowMinimizeToWindow : CloudRibbonWindowButtonBase
	{
		#region Loading		

		protected override void LoadIcons()
		{
			base.BitmapNormal = StiScaleImageHelper.GetSuperBitmapImage("WindowButtons/MinimizeToWindow");
		}

		#endregion

		public DemoWindowMinimizeToWindow()
		{
		}
	}

	#endregion

    /// <summary>
    /// Adds no members of its own; it only gives the base border a demo-specific type.
    /// </summary>
    [DesignTimeVisible(false)]
    public class DemoRibbonWindowBorder : CloudRibbonWindowBorder
    {
        public DemoRibbonWindowBorder()
        {
        }
    }
}

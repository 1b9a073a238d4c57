/*
 * Draws the highlight rectangle over a selected component: a faint cyan fill with a thin border
 * whose color follows the highlight state. Moves and resizes jump straight to the target, because
 * this AnimateTo ignores duration and delay.
 */
using Windows.Foundation;
using Windows.UI;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Media;
using Stimulsoft.Report.Components;
using Brushes = Windows.UI.Xaml.Media.Brushes;
using SolidColorBrush = Windows.UI.Xaml.Media.SolidColorBrush;

namespace Stimulsoft.Report.Viewer.RT.Viewer.Visuals
{
	internal sealed class StiSelectionVisual : StiVisual
	{
		public void AnimateBorderColorTo(StiHighlightState state)
		{
			// Any state other than Active takes the show color.
			var color = state == StiHighlightState.Active ? StiOptions.Viewer.HighlightActiveBorderColor : StiOptions.Viewer.HighlightShowBorderColor;
            BorderInternal.BorderBrush = new SolidColorBrush(color);
		}

        public override void AnimateTo(double left, double top, double width, double height, double duration, double delayValue)
		{
			Transform.X = left;
			Transform.Y = top;
			Width = width;
			Height = height;
		}

        protected override void InitBorder()
        {
            BorderInternal.BorderThickness = new Thickness(1.5);
            BorderInternal.Background = new SolidColorBrush(Color.FromArgb(50, 0, 215, 255));
            BorderInternal.BorderBrush = Brushes.Gray;
        }
	}
}

/*
 * A centered loading overlay that starts collapsed and pairs a progress ring with a wrapping label
 * inside three nested rounded borders. Show and Hide switch the ring's animation and the control's
 * visibility together, so the ring never spins while hidden. SetLabel replaces the default
 * localized text at any time, including while hidden.
 */
using Stimulsoft.Base.Localization;
using Windows.UI;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media;

namespace Stimulsoft.Helper.RT.Controls
{
    public sealed class StiLoadingControl : UserControl
    {
        private readonly ProgressRing _progress;
        private readonly TextBlock _labelDesc;

        /// <summary>
        /// The ring is activated before the control becomes visible, so it appears already
        /// animating.
        /// </summary>
        public void Show()
        {
            _progress.IsActive = true;
            Visibility = Visibility.Visible;
        }

        public void Hide()
        {
            _progress.IsActive = false;
            Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Only the label changes, and it keeps its 250-pixel wrap limit.
        /// </summary>
        public void SetLabel(string text)
        {
            _labelDesc.Text = text;
        }

        public StiLoadingControl()
        {
            #region GUI

            _progress = new ProgressRing
            {
                Foreground = Brushes.White,
                Width = 50,
                Height = 50,
                Margin = new Thickness(10, 5, 0, 5)
            };

            // With MaxWidth 250 and wrapping, a long message grows in height, not width, which
            // keeps the centered panel narrow.
            _labelDesc = new TextBlock
            {
                Foreground = Brushes.White,
                MaxWidth = 250,
                TextWrapping = TextWrapping.Wrap,
                HorizontalAlignment = HorizontalAlignment.Left,
                Text = StiLocalization.GetEx("A_WebViewer", "Loading", 2),
                VerticalAlignment = VerticalAlignment.Center,
                Margin = new Thickness(20, 0, 20, 0),
                FontSize = 18,
            };

            var progressWithLabel = new StackPanel
            {
                Orientation = Orientation.Horizontal,
                Children =
                {
                    _progress,
                    _labelDesc
                }
            };

            // The corner radii step down 11, 10, 9 as each 1-pixel border sits inside the last,
            // which keeps the curves concentric. Alpha rises from 70 to 120 to 255 toward the
            // inside, giving an outward-fading edge. Only the innermost border carries the
            // translucent grey background.
            var border = new Border
            {
                BorderThickness = new Thickness(1),
                BorderBrush = new SolidColorBrush(Color.FromArgb(70, 255, 126, 33)),
                CornerRadius = new CornerRadius(11),
                Child = new Border
                {
                    BorderThickness = new Thickness(1),
                    BorderBrush = new SolidColorBrush(Color.FromArgb(120, 255, 126, 33)),
                    CornerRadius = new CornerRadius(10),
                    Child = new Border
                    {
                        BorderThickness = new Thickness(1),
                        BorderBrush = new SolidColorBrush(Color.FromArgb(255, 255, 126, 33)),
                        Background = new SolidColorBrush(Color.FromArgb(180, 122, 122, 122)),
                        CornerRadius = new CornerRadius(9),
                        Child = progressWithLabel
                    }
                }
            };

            Content = border;

            #endregion

            // The control begins collapsed; nothing shows until Show is called.
            this.Visibility = Visibility.Collapsed;
            this.VerticalAlignment = VerticalAlignment.Center;
            this.HorizontalAlignment = HorizontalAlignment.Center;
        }
    }
}

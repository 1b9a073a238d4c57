/*
 * Base for the viewer's overlay elements: a user control whose content is a Border styled by the
 * virtual InitBorder and whose position lives in a TranslateTransform. Left and Top read and write
 * that transform directly, while the AnimateTo overloads run storyboards on its X and Y.
 * AnimateOpacityTo fades the control the same way and then stores the final opacity. The static
 * LockAnimation flag turns every animation duration into zero for all instances at once.
 */
using System;
using Windows.Foundation;
using Windows.UI;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Media.Animation;
using Brushes = Windows.UI.Xaml.Media.Brushes;

namespace Stimulsoft.Report.Viewer.RT.Viewer.Visuals
{
	internal abstract class StiVisual : UserControl
	{
		public void AnimateOpacityTo(double opacity, double duration, double delay)
		{
			// Returns early when already at the target, so no storyboard starts.
			if (Opacity == opacity) return;
			

			DoubleAnimation da = new DoubleAnimation
			{
				From = Opacity,
				To = opacity,
				Duration = LockAnimation ? TimeSpan.FromSeconds(0) : TimeSpan.FromSeconds(duration),
				BeginTime = TimeSpan.FromSeconds(delay),
				FillBehavior = FillBehavior.Stop
			};
			Storyboard.SetTarget(da, this);
			Storyboard.SetTargetProperty(da, "Opacity");

			var animationStoryboard = new Storyboard();
		    animationStoryboard.Children.Add(da);
		    animationStoryboard.Begin();
			// FillBehavior.Stop drops the animated value when the storyboard ends, so the local
			// Opacity set here is what remains afterwards.
			Opacity = opacity;
		}

		public virtual void AnimateTo(double left, double top, double width, double height, double duration, double delayValue)
		{
			var animationStoryboard = new Storyboard();
			var sDuration = TimeSpan.FromSeconds(LockAnimation ? 0 : duration);
			var delay = TimeSpan.FromSeconds(delayValue);
			
			// Size changes apply at once; only the position is animated.
			Width = width;
			Height = height;

			// Each axis gets an animation only when it changes; if neither does, the storyboard
			// stays empty and the method returns at the count check.
			if (left != Transform.X)
			{
				var da = new DoubleAnimation
				{
					From = Transform.X,
					To = left,
					Duration = sDuration,
					BeginTime = delay
				};
				
                Storyboard.SetTarget(da, Transform);
			    Storyboard.SetTargetProperty(da, "X");
				animationStoryboard.Children.Add(da);
			}

			if (top != Transform.Y)
			{
				var da = new DoubleAnimation
				{
					From = Transform.Y,
					To = top,
					Duration = sDuration,
					BeginTime = delay
				};

                Storyboard.SetTarget(da, Transform);
				Storyboard.SetTargetProperty(da, "Y");

                animationStoryboard.Children.Add(da);

			}

			if (animationStoryboard.Children.Count <= 0) return;

			animationStoryboard.Begin();
			// Stores the targets as the transform's own values, matching where the storyboard
			// ends.
			Transform.X = left;
			Transform.Y = top;
		}


		/// <summary>
		/// Unlike the virtual overload, this one leaves the size alone and can show the control
		/// before moving and collapse it afterwards.
		/// </summary>
		public void AnimateTo(double left, double top, TimeSpan duration, TimeSpan delay, bool showBefore, bool hideAfter)
		{
			var animationStoryboard = new Storyboard();
			var animationDuration = LockAnimation ? TimeSpan.FromSeconds(0) : duration;
			if (showBefore)
			{
				Visibility = Visibility.Visible;
			}

			if (left != Transform.X)
			{
				var da = new DoubleAnimation
				{
					From = Transform.X,
					To = left,
					Duration = animationDuration,
					BeginTime = delay
				};
                Storyboard.SetTarget(da, Transform);
				Storyboard.SetTargetProperty(da, "X");

				animationStoryboard.Children.Add(da);
			}

			if (top != Transform.Y)
			{
				var da = new DoubleAnimation
				{
					From = Transform.Y,
					To = top,
					Duration = animationDuration,
					BeginTime = delay
				};
                Storyboard.SetTarget(da, Transform);
				Storyboard.SetTargetProperty(da, "Y");

                animationStoryboard.Children.Add(da);
			}

			if (animationStoryboard.Children.Count > 0)
			{
				// With hideAfter, collapsing waits for the storyboard's Completed event; when
				// nothing moved, the control collapses at once below.
				if (hideAfter)
				{
					animationStoryboard.Completed += PathAnimationStoryboardHideCompleted;
					animationStoryboard.Begin();
					return;
				}
				animationStoryboard.Begin();
			}

			if (hideAfter) Visibility = Visibility.Collapsed;
		}

		/// <summary>
		/// Attached to a new storyboard on each call, so it fires once per animated move.
		/// </summary>
		private void PathAnimationStoryboardHideCompleted(object sender, object e)
		{
			Visibility = Visibility.Collapsed;
		}

        /// <summary>
        /// Runs from the constructor before Content is set; BorderInternal already exists because
        /// of its field initialiser.
        /// </summary>
        protected virtual void InitBorder()
        {
            BorderInternal.Background = Brushes.White;
            BorderInternal.BorderBrush = Brushes.Black;
            BorderInternal.BorderThickness = new Thickness(1);
        }

		/// <summary>
		/// Static, so setting it affects every visual; delays are still applied.
		/// </summary>
		internal static bool LockAnimation;
		protected readonly TranslateTransform Transform;
        public double Left
        {
            get { return Transform.X; }
            set { Transform.X = value; }
        }
        public double Top
        {
            get { return Transform.Y; }
            set { Transform.Y = value; }
        }
        protected internal readonly Border BorderInternal = new Border();

		protected StiVisual()
		{
			// The transform has to exist before InitBorder or any positioning, and RenderTransform
			// is where the control's offset is applied.
			Transform = new TranslateTransform();
			RenderTransform = Transform;
            InitBorder();
			Content = BorderInternal;
		}
	}
}

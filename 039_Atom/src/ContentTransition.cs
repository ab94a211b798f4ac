/*
 * Animates the swap of a ContentControl's content from its current UIElement to a next one. The
 * constructor captures both elements. BeginTransition places them together in a new Grid that
 * becomes the control's content, starts style-specific transform and opacity animations lasting
 * 90% of AnimationTime, and starts a DispatcherTimer. When the timer ticks after AnimationTime,
 * the Grid is emptied and the control gets the next content, or the original content back if next
 * is null. Terminate performs that same finish early, but only after BeginTransition has marked
 * the animation as in progress.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace Atom
{

	public class ContentTransition
	{
		ContentControl mControl;
		UIElement mNextContent;
		UIElement mCurrentContent;
		Grid mGrid;
		TransitionStyle mTransitionStyle;
		/// <summary>
		/// Set true at the end of BeginTransition and false by the timer tick or Terminate;
		/// Terminate relies on it to know that mGrid and mTimer exist.
		/// </summary>
		bool miIsAnimationInProgress;
		/// <summary>
		/// Total transition length in milliseconds; the timer fires after this, while the
		/// animations run for 90% of it.
		/// </summary>
		int mAnimationTime = 500;
		/// <summary>
		/// Created anew by each BeginTransition call.
		/// </summary>
		DispatcherTimer mTimer;

		/// <summary>
		/// Members start at 1, so a zero value matches no case in BeginTransition and only the Grid
		/// swap and the timer take place.
		/// </summary>
		public enum TransitionStyle
		{
			BottomToTop = 1,
			Fade,
			LeftToRight,
			RightToLeft,
			Rotation,
			RotationWithScale,
			RotationWithFade,
			RotationFadeScale,
			Skew,
			SkewX,
			SkewY,
			TopToBottom,
			Zoom,
			ZoomWithFade
		};

		/// <summary>
		/// Applied only to the four slide styles: the last half of each slide's time is spent
		/// decelerating.
		/// </summary>
		double DecelerationRatio = 0.5;
		
		/// <summary>
		/// Captures the content at construction; content that is not a UIElement (a string, say)
		/// becomes null, which BeginTransition's assert rejects.
		/// </summary>
		public ContentTransition(ContentControl control, UIElement nextContent, TransitionStyle transitionStyle)
		{
			mControl = control;
			mNextContent = nextContent;
			mCurrentContent = mControl.Content as UIElement;

			mTransitionStyle = transitionStyle;
		}

		public bool IsAnimationInProgress { get { return miIsAnimationInProgress; } }
		/// <summary>
		/// Read when BeginTransition runs; changing it afterwards does not affect a transition
		/// already started.
		/// </summary>
		public int AnimationTime { get { return mAnimationTime; } set { mAnimationTime = value; } }

		/// <summary>
		/// Finishes a running transition immediately. Unlike the timer tick, it does not run the
		/// extra Tick handler that slide styles add, so their TranslateTransforms stay on the
		/// elements.
		/// </summary>
		public void Terminate ()
		{
			if (miIsAnimationInProgress)
			{
				// The elements must leave the Grid before one becomes the control's content, since
				// a WPF element can have only one logical parent.
				mGrid.Children.Clear();
                mControl.Content = (mNextContent == null) ? mCurrentContent : mNextContent;
				miIsAnimationInProgress = false;
				// Stopping the timer keeps the tick from repeating this finish later.
				mTimer.Stop();
			}
		}

		public void BeginTransition ()
		{
			// Debug.Assert is checked only in debug builds.
			Debug.Assert (mCurrentContent != null, "Current Content can not be null, also, it should be of type UIElement.");

			mTimer = new DispatcherTimer
			{
				Interval = TimeSpan.FromMilliseconds (mAnimationTime)
			};

			// Runs once: the handler stops the timer, so the otherwise repeating DispatcherTimer
			// fires only after its first interval.
			mTimer.Tick += new EventHandler ((object a, EventArgs b) =>
			{
				mGrid.Children.Clear();
                mControl.Content = (mNextContent == null) ? mCurrentContent : mNextContent;
				miIsAnimationInProgress = false;
				mTimer.Stop();
			});
			mTimer.Start();

			// Sizes are read before the Grid replaces the content and serve as slide distances and
			// transform centres. For a 400-wide control, LeftToRight moves the current content
			// from 0 to 400 and the next from -400 to 0.
			double actualHeight = mControl.ActualHeight, actualWidth = mControl.ActualWidth;
			// With the default 500 ms, animations last 450 ms and finish before the tick at 500 ms
			// swaps the content.
			Duration animationDuration = new Duration (TimeSpan.FromMilliseconds (mAnimationTime * 0.9));

			mGrid = new Grid();
			mControl.Content = mGrid;

			// Both elements share the Grid's single cell; the next content is added second, so it
			// is drawn on top.
			mGrid.Children.Add (mCurrentContent);
			
			if (mNextContent != null)
				mGrid.Children.Add (mNextContent);
			
			switch (mTransitionStyle)
			{
				case TransitionStyle.BottomToTop:
				case TransitionStyle.LeftToRight:
				case TransitionStyle.RightToLeft:
				case TransitionStyle.TopToBottom:

					// Slides animate mNextContent's transform without a null check, so they need a
					// next element.
					Debug.Assert (mNextContent != null, "This transition cannot work if the next item is null");

					TranslateTransform ct = new TranslateTransform ();
					mCurrentContent.RenderTransform = ct;

					TranslateTransform nt = new TranslateTransform ();
					mNextContent.RenderTransform = nt;

					if (mTransitionStyle == TransitionStyle.BottomToTop)
					{
						ct.BeginAnimation (TranslateTransform.YProperty, new DoubleAnimation (0, -actualHeight, animationDuration) { DecelerationRatio = DecelerationRatio });
						nt.BeginAnimation (TranslateTransform.YProperty, new DoubleAnimation (actualHeight, 0, animationDuration) { DecelerationRatio = DecelerationRatio });
					}

					if (mTransitionStyle == TransitionStyle.LeftToRight)
					{
						// No From value: the animation starts at the transform's current X, which
						// is 0 for the fresh transform.
						ct.BeginAnimation (TranslateTransform.XProperty, new DoubleAnimation (actualWidth, animationDuration) { DecelerationRatio = DecelerationRatio });
						nt.BeginAnimation (TranslateTransform.XProperty, new DoubleAnimation (-actualWidth, 0, animationDuration) { DecelerationRatio = DecelerationRatio });
					}

					if (mTransitionStyle == TransitionStyle.RightToLeft)
					{
						ct.BeginAnimation (TranslateTransform.XProperty, new DoubleAnimation (0, -actualWidth, animationDuration) { DecelerationRatio = DecelerationRatio });
						nt.BeginAnimation (TranslateTransform.XProperty, new DoubleAnimation (actualWidth, 0, animationDuration) { DecelerationRatio = DecelerationRatio });
					}

					if (mTransitionStyle == TransitionStyle.TopToBottom)
					{
						ct.BeginAnimation (TranslateTransform.YProperty, new DoubleAnimation (0, actualHeight, animationDuration) { DecelerationRatio = DecelerationRatio });
						nt.BeginAnimation (TranslateTransform.YProperty, new DoubleAnimation (-actualHeight, 0, animationDuration) { DecelerationRatio = DecelerationRatio });
					}

					// Added after the finishing handler, so on the same tick and after the swap,
					// both elements lose their slide offset and display unshifted if shown again.
					mTimer.Tick += new EventHandler ((object a, EventArgs b) =>
					{
						if (mCurrentContent != null)
							mCurrentContent.RenderTransform = null;
						if (mNextContent != null)
							mNextContent.RenderTransform = null;
					});

					break;

				case TransitionStyle.Fade:

					mCurrentContent.BeginAnimation (UIElement.OpacityProperty, new DoubleAnimation (1, 0, animationDuration));

					// Without next content, the second opacity animation replaces the first
					// fade-out, so the current element fades back in from 0 to 1.
					if (mNextContent != null)
						mNextContent.BeginAnimation (UIElement.OpacityProperty, new DoubleAnimation (0, 1, animationDuration));
					else
						mCurrentContent.BeginAnimation (UIElement.OpacityProperty, new DoubleAnimation (0, 1, animationDuration));

					break;

				case TransitionStyle.Rotation:
				case TransitionStyle.RotationWithFade:

					bool addFade = (mTransitionStyle == TransitionStyle.RotationWithFade);
					// Rotations pivot on the centre of the control's measured size, e.g. (200,
					// 150) for a 400 by 300 control.
					RotateTransform rotation = new RotateTransform () { CenterX = actualWidth / 2, CenterY = actualHeight / 2 };
					mCurrentContent.RenderTransform = rotation;
					
					// The current element makes one full turn from 0 to 360 while the next turns
					// from 360 to 0, so both end upright.
					rotation.BeginAnimation (RotateTransform.AngleProperty, new DoubleAnimation (0, 360, animationDuration));
					
					if (addFade)
						mCurrentContent.BeginAnimation (UIElement.OpacityProperty, new DoubleAnimation (1, 0, animationDuration));
					
					if (mNextContent != null)
					{
						RotateTransform nextRotation = new RotateTransform () { CenterX = actualWidth / 2, CenterY = actualHeight / 2 };					
						mNextContent.RenderTransform = nextRotation;
						
						nextRotation.BeginAnimation (RotateTransform.AngleProperty, new DoubleAnimation (360, 0, animationDuration));
						
						if (addFade)
							mNextContent.BeginAnimation (UIElement.OpacityProperty, new DoubleAnimation (0, 1, animationDuration));
					}
					else
					{
						if (addFade)
							mCurrentContent.BeginAnimation (UIElement.OpacityProperty, new DoubleAnimation (0, 1, animationDuration));
					}

					break;

				case TransitionStyle.RotationWithScale:
				case TransitionStyle.RotationFadeScale:

					// These styles animate nothing without next content; the current element stays
					// unchanged until the tick restores it.
					if (mNextContent == null)
						break;

					addFade = (mTransitionStyle == TransitionStyle.RotationFadeScale);
					rotation = new RotateTransform () { CenterX = actualWidth / 2, CenterY = actualHeight / 2 };
					ScaleTransform scale = new ScaleTransform () { CenterX = actualWidth / 2, CenterY = actualHeight / 2 };

					// Rotation and scale are combined in one TransformGroup so the current element
					// spins and shrinks from 1 to 0 at the same time.
					TransformGroup transformGroup = new TransformGroup ();
					transformGroup.Children.Add (rotation);
					transformGroup.Children.Add (scale);
					mCurrentContent.RenderTransform = transformGroup;
					rotation.BeginAnimation (RotateTransform.AngleProperty, new DoubleAnimation (0, 360, animationDuration));
					scale.BeginAnimation (ScaleTransform.ScaleXProperty, new DoubleAnimation (1, 0, animationDuration));
					scale.BeginAnimation (ScaleTransform.ScaleYProperty, new DoubleAnimation (1, 0, animationDuration));
					
					if (addFade)
						mCurrentContent.BeginAnimation (UIElement.OpacityProperty, new DoubleAnimation (1, 0, animationDuration));
					
					if (mNextContent != null)
					{
						// The next element mirrors the current one: it turns from 360 to 0 and
						// grows from 0 to 1.
						RotateTransform nextRotation = new RotateTransform () { CenterX = actualWidth / 2, CenterY = actualHeight / 2 };
						ScaleTransform nextScale = new ScaleTransform () { CenterX = actualWidth / 2, CenterY = actualHeight / 2 };
						TransformGroup nextTransformGroup = new TransformGroup ();

						nextTransformGroup.Children.Add (nextRotation);
						nextTransformGroup.Children.Add (nextScale);
						mNextContent.RenderTransform = nextTransformGroup;
						nextRotation.BeginAnimation (RotateTransform.AngleProperty, new DoubleAnimation (360, 0, animationDuration));
						nextScale.BeginAnimation (ScaleTransform.ScaleXProperty, new DoubleAnimation (0, 1, animationDuration));
						nextScale.BeginAnimation (ScaleTransform.ScaleYProperty, new DoubleAnimation (0, 1, animationDuration));

						if (addFade)
							mNextContent.BeginAnimation (UIElement.OpacityProperty, new DoubleAnimation (0, 1, animationDuration));
					}
					break;

				case TransitionStyle.Skew:
				case TransitionStyle.SkewX:
				case TransitionStyle.SkewY:

					// With next content, the current element skews from 0 to 90 degrees and the
					// next from 90 to 180, splitting one 0-to-180 sweep; alone, the current
					// element runs the whole sweep.
					SkewTransform skew = new SkewTransform ();
					mCurrentContent.RenderTransform = skew;
					
					if (mNextContent != null)
					{	
						SkewTransform nextSkew = new SkewTransform ();
						mNextContent.RenderTransform = nextSkew;
						
						if (mTransitionStyle == TransitionStyle.SkewX)
						{
							skew.BeginAnimation (SkewTransform.AngleXProperty, new DoubleAnimation (0, 90, animationDuration));
							nextSkew.BeginAnimation (SkewTransform.AngleXProperty, new DoubleAnimation (90, 180, animationDuration));
						}
						
						if (mTransitionStyle == TransitionStyle.SkewY)
						{
							skew.BeginAnimation (SkewTransform.AngleYProperty, new DoubleAnimation (0, 90, animationDuration));
							nextSkew.BeginAnimation (SkewTransform.AngleYProperty, new DoubleAnimation (90, 180, animationDuration));
						}

						// Only plain Skew centres the skew on the control's middle and animates
						// both axes; SkewX and SkewY skew about the default origin at (0,0).
						if (mTransitionStyle == TransitionStyle.Skew)
						{
							skew.CenterX = actualWidth / 2;
							skew.CenterY = actualHeight / 2;
							nextSkew.CenterX = actualWidth / 2;
							nextSkew.CenterY = actualHeight / 2;
							
							mCurrentContent.RenderTransform = skew;
							mNextContent.RenderTransform = nextSkew;
							
							skew.BeginAnimation (SkewTransform.AngleXProperty, new DoubleAnimation (0, 90, animationDuration));
							skew.BeginAnimation (SkewTransform.AngleYProperty, new DoubleAnimation (0, 90, animationDuration));

							nextSkew.BeginAnimation (SkewTransform.AngleXProperty, new DoubleAnimation (90, 180, animationDuration));
							nextSkew.BeginAnimation (SkewTransform.AngleYProperty, new DoubleAnimation (90, 180, animationDuration));
						}
					}
					else
					{
						if (mTransitionStyle == TransitionStyle.SkewX)
							skew.BeginAnimation (SkewTransform.AngleXProperty, new DoubleAnimation (0, 180, animationDuration));
						
						if (mTransitionStyle == TransitionStyle.SkewY)
							skew.BeginAnimation (SkewTransform.AngleYProperty, new DoubleAnimation (0, 180, animationDuration));
						
						if (mTransitionStyle == TransitionStyle.Skew)
						{
							skew.CenterX = actualWidth / 2;
							skew.CenterY = actualHeight / 2;
							mCurrentContent.RenderTransform = skew;
							
							skew.BeginAnimation (SkewTransform.AngleXProperty, new DoubleAnimation (0, 180, animationDuration));
							skew.BeginAnimation (SkewTransform.AngleYProperty, new DoubleAnimation (0, 180, animationDuration));
						}

					}
					break;

				case TransitionStyle.Zoom:
				case TransitionStyle.ZoomWithFade:

					// Zoom needs a next element to grow into view; without one the current element
					// stays as is until the tick.
					if (mNextContent == null)
						break;

					scale = new ScaleTransform () { CenterX = actualWidth / 2, CenterY = actualHeight / 2 };
					mCurrentContent.RenderTransform = scale;
					
					// The current element grows to twice its size while the next grows from 0.3 to
					// full size, both about the control's centre.
					scale.BeginAnimation (ScaleTransform.ScaleXProperty, new DoubleAnimation (1, 2, animationDuration));
					scale.BeginAnimation (ScaleTransform.ScaleYProperty, new DoubleAnimation (1, 2, animationDuration));

					ScaleTransform nextScaleTransform = new ScaleTransform () { CenterX = actualWidth / 2, CenterY = actualHeight / 2 };
					mNextContent.RenderTransform = nextScaleTransform;
					
					nextScaleTransform.BeginAnimation (ScaleTransform.ScaleXProperty, new DoubleAnimation (0.3, 1, animationDuration));
					nextScaleTransform.BeginAnimation (ScaleTransform.ScaleYProperty, new DoubleAnimation (0.3, 1, animationDuration));
					
					// ZoomWithFade adds crossfading opacity on top of the scaling.
					if (mTransitionStyle == TransitionStyle.ZoomWithFade)
					{
						mCurrentContent.BeginAnimation (UIElement.OpacityProperty, new DoubleAnimation (1, 0, animationDuration));

						if (mNextContent != null)
							mNextContent.BeginAnimation (UIElement.OpacityProperty, new DoubleAnimation (0, 1, animationDuration));
						else
							mCurrentContent.BeginAnimation (UIElement.OpacityProperty, new DoubleAnimation (0, 1, animationDuration));
					}

					break;
			}

			// Set only after the animations start; the tick or Terminate clears it.
			miIsAnimationInProgress = true;
		}
	}
}

/*
 * Blends two matrices for WPF's animation system: GetCurrentValueCore mixes From and To, or the
 * base values WPF passes in for either end left null, by the clock's progress. From and To are
 * dependency properties, so they take part in the Freezable's copying and freezing, and
 * CreateInstanceCore supplies the empty instance that those copies start from.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace Atom
{
    /// <summary>
    /// Animates a Matrix from From to To, each element linearly; an unset end takes the animated
    /// property's own value. WPF has no such animation of its own.
    /// </summary>
    public class MatrixAnimation : MatrixAnimationBase
    {
        /// <summary>
        /// Registered without metadata, so an unset From or To reads as null and the matching
        /// default value is used.
        /// </summary>
        public static readonly DependencyProperty FromProperty =
            DependencyProperty.Register("From", typeof(Matrix?), typeof(MatrixAnimation));
        public static readonly DependencyProperty ToProperty =
            DependencyProperty.Register("To", typeof(Matrix?), typeof(MatrixAnimation));

        public MatrixAnimation()
        {
        }

        public MatrixAnimation(Matrix from, Matrix to, Duration duration)
        {
            From = from;
            To = to;
            Duration = duration;
        }

        public Matrix? From
        {
            get { return (Matrix?)GetValue(FromProperty); }
            set { SetValue(FromProperty, value); }
        }

        public Matrix? To
        {
            get { return (Matrix?)GetValue(ToProperty); }
            set { SetValue(ToProperty, value); }
        }

        /// <summary>
        /// Freezable calls this to make copies; it returns an empty instance and the base class
        /// copies From, To and Duration onto it.
        /// </summary>
        protected override Freezable CreateInstanceCore()
        {
            return new MatrixAnimation();
        }

        protected override Matrix GetCurrentValueCore(Matrix defaultOriginValue, Matrix defaultDestinationValue, AnimationClock animationClock)
        {
            // A clock that has not started or has stopped has no progress, and the animation then
            // keeps the origin value.
            if (animationClock.CurrentProgress == null)
                return defaultOriginValue;
            // Each of the six elements moves on a straight line by p, e.g. OffsetX 10 to 50 at p
            // 0.25 gives 10 + 40 × 0.25 = 20.
            double p = animationClock.CurrentProgress.Value;
            Matrix a = From ?? defaultOriginValue;
            Matrix b = To ?? defaultDestinationValue;
            return new Matrix(a.M11 + (b.M11 - a.M11) * p, a.M12 + (b.M12 - a.M12) * p,
                              a.M21 + (b.M21 - a.M21) * p, a.M22 + (b.M22 - a.M22) * p,
                              a.OffsetX + (b.OffsetX - a.OffsetX) * p, a.OffsetY + (b.OffsetY - a.OffsetY) * p);
        }
    }
}

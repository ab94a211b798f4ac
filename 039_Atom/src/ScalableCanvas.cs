using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Media.Animation;

namespace Atom
{
    public class ScalableCanvas : Canvas
    {
        public delegate void ScaleChangedHandler();
        public event ScaleChangedHandler ScalingChanged;
        private readonly MatrixTransform mTransform = new MatrixTransform(Matrix.Identity);
        private double mfScalingX = 1.0;
        private double mfScalingY = 1.0;
        private TimeSpan du;
        private double mfAccRatio = 0.3;
        private double mfDecRatio = 0.3;
        private Thickness mFitMargin = new Thickness(0);

        public Thickness FitMargin
        {
            get { return mFitMargin; }
            set { mFitMargin = value; InvalidateVisual();}
        }

        public MatrixTransform Transform
        {
            get { return mTransform; }
        }

        public double ScalingY
        {
            get { return mfScalingY; }
        }

        public double ScalingX
        {
            get { return mfScalingX; }
        }

        public System.TimeSpan AnimationDuration
        {
            get { return du; }
            set { du = value; }
        }

        public double DecelerationRatio
        {
            get
            {
                return mfDecRatio;
            }
            set
            {
                mfDecRatio = value;
            }
        }

        public double AccelerationRatio
        {
            get
            {
                return mfAccRatio;
            }
            set
            {
                mfAccRatio = value;
            }
        }

        protected override System.Windows.Automation.Peers.AutomationPeer OnCreateAutomationPeer()
        {
            return new FrameWorkElementContenxtMenuAutomationPeer(this);
        }

        public ScalableCanvas()
            : base()
        {
            mTransform.Changed += (a, b) =>
                {
                    Point pt1 = mTransform.Transform(new Point(0, 0));
                    Point pt2 = mTransform.Transform(new Point(1, 1));
                    double fScalingY = pt2.Y - pt1.Y;
                    double fScalingX = pt2.X - pt1.X;
                    var flag = mfScalingX != fScalingX || mfScalingY != fScalingY;
                    mfScalingX = fScalingX;
                    mfScalingY = fScalingY;
                    if (flag)
                        ViewZoomed();
                    else
                        ViewPanned();
                };

            AnimationDuration = TimeSpan.FromSeconds(0.3);

            AccelerationRatio = DecelerationRatio = 0.3;
        }

        #region Operations
        /// <summary>
        /// Translates this visual view window.
        /// </summary>
        /// <param name="dx">deltaX</param>
        /// <param name="dy">deltaY</param>
        public void Translate(double dx, double dy)
        {
            Matrix m = new TranslateTransform(dx, dy).Value;
            m.Prepend(mTransform.Value);
            SetTransform(m, false);
        }

        /// <summary>
        /// Zooms this visual in 2D format.
        /// </summary>
        /// <param name="xFactor">Zoom percent factor on x axis.</param>
        /// <param name="yFactor">Zoom percent factor on y axis.</param>
        /// <param name="ptAt">To determine the collapsing center.</param>
        /// <param name="iAnimate">Whether to smoothly scaling.</param>
        public void Zoom(double xFactor, double yFactor, Point ptAt, bool iAnimate)
        {
            double facX = xFactor * ScalingX;
            double facY = yFactor * ScalingY;

            if (facX < 0.01 || facX > 100 || facY < 0.01 || facY > 100) return;

            Point pointAt = mTransform.Inverse.Transform(ptAt);
            Matrix m = mTransform.Value;
            m.ScaleAtPrepend(xFactor, yFactor, pointAt.X, pointAt.Y);
            SetTransform(m, iAnimate);
        }

        /// <summary>
        /// Zooms this visual with the center at the host's center.
        /// </summary>
        /// <param name="xFactor">Zoom percent factor on x axis.</param>
        /// <param name="yFactor">Zoom percent factor on y axis.</param>
        /// <param name="host">The measure of host.</param>
        /// <param name="iAnimate">Whether to smoothly scaling.</param>
        public void ZoomAtScreenCenter(double xFactor, double yFactor, Size host, bool iAnimate)
        {
            Zoom(xFactor, yFactor, new Point(host.Width / 2, host.Height / 2), iAnimate);
        }

        /// <summary>
        /// Fits this visual onto the host size, make host scale ratio the same as content scale ratio.
        /// </summary>
        /// <param name="host">The measure of this host.</param>
        /// <param name="content">The measure of world content.</param>
        /// <param name="iUniform">To enforce the scale ratio unchange.</param>
        /// <param name="iAnimate">Whether to smoothly fit.</param>
        public void Fit(Size host, Size content, bool iUniform, bool iAnimate)
        {
            Fit(host, new Rect(new Point(0, 0), content), iUniform, iAnimate);
        }

        /// <summary>
        /// Fits this visual onto the host size, make host scale ratio the same as content scale ratio.
        /// </summary>
        /// <param name="host">The measure of host.</param>
        /// <param name="content">The rect of world content.</param>
        /// <param name="iUniform">To enforce the scale ratio unchange.</param>
        /// <param name="iAnimate">Whether to smoothly fit.</param>
        public void Fit(Size host, Rect content, bool iUniform, bool iAnimate)
        {
            double fScalingX = (host.Width - FitMargin.Left - FitMargin.Right) / content.Width;
            double fScalingY = (host.Height - FitMargin.Bottom - FitMargin.Top) / content.Height;
            if (iUniform)
                fScalingX = fScalingY = Math.Min(fScalingX, fScalingY);
            Matrix m = Matrix.Identity;
            m.ScaleAt(fScalingX, fScalingY, 0, 0);
            m.Translate(
                FitMargin.Left +
                (host.Width - fScalingX * content.Width - FitMargin.Left - FitMargin.Right) / 2 -
                content.Left * fScalingX,
                FitMargin.Top +
                (host.Height - fScalingY * content.Height - FitMargin.Bottom - FitMargin.Top) / 2 -
                content.Top * fScalingY);
            SetTransform(m, iAnimate);
        }

        /// <summary>
        /// Fits this visual onto the host size, make host scale ratio the same as content scale ratio.
        /// </summary>
        /// <param name="host">The measure of host.</param>
        /// <param name="content2">The measure of world content.</param>
        /// <param name="iAnimate">Whether to smoothly fit.</param>
        public void FitX(Size host, Size content2, bool iAnimate)
        {
            Rect content = new Rect(new Point(0, 0), content2);
            double fScalingX = (host.Width - FitMargin.Left - FitMargin.Right) / content.Width;
            double fScalingY = (host.Height - FitMargin.Bottom - FitMargin.Top) / content.Height;
            fScalingY = fScalingX;
            Matrix m = Matrix.Identity;
            m.ScaleAt(fScalingX, fScalingY, 0, 0);
            m.Translate(FitMargin.Left + (host.Width - fScalingX * content.Width - FitMargin.Left - FitMargin.Right) / 2 - content.Left * fScalingX,
                FitMargin.Top + (host.Height - fScalingY * content.Height - FitMargin.Bottom - FitMargin.Top)/ 2 - content.Top * fScalingY);
            SetTransform(m, iAnimate);
        }

        /// <summary>
        /// Centers the content in the middle of host.
        /// </summary>
        /// <param name="host">The measure of host.</param>
        /// <param name="content">The measure of world content.</param>
        /// <param name="iAnimate">Whether to smoothly fit.</param>
        public void CenterContent(Size host, Size content, bool iAnimate)
        {
            Matrix m = Matrix.Identity;
            m.Translate(
                (host.Width - content.Width) / 2,
                (host.Height - content.Height) / 2
                );
            m.ScaleAt(mfScalingX, mfScalingY, host.Width / 2, host.Height / 2);
            SetTransform(m, iAnimate);
        }

        /// <summary>
        /// Centers the content in the middle of host.
        /// </summary>
        /// <param name="fxScaling">the X scaling factor.</param>
        /// <param name="fYScaling">The Y scaling factor.</param>
        /// <param name="host">The measure of host.</param>
        /// <param name="content">The mearsure of world content.</param>
        /// <param name="iAnimate">Whether to smoothly fit.</param>
        public void CenterContent(double fxScaling, double fYScaling, Size host, Size content, bool iAnimate)
        {
            Matrix m = Matrix.Identity;
            m.Translate(
                (host.Width - content.Width) / 2,
                (host.Height - content.Height) / 2
                );
            m.ScaleAt(fxScaling, fYScaling, host.Width / 2, host.Height / 2);
            SetTransform(m, iAnimate);
        }

        /// <summary>
        /// Make the specified point the centerof the host.
        /// </summary>
        /// <param name="fxScaling">the X scaling factor.</param>
        /// <param name="fYScaling">The Y scaling factor.</param>
        /// <param name="host">The measure of host.</param>
        /// <param name="ptCenter">The point to be center, in control coordinate.</param>
        /// <param name="iAnimate">Whether to smoothly fit.</param>
        public void SetCenterAt(double fxScaling, double fYScaling, Point ptCenter, Size host, bool iAnimate)
        {
            Matrix m = Matrix.Identity;
            m.Translate(host.Width / 2 - ptCenter.X, host.Height / 2 - ptCenter.Y);
            m.ScaleAt(fxScaling, fYScaling, host.Width / 2, host.Height / 2);
            SetTransform(m, iAnimate);
        }

        /// <summary>
        /// Set the specified point to be the top-left of control's view.
        /// </summary>
        /// <param name="pt">The point to be top-left, in control coordinate.</param>
        /// <param name="iAnimate">Whether to smoothly fit.</param>
        public void SetTopLeft(Point pt, bool iAnimate)
        {
            Matrix m = Matrix.Identity;
            m.Translate(-pt.X, -pt.Y);
            m.Scale(mfScalingX, mfScalingY);
            SetTransform(m, iAnimate);
        }

        /// <summary>
        /// Set the specified point to be the top-left of control's view.
        /// </summary>
        /// <param name="pt">The point to be top-left, in control coordinate.</param>
        /// <param name="fScalingX">The X scaling factor.</param>
        /// <param name="fScalingY">The Y scaling factor.</param>
        /// <param name="iAnimate">Whether to smoothly fit.</param>
        public void SetTopLeft(Point pt, double fScalingX, double fScalingY, bool iAnimate)
        {
            Matrix m = Matrix.Identity;
            m.Translate(-pt.X, -pt.Y);
            m.Scale(fScalingX, fScalingY);
            SetTransform(m, iAnimate);
        }
       
        /// <summary>
        /// Brings the specified rectangle into focus.
        /// </summary>
        /// <param name="rc">The rectangle to be in view.</param>
        /// <param name="host">The measure of this host.</param>
        /// <param name="minSize">The minimum size of the specified rectangle when focused.</param>
        /// <param name="iUniform">To enforce the scale ratio unchange.</param>
        /// <param name="iAnimate">Uses animation to bring into focus.</param>
        public void BringToFocus(Rect rc, Size host, Size minSize, bool iUniform, bool iAnimate)
        {
            Point pt1 = mTransform.Transform(new Point(rc.X, rc.Y));
            Point pt2 = mTransform.Transform(new Point(rc.X + rc.Width, rc.Y + rc.Height));
            Point ptFocus = new Point(rc.X, rc.Y);//The focus point in original view.
            Point ptTo = pt1;//The destination of focusing point.
            if (pt1.X < 0 ) //To avoid rounding error in Double%Float conversion.
            {
                ptFocus.X = rc.X;
                ptTo.X = 0;
            }
            else if (pt2.X > host.Width + 0.00001)
            {
                ptFocus.X = rc.X + rc.Width;
                ptTo.X = host.Width;
            }
            if (pt1.Y < 0)
            {
                ptFocus.Y = rc.Y;
                ptTo.Y = 0;
            }
            else if (pt2.Y > host.Height + 0.00001)
            {
                ptFocus.Y = rc.Y + rc.Height;
                ptTo.Y = host.Height;
            }

            double fScalingX = Math.Max(mfScalingX, minSize.Width / rc.Width);
            double fScalingY = Math.Max(mfScalingY, minSize.Height / rc.Height);
            if (iUniform)
                fScalingX = fScalingY = Math.Min(fScalingX, fScalingY);
            Matrix m = Matrix.Identity;
            m.Translate(ptTo.X - ptFocus.X, ptTo.Y - ptFocus.Y);
            m.ScaleAt(fScalingX, fScalingY, ptTo.X, ptTo.Y); ;
            SetTransform(m, iAnimate);
        }

        private void SetTransform(Matrix to, bool iAnimate)
        {
            if (!iAnimate)
            {
                mTransform.BeginAnimation(MatrixTransform.MatrixProperty, null);
                mTransform.Matrix = to;
                return;
            }

            Duration duration = new Duration(AnimationDuration);
            MatrixAnimation animation = new MatrixAnimation(mTransform.Matrix, to, duration);
            animation.AccelerationRatio = AccelerationRatio;
            animation.DecelerationRatio = DecelerationRatio;
            mTransform.BeginAnimation(MatrixTransform.MatrixProperty, animation);
        }
        #endregion

        #region DependencyProperties

        public static readonly DependencyProperty PositionProperty =
            DependencyProperty.RegisterAttached("Position", typeof(Point), typeof(ScalableCanvas),
                                                new FrameworkPropertyMetadata(new Point(double.NaN, double.NaN),
                                                                              FrameworkPropertyMetadataOptions.
                                                                                  AffectsParentArrange));

        public static void SetPosition(UIElement element, Point pt)
        {
            element.SetValue(PositionProperty, pt);
        }

        public static Point GetPosition(UIElement element)
        {
            return (Point) element.GetValue(PositionProperty);
        }

        public static readonly DependencyProperty AutoScaleProperty =
            DependencyProperty.RegisterAttached("AutoScale", typeof(bool), typeof(ScalableCanvas),
                                                new FrameworkPropertyMetadata(true));

        public static void SetAutoScale(UIElement element, bool iAutoScale)
        {
            element.SetValue(AutoScaleProperty, iAutoScale);
        }

        public static bool GetAutoScale(UIElement element)
        {
            return (bool) element.GetValue(AutoScaleProperty);
        }

        public static readonly DependencyProperty OffsetProperty =
            DependencyProperty.RegisterAttached("Offset", typeof (Point), typeof (ScalableCanvas),
                                                new FrameworkPropertyMetadata(new Point(double.NaN, double.NaN),
                                                                              FrameworkPropertyMetadataOptions.
                                                                                  AffectsParentArrange));

        public static void SetOffset(UIElement element, Point offset)
        {
            element.SetValue(OffsetProperty, offset);
        }

        public static Point GetOffset(UIElement element)
        {
            return (Point) element.GetValue(OffsetProperty);
        }

        public static readonly DependencyProperty IsCenteredProperty = DependencyProperty.RegisterAttached(
            "IsCentered", typeof (bool), typeof (ScalableCanvas),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsParentArrange));

        public static bool GetIsCentered(UIElement element)
        {
            return (bool) element.GetValue(IsCenteredProperty);
        }

        public static void SetIsCentered(UIElement element, bool value)
        {
            element.SetValue(IsCenteredProperty, value);
        }

        /// <summary>
        /// The shape stroke thickness that is kept constant while zooming.
        /// </summary>
        public static readonly DependencyProperty ShapeStrokeThicknessProperty =
            DependencyProperty.RegisterAttached("ShapeStrokeThickness", typeof(double), typeof(ScalableCanvas),
                                                new FrameworkPropertyMetadata(double.NaN,
                                                    FrameworkPropertyMetadataOptions.AffectsRender));

        public static double GetShapeStrokeThickness(Shape shape)
        {
            return (double)shape.GetValue(ShapeStrokeThicknessProperty);
        }

        public static void SetShapeStrokeThickness(Shape shape, double fValue)
        {
            shape.SetValue(ShapeStrokeThicknessProperty, fValue);
        }

        public static readonly DependencyProperty ControlBorderThicknessProperty =
            DependencyProperty.RegisterAttached("ControlBorderThickness", typeof(Thickness), typeof(ScalableCanvas),
                                                new FrameworkPropertyMetadata(new Thickness(double.NaN),
                                                    FrameworkPropertyMetadataOptions.AffectsRender));

        public static Thickness GetControlBorderThickness(Control ctl)
        {
            return (Thickness)ctl.GetValue(ControlBorderThicknessProperty);
        }

        public static void SetControlBorderThickness(Control ctl, Thickness thickness)
        {
            ctl.SetValue(ControlBorderThicknessProperty, thickness);
        }

        //To support Border
        public static readonly DependencyProperty BorderThicknessProperty =
            DependencyProperty.RegisterAttached("BorderThickness", typeof(Thickness), typeof(ScalableCanvas),
                                                new FrameworkPropertyMetadata(new Thickness(double.NaN),
                                                    FrameworkPropertyMetadataOptions.AffectsRender));

        public static Thickness GetBorderThickness(Border border)
        {
            return (Thickness)border.GetValue(BorderThicknessProperty);
        }

        public static void SetBorderThickness(Border border, Thickness thickness)
        {
            border.SetValue(BorderThicknessProperty, thickness);
        }

        /// <summary>
        /// To indicate the visibilty of any shape will be ensured when it bed display.
        /// </summary>
        public static readonly DependencyProperty EnsureVisibilityProperty =
            DependencyProperty.RegisterAttached("EnsureVisibility", typeof(bool), typeof(ScalableCanvas),
                                                new FrameworkPropertyMetadata(false,
                                                    FrameworkPropertyMetadataOptions.AffectsRender));

        public static bool GetEnsureVisibility(UIElement element)
        {
            return (bool)element.GetValue(EnsureVisibilityProperty);
        }

        public static void SetEnsureVisibility(UIElement element, bool value)
        {
            element.SetValue(EnsureVisibilityProperty, value);
        }
        #endregion

        #region Derived things

        public void Add(UIElement element)
        {
            Children.Add(element);
            ZoomThisElement(element);
        }

        protected virtual void ViewZoomed()
        {
            foreach (UIElement child in Children)
            {
                Point pt = GetPosition(child);
                if (!double.IsNaN(pt.X) && GetAutoScale(child))
                    ZoomThisElement(child);
            }
            InvalidateMeasure();
            //Trigger Event
            if (ScalingChanged != null)
                ScalingChanged();
        }

        protected virtual void ViewPanned()
        {
            InvalidateMeasure();
        }

        protected virtual void ZoomThisElement(UIElement element)
        {
            double scalingX = ScalingX;
            double scalingY = ScalingY;
            if (element is Shape)
            {
                Shape shape = element as Shape;
                double queueThickness = GetShapeStrokeThickness(shape);
                if (!double.IsNaN(queueThickness))
                    shape.StrokeThickness = Math.Max(0.1, queueThickness / ScalingY); // Ensure the visibility of the shape.
            }
            else if (element is Control)
            {
                Control ctl = element as Control;
                Thickness t = GetControlBorderThickness(ctl);
                if (!double.IsNaN(t.Top))
                {
                    t.Left /= ScalingX;
                    t.Top /= ScalingY;
                    t.Right /= ScalingX;
                    t.Bottom /= ScalingY;
                    ctl.BorderThickness = t;
                }
            }
            else if (element is Border)
            {
                Border border = element as Border;
                Thickness t = GetBorderThickness(border);
                if (!double.IsNaN(t.Top))
                {
                    t.Left /= ScalingX;
                    t.Top /= ScalingY;
                    t.Right /= ScalingX;
                    t.Bottom /= ScalingY;
                    border.BorderThickness = t;
                }
            }
            else if (GetEnsureVisibility(element))
            {
                element.Measure(new Size(double.MaxValue, double.MaxValue));
                scalingX = Math.Max(1 / element.DesiredSize.Width, ScalingX);
                scalingY = Math.Max(1 / element.DesiredSize.Height, ScalingY);
            }
            element.RenderTransform = new ScaleTransform(scalingX, scalingY);
        }

        protected override Size ArrangeOverride(Size arrangeSize)
        {
            base.ArrangeOverride(arrangeSize);
            foreach (UIElement element in InternalChildren)
            {
                Point pt = GetPosition(element);
                if (!double.IsNaN(pt.X))
                {
                    Point ptNew = Transform.Transform(pt);
                    Point offset = GetOffset(element);
                    if (!double.IsNaN(offset.X))
                    {
                        ptNew.X += offset.X;
                        ptNew.Y += offset.Y;
                    }
                    if (GetIsCentered(element))
                    {
                        ptNew.X -= element.DesiredSize.Width / 2; //Move the element to make its center at the position.
                        ptNew.Y -= element.DesiredSize.Height / 2;
                    }
                    element.Arrange(new Rect(ptNew, element.DesiredSize));
                }
            }
            return arrangeSize;
        }
        #endregion
    }
}

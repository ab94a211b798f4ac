/*
 * Stand-in for CircularGaugeControl of the CircularGauge control library (not served by any
 * registry): draws a half-circle dial with a needle at CurrentValue between MinValue and MaxValue.
 */
using System;
using System.Windows;
using System.Windows.Media;

namespace CircularGauge
{
    public class CircularGaugeControl : FrameworkElement
    {
        public static readonly DependencyProperty CurrentValueProperty = DependencyProperty.Register(
            "CurrentValue", typeof(double), typeof(CircularGaugeControl), new FrameworkPropertyMetadata(0d, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty MinValueProperty = DependencyProperty.Register(
            "MinValue", typeof(double), typeof(CircularGaugeControl), new FrameworkPropertyMetadata(0d, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty MaxValueProperty = DependencyProperty.Register(
            "MaxValue", typeof(double), typeof(CircularGaugeControl), new FrameworkPropertyMetadata(100d, FrameworkPropertyMetadataOptions.AffectsRender));

        public double CurrentValue
        {
            get { return (double)GetValue(CurrentValueProperty); }
            set { SetValue(CurrentValueProperty, value); }
        }

        public double MinValue
        {
            get { return (double)GetValue(MinValueProperty); }
            set { SetValue(MinValueProperty, value); }
        }

        public double MaxValue
        {
            get { return (double)GetValue(MaxValueProperty); }
            set { SetValue(MaxValueProperty, value); }
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            return new Size(150, 80);
        }

        protected override void OnRender(DrawingContext dc)
        {
            double radius = Math.Min(ActualWidth / 2, ActualHeight) - 2;
            if (radius <= 0)
                return;
            Point center = new Point(ActualWidth / 2, ActualHeight - 1);
            Pen pen = new Pen(Brushes.Gray, 2);
            StreamGeometry dial = new StreamGeometry();
            using (StreamGeometryContext g = dial.Open())
            {
                g.BeginFigure(new Point(center.X - radius, center.Y), false, false);
                g.ArcTo(new Point(center.X + radius, center.Y), new Size(radius, radius), 0, false, SweepDirection.Clockwise, true, false);
            }
            dc.DrawGeometry(null, pen, dial);
            double span = MaxValue - MinValue;
            double part = span > 0 ? Math.Max(0, Math.Min(1, (CurrentValue - MinValue) / span)) : 0;
            double angle = Math.PI * (1 - part);
            dc.DrawLine(new Pen(Brushes.Red, 2), center, new Point(center.X + radius * Math.Cos(angle), center.Y - radius * Math.Sin(angle)));
        }
    }
}

/*
 * An axis-aligned box in drawing coordinates with Y pointing up; after Normalize, Left is at most
 * Right and Bottom at most Top. It is a mutable struct, so the void methods change only the
 * instance they are called on, and calling them on a copy such as a property value leaves the
 * original unchanged. Tolerant tests use MagNos.Epsilon.
 */
using System;
using System.Windows;

using Wm = System.Windows.Media;

namespace Atom
{
    public struct Rectang
    {
        /// <summary>
        /// The edges are inverted and set without Normalize, so the first ExpandToInclude or
        /// MergeUnion replaces all four of them; IsNull checks only Left for this marker.
        /// </summary>
        public static Rectang NullRectang => new() { Left = 1e99, Right = -1e99, Bottom = 1e99, Top = -1e99 };
        public static Rectang FromRect(Rect rc, Wm.Matrix transform)
        {
            Point pt1 = transform.Transform(new Point(rc.X, rc.Y));
            Point pt2 = transform.Transform(new Point(rc.X + rc.Width, rc.Y + rc.Height));
            return new Rectang(pt1.X, pt2.X, pt1.Y, pt2.Y);
        }

        public static Rect ToRect(Rectang rc, Wm.Matrix transform)
        {
            Point pt1 = transform.Transform(new Point(rc.Left, rc.Top));
            Point pt2 = transform.Transform(new Point(rc.Right, rc.Bottom));
            return new Rect(pt1, pt2);
        }

        /// <summary>
        /// Only two opposite corners are mapped. A Y-flipping matrix puts the image of Top below
        /// that of Bottom, and Normalize swaps them back.
        /// </summary>
        public void Transform(Wm.Matrix transform)
        {
            Point pt1 = transform.Transform(new Point(this.Left, this.Top));
            Point pt2 = transform.Transform(new Point(this.Right, this.Bottom));
            Left = pt1.X; Right = pt2.X; Bottom = pt1.Y; Top = pt2.Y;
            Normalize();
        }

        /// <summary>
        /// Arguments run left, right, top, bottom and are normalised, so new Rectang(5, 1, 0, 3)
        /// gives Left 1, Right 5, Bottom 0 and Top 3.
        /// </summary>
        public Rectang(double l, double r, double t, double b)
        {
            this = new Rectang();
            Left = l; Right = r; Top = t; Bottom = b;
            Normalize();
        }

        public double Left { get; set; }
        public double Top { get; set; }
        public double Right { get; set; }
        public double Bottom { get; set; }
        public double Area => Math.Abs((Right - Left) * (Top - Bottom));

        public bool Contains(Point pt) => pt.X > Left - MagNos.Epsilon && pt.X < Right + MagNos.Epsilon && pt.Y > Bottom - MagNos.Epsilon && pt.Y < Top + MagNos.Epsilon;

        public bool Contains(Rectang other, bool iAllowTouching) => Contains(other, iAllowTouching, MagNos.Epsilon);

        /// <summary>
        /// A positive tolerance lets other reach or slightly cross the edges; a negative one
        /// requires a gap of at least fEpsilon on every side.
        /// </summary>
        public bool Contains(Rectang other, bool iAllowTouching, double fEpsilon)
        {
            double fFactor = iAllowTouching ? fEpsilon : -fEpsilon;
            return (Left <= other.Left + fFactor && Right >= other.Right - fFactor
                && Bottom <= other.Bottom + fFactor && Top >= other.Top - fFactor);
        }

        public void ExpandToInclude(Point pt)
        {
            Left = Math.Min(Left, pt.X); Right = Math.Max(Right, pt.X);
            Bottom = Math.Min(Bottom, pt.Y); Top = Math.Max(Top, pt.Y);
        }

        public bool IsEmpty => Left.IsZero() && Right.IsZero() && Bottom.IsZero() && Top.IsZero();

        public bool IsNull => Left == 1e99;

        /// <summary>
        /// With iIgnoreTouching the tolerance is negative, so boxes that only share an edge do not
        /// count as intersecting.
        /// </summary>
        public bool Intersects(Rectang other, bool iIgnoreTouching)
        {
            double fEp = iIgnoreTouching ? -MagNos.Epsilon : MagNos.Epsilon;
            return !(Left > other.Right + fEp || Right < other.Left - fEp || Top < other.Bottom - fEp || Bottom > other.Top + fEp);
        }

        public void Inflate(double fFactor)
        {
            // The larger half-growth is applied to all four sides. For 10 by 4 with factor 1.2 the
            // values are 1 and 0.4, so every edge moves out by 1, giving 12 by 6.
            double dx = (Right - Left) * (fFactor - 1) / 2, dy = (Top - Bottom) * (fFactor - 1) / 2;
            if (dx < dy) dx = dy;
            InflateLinear(dx);
        }

        public void InflateLinear(double dx)
        {
            this.Left -= dx; this.Right += dx; this.Top += dx; this.Bottom -= dx;
        }

        public void MergeUnion(Rectang other)
        {
            Left = Math.Min(Left, other.Left); Right = Math.Max(Right, other.Right);
            Bottom = Math.Min(Bottom, other.Bottom); Top = Math.Max(Top, other.Top);
        }

        public void MergeIntersection(Rectang other)
        {
            // When the boxes do not overlap, this leaves Left above Right or Bottom above Top, and
            // Normalize is not called.
            Left = Math.Max(Left, other.Left); Right = Math.Min(Right, other.Right);
            Bottom = Math.Max(Bottom, other.Bottom); Top = Math.Min(Top, other.Top);
        }

        public Point MidPoint => new((Left + Right) / 2, (Top + Bottom) / 2);
        public Point PointLo => new(Left, Bottom);

        public void Normalize()
        {
            double dtemp;
            if (Right < Left) { dtemp = Right; Right = Left; Left = dtemp; }
            if (Top < Bottom) { dtemp = Top; Top = Bottom; Bottom = dtemp; }
        }

        public bool IsPointOnBoundary(Point pt)
        {
            if (MagNos.EpsEqual(pt.X, Left) || MagNos.EpsEqual(pt.X, Right)) if (pt.Y > Bottom - MagNos.Epsilon && pt.Y < Top + MagNos.Epsilon) return true;
            if (MagNos.EpsEqual(pt.Y, Bottom) || MagNos.EpsEqual(pt.Y, Top)) if (pt.X > Left - MagNos.Epsilon && pt.X < Right + MagNos.Epsilon) return true;
            return false;
        }

        /// <summary>
        /// Swaps width and height about the midpoint: 10 by 4 centred on the origin becomes Left
        /// -2, Right 2, Bottom -5, Top 5.
        /// </summary>
        public Rectang Rotate90()
        {
            Point pt = this.MidPoint;
            double l = this.Width / 2, w = this.Height / 2;
            return new Rectang(pt.X - w, pt.X + w, pt.Y + l, pt.Y - l);
        }

        public void Scale(double fFactor)
        {
            this.Left *= fFactor; this.Right *= fFactor; this.Bottom *= fFactor; this.Top *= fFactor;
        }

        public void ScaleAbout(Point AboutPoint, double factor)
        {
            // The point keeps its relative position in the box. With Left 0, Width 10, point X 2
            // and factor 2, the fraction is 0.2 and the new width is 20, so Left becomes -2 and
            // Right 18.
            double l = (AboutPoint.X - Left) / Width, w = (AboutPoint.Y - Bottom) / Height;
            double nl = Width * factor, nw = Height * factor;
            Left = AboutPoint.X - nl * l;
            Bottom = AboutPoint.Y - nw * w;
            Right = Left + nl;
            Top = Bottom + nw;
        }

        public void Translate(double dx, double dy)
        {
            Left += dx; Right += dx; Top += dy; Bottom += dy;
        }

        public bool IsEqualTo(Rectang other)
        {
            if (!this.Left.EpsEqual(other.Left)) return false;
            if (!this.Right.EpsEqual(other.Right)) return false;
            if (!this.Top.EpsEqual(other.Top)) return false;
            if (!this.Bottom.EpsEqual(other.Bottom)) return false;
            return true;
        }

        public double Width => Right - Left;
        public double Height => Top - Bottom;
    }
}

using System;
using System.Windows;

namespace Atom
{
    public static class LineOperation
    {
        //Returns the position of ptAt along the line from start to end
        public static double Lie(Point start, Point end, Point ptAt)
        {
            double dx = end.X - start.X, dy = end.Y - start.Y;
            if (Math.Abs(dx) > Math.Abs(dy))
            {
                if (dx == 0) return -1;
                return (ptAt.X - start.X) / dx;
            }
            else
            {
                if (dy == 0) return -1;
                return (ptAt.Y - start.Y) / dy;
            }
        }

        public static Point PointAt(Point start, Point end, double Lie)
        {
            return new Point((1 - Lie) * start.X + Lie * end.X, (1 - Lie) * start.Y + Lie * end.Y);

        }

        //Find cross point of two lines, in case of no intersection point - returns PointExtensions.InvalidPoint
        public static Point GetIntersection(Point p1, Point p2, Point p3, Point p4, bool InfiniteLine)
        {
            // Get A,B,C of the two lines.
            double A1 = p1.Y - p2.Y;                // A1 = y1-y2
            double B1 = p2.X - p1.X;                // B1 = x2-x1
            double C1 = p1.X*(p2.Y-p1.Y) + p1.Y*(p1.X-p2.X);    // C1 = p1.X*(y2-y1) + y1*(p1.X-x2)
            double A2 = p3.Y - p4.Y;                // A2 = q1.y-q2.y
            double B2 = p4.X - p3.X;                // B2 = q2.x-q1.x
            double C2 = p3.X*(p4.Y-p3.Y) + p3.Y*(p3.X-p4.X);    // C2 = q1.X*(q2.y-q1.y)
                                                    //    + q1.y*(q1.x-q2.x)
            Rectang r1, r2;
            Point result = PointExtensions.InvalidPoint;            // holds the result
            double denom = A1*B2-A2*B1;             // lines' denominator function of slopes
            if(!MagNos.IsZero(denom))
            {
                result.X = (B1*C2 - B2*C1) / denom;
                result.Y = (A2*C1 - A1*C2) / denom;
                if (!InfiniteLine)
                {
                    r1 = new Rectang(p1.X, p2.X, p1.Y, p2.Y);
                    if (r1.Contains(result))
                    {
                        r2 = new Rectang(p3.X, p4.X, p3.Y, p4.Y);
                        if (!r2.Contains(result))
                            return PointExtensions.InvalidPoint ;
                    }
                    else
                        return PointExtensions.InvalidPoint;
                }
                return result;                   //normal intersection route
            }
            else                                 // if the denominator is zero, the lines either don't touch or are the same
            {
                bool lineEqu = false;
                if (MagNos.IsZero(B1) || MagNos.IsZero(B2))         //Vertical case
                    lineEqu = DoubleExtensions.IsEqualTo(p1.X, p3.X);
                else
                    lineEqu = DoubleExtensions.IsEqualTo(C1 / B1, C2 / B2);
                if (lineEqu)
                {
                    // the lines are the same
                    // return an end point of one segment that lies on the other
                    double lie = Lie(p1, p2, p3);
                    if (lie >= 0.0 && lie <= 1)
                        return p3;
                    lie = Lie(p3, p4, p1);
                    if (lie >= 0.0 && lie <= 1)
                        return p1;
                    lie = Lie(p1, p2, p4);
                    if (lie >= 0.0 && lie <= 1)
                        return p4;
                    lie = Lie(p3, p4, p2);
                    if (lie >= 0.0 && lie <= 1)
                        return p2;
                }
            }
            //Lines not the same, not intersecting
            return result;
        }
    }
}

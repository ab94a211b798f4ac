using System;
using Atom;
using System.Windows;

namespace Atom
{
    public static class PointExtensions
    {
        public static readonly Point InvalidPoint = new Point(double.NaN, double.NaN);

        public static bool IsValid(this Point pt)
        {
            return (!(double.IsNaN(pt.X) || double.IsNaN(pt.Y)));
        }

        /// <summary>
        /// Checks to see if two points are equal by comparing them within Epsilon
        /// </summary>
        public static bool IsEqualTo(this Point pt1, Point pt2)
        {
            return ((DoubleExtensions.IsEqualTo(pt1.X, pt2.X)) && DoubleExtensions.IsEqualTo(pt1.Y, pt2.Y));
        }

        // Return 1 if the point test is counterclockwise of the line from start to end.
        // Return -1 if it is clockwise of the line.
        // Return 0 if the three points are collinear.
        public static int CCW(Point start, Point end, Point test)
        {
            Double dx1, dx2, dy1, dy2;
            dx1 = end.X - start.X; 
            dy1 = end.Y - start.Y;
            dx2 = test.X - start.X;  
            dy2 = test.Y - start.Y;
            Double k = dx1 * dy2 - dy1 * dx2;
            if (k > DoubleExtensions.Epsilon) return 1;         //tested to be on counter clockwise side of the line
            else if (k < -DoubleExtensions.Epsilon) return -1;    // it is clockwise from the line
            else return 0;                              //its on the line
        }
    }
}

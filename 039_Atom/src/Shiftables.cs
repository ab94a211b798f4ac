/*
 * Shifts a Point3D by passing X, Y and Z through Shift in turn, returning the Shifter for
 * chaining.
 */
namespace Atom
{
    public static class Shiftables
    {
        public static Shifter ShiftPoint3D(this Shifter s, ref System.Windows.Media.Media3D.Point3D pt)
        {
            double x = pt.X, y = pt.Y, z = pt.Z;
            s.Shift(ref x).Shift(ref y).Shift(ref z);
            pt.X = x; pt.Y = y; pt.Z = z;
            return s;
        }
    }



}

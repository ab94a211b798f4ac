/*
 * Holds the single absolute tolerance behind every approximate comparison; changing Epsilon
 * affects all callers at once.
 */
namespace Atom
{
    public static class MagNos
    {
        static MagNos() => Epsilon = 0.0000001;

        public static double Epsilon { get; set; }

        public static bool EpsEqual(this double f1, double f2) => System.Math.Abs(f1 - f2) < Epsilon;
        public static bool IsZero(this double f) => f > -Epsilon && f < Epsilon;
    }
}

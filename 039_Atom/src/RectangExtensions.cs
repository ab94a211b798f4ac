/*
 * Passes a Rectang's edges through a Shifter in left, top, right, bottom order, and writes them
 * back only when s.Reading is true.
 */
namespace Atom
{
    public static class RectangExtensions
    {
        public static Shifter ShiftRectang(this Shifter s, ref Rectang r)
        {
            double l = r.Left, t = r.Top, ri = r.Right, b = r.Bottom;
            s.Shift(ref l).Shift(ref t).Shift(ref ri).Shift(ref b);
            if (s.Reading)
            {
                r.Left = l;
                r.Top = t;
                r.Right = ri;
                r.Bottom = b;
            }
            return s;
        }
    }
}

using System.Windows;

namespace Atom.PDF
{
    /// <summary>
    /// Not called within Atom.PDF.
    /// </summary>
    static class Extensions
    {
        /// <summary>
        /// True when either component is non-zero, i.e. the vector is not the zero vector.
        /// </summary>
        public static bool NotNull(this Vector v)
        {
            return v.X != 0 || v.Y != 0;
        }
    }
}

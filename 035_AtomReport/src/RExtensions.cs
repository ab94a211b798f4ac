using System;
using System.Windows;
using System.Linq.Expressions;

namespace Atom.Report
{
    static class RExtensions
    {
        /// <summary>
        /// Rounds a value to the nearest multiple of a given number
        /// </summary>
        /// <param name="val">Value to be rounded</param>
        /// <param name="grid">Grid size to round it to</param>
        public static double Round(this double val, double grid)
        {
            return System.Math.Round(val / grid) * grid;
        }
    }
}

/*
 * Reads a grid from a comma-separated file and returns bilinearly interpolated values inside it.
 * LoadFromCSV must run first, because every other member reads the axes and rows it fills.
 * CoerceXY pulls a point onto the grid so the indexer, which throws outside it, can then be used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;

namespace Atom
{
    public class LookupTable
    {
        List<double> Xs = new List<double>();
        List<double> Ys = new List<double>();
        /// <summary>
        /// One row per data line, indexed as Vals[j][i] for the point (Xs[i], Ys[j]).
        /// </summary>
        List<List<double>> Vals = new List<List<double>>();
        public void LoadFromCSV(string file)
        {
            var content = System.IO.File.ReadAllLines(file);
            for (int i = 0; i < content.Length; i++)
            {
                // The first cell is split off. On the header line it becomes the title and the
                // remaining cells are the X values. On later lines it is that row's Y and the
                // remaining cells are its values.
                var lst = content[i].Split(',').ToList();
                string y = lst[0];
                lst.RemoveAt(0);
                List<double> ds = lst.Select(a => double.Parse(a, CultureInfo.InvariantCulture)).ToList();
                if (i > 0)
                {
                    Ys.Add(double.Parse(y, CultureInfo.InvariantCulture));
                    Vals.Add(ds);
                }
                else
                {
                    Title = y;
                    Xs = ds;
                }
            }

            // Each axis must rise strictly, or an IOException is thrown. This keeps every cell
            // width above zero, so the interpolation never divides by zero.
            for (int i = 1; i < Xs.Count; i++)
                if (Xs[i - 1] >= Xs[i])
                    throw new System.IO.IOException();

            for (int i = 1; i < Ys.Count; i++)
                if (Ys[i - 1] >= Ys[i])
                    throw new System.IO.IOException();
        }

        public double[] XRange
        {
            get
            {
                return new double[] { Xs[0], Xs.Last() };
            }
        }
        public double[] YRange
        {
            get
            {
                return new double[] { Ys[0], Ys.Last() };
            }
        }
        /// <summary>
        /// Returns true when a coordinate was moved to the nearest edge; for example, x = -3 on an
        /// axis starting at 0 becomes 0.
        /// </summary>
        public bool CoerceXY(ref double x, ref double y)
        {
            bool bNeeded = false;
            if (x < Xs[0]) 
            {
                x = Xs[0];
                bNeeded = true;
            }
            if (x > Xs.Last())
            {
                x = Xs.Last();
                bNeeded = true;
            }
            if (y < Ys[0])
            {
                y = Ys[0];
                bNeeded = true;
            }
            if (y > Ys.Last())
            {
                y = Ys.Last();
                bNeeded = true;
            }
            return bNeeded;
        }

        public double this[double x, double y]
        {
            get
            {
                if (x < Xs[0] || x > Xs.Last() ||
                    y < Ys[0] || y > Ys.Last())
                    throw new ArgumentOutOfRangeException();

                // The search runs from the top down, so a point on a shared grid line uses the
                // upper cell, which gives the same value there.
                for (int i = Xs.Count - 1; i >= 1; i--)
                {
                    double x1 = Xs[i - 1];
                    double x2 = Xs[i];

                    if (x < x1 || x > x2)
                        continue;

                    for (int j = Ys.Count - 1; j >= 1; j--)
                    {
                        double y1 = Ys[j - 1];
                        double y2 = Ys[j];
                        if (y < y1 || y > y2)
                            continue;
                        // With Xs {0,10}, Ys {0,2} and rows {1,3} and {5,7}, the point (5,1) gives
                        // r1 = q1 = 0.5, v1 = 3, v2 = 5 and a result of 4.
                        double r1 = (y - y1) / (y2 - y1);
                        double q1 = (x - x1) / (x2 - x1);

                        double v1 = Vals[j - 1][i - 1] * (1.0 - r1) + Vals[j][i - 1] * (r1);
                        double v2 = Vals[j - 1][i - 0] * (1.0 - r1) + Vals[j][i - 0] * (r1);
                        return v1 * (1.0 - q1) + v2 * (q1);
                    }
                }
                // Reached when an axis has fewer than two points, because the loops then never
                // run.
                throw new ArgumentOutOfRangeException();
            }
        }

        public string Title { get; set; }
    }
}

/*
 * Treats doubles closer than the epsilon as equal; GetHashCode returns 0 for every value, so any
 * two such values share a hash.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Atom
{
	public sealed class DoubleEqualityComparer : IEqualityComparer<double>
	{
		private readonly double Epsilon;
		public DoubleEqualityComparer(double epsilon){this.Epsilon = epsilon;}
		public bool Equals(double x, double y){return Math.Abs(x - y) < this.Epsilon;}
		public int GetHashCode(double obj){ return 0; }
	}
}

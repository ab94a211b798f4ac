/*
 * Holds a pair that compares by value, so it can serve as a dictionary key, as the shortcut map
 * does. Equals needs the same generic type, and the hash is the sum of both halves' hashes.
 */
using System;

namespace Atom
{
    class Tuple<U, V>
    {
        public U Item1;
        public V Item2;

        public Tuple(U u, V v)
        {
            Item1 = u;
            Item2 = v;
        }
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            Tuple<U, V> tother = obj as Tuple<U, V>;
            if (tother == null)
                return false;
            return Item1.Equals(tother.Item1) && Item2.Equals(tother.Item2);
        }
        public override int GetHashCode()
        {
            return Item1.GetHashCode() + Item2.GetHashCode();
        }
    }
}

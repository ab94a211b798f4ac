/*
 * Typed readers for a string-to-string dictionary: stored text goes through Converter.Convert, and
 * a missing key or an empty value yields default(T).
 */
using System.Text;
using System.Collections.Generic;
using Atom;
using System;

namespace NorleFen
{
    public static class CollectionExtensions
    {
        public static T Get<T>(this Dictionary<string, string> dict, string key)
        {
            var v = default(T);
            string o;
            if (dict.TryGetValue(key, out o) && !string.IsNullOrEmpty(o))
                v = Converter.Convert<T>(o);
            return v;
        }

        /// <summary>
        /// Returns true whenever the key exists, even when its value is empty and data stays
        /// default(T).
        /// </summary>
        public static bool TryGet<T>(this Dictionary<string, string> dict, string key, out T data)
        {
            data = default(T);
            string o;
            if (dict.TryGetValue(key, out o))
            {
                if (!string.IsNullOrEmpty(o))
                    data = Converter.Convert<T>(o);
                return true;
            }
            return false;
        }
    }
}

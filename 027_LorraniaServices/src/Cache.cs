/*
 * Clears cached lists by reflection: each static field of CachedData, public or not and from any
 * part of the partial class, whose declared type is an ObservableCollection<T>, is set to null.
 */
using System;

namespace Lorrania.Services.Cache
{
    public partial class CachedData
    {
        public static void ReNewCache()
        {
            Type t = typeof(CachedData);

            System.Reflection.FieldInfo[] fis = t.GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static);
            foreach (var fi in fis)
            {
                Type fieldType = fi.FieldType;
                // Only the generic ObservableCollection<T> type itself matches, so a List<T> field
                // or a field typed as a subclass keeps its value.
                if (fieldType.IsGenericType && fieldType.GetGenericTypeDefinition() == typeof(System.Collections.ObjectModel.ObservableCollection<>))
                {
                    fi.SetValue(null, null);
                }
            }

        }
    }
}

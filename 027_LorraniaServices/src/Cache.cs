using System;

namespace Lorrania.Services
{
    public class Cache
    {
        public static CachedData CachedData = new CachedData();

        public static void ReNewCache()
        {
            Type t = CachedData.GetType();

            System.Reflection.FieldInfo[] fis = t.GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
            foreach (var fi in fis)
            {
                Type fieldType = fi.FieldType;
                if (fieldType.IsGenericType && fieldType.GetGenericTypeDefinition() == typeof(System.Collections.ObjectModel.ObservableCollection<>))
                {
                    fi.SetValue(CachedData, null);
                }
            }

        }
    }
}

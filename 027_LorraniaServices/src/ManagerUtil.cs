/*
 * Sorts entities by Text and wraps them in a new ObservableCollection; ListToObsCollection
 * reorders the caller's list in place and replaces the caller's collection reference.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ServiceModel;
using Lorrania.BusinessObjects;

namespace Lorrania.Services
{
    internal class ManagerUtil<T> where T : BusinessEntityBase
    {
        public static void ListToObsCollection(ref ObservableCollection<T> collection, List<T> list)
        {
            list.Sort(SortByTextFunction);
            collection = new ObservableCollection<T>(list);
        }

        public static int SortByTextFunction(T obj1, T obj2)
        {
            // Null or empty Text sorts first: ("", "B") gives -1, and two empty texts give 0.
            if (obj1.Text == null || obj1.Text.Length == 0)
            {
                return (obj2.Text == null || obj2.Text.Length == 0) ? 0 : -1;
            }
            return obj1.Text.CompareTo(obj2.Text);
        }
    }
}

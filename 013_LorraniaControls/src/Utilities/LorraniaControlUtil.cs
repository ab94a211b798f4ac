/*
 * Static helpers for two jobs: searching the WPF logical and visual trees for elements of a given
 * type, and driving combo boxes whose items derive from BusinessEntityBase. The tree searches are
 * recursive depth-first walks. The logical searches match only the exact type T, while the visual
 * searches also accept subclasses of T. The combo box helpers read or clear the IsChecked flags of
 * items that come either as KeyValuePair entries of a Dictionary<int, T> ItemsSource or as
 * BusinessEntityBase items, and they select items by entity Id. No state is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using Lorrania.BusinessObjects;

namespace Lorrania.Controls.Utilities
{
    public class LorraniaControlUtil
    {
        /// <summary>
        /// Walks up LogicalTreeHelper parents until it reaches one whose runtime type is exactly T;
        /// a subclass of T is passed over and the walk continues above it. Returns null when obj is
        /// null or the logical root is reached without a match.
        /// </summary>
        public static T FindLogicParent<T>(DependencyObject obj) where T : DependencyObject
        {
            T retVal = default(T);

            if (obj != null)
            {
                DependencyObject parent = LogicalTreeHelper.GetParent(obj);
                if (parent != null)
                {
                    if (parent.GetType() == typeof(T))
                    {
                        retVal = parent as T;
                    }
                    else
                    {
                        T tmp = FindLogicParent<T>(parent);
                        if (tmp != null)
                        {
                            retVal = tmp;
                        }
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Collects every logical descendant whose type is exactly T, depth-first in child order. A
        /// matching child ends the descent on that branch, so a T nested inside another T is not
        /// returned.
        /// </summary>
        public static List<T> FindLogicChilds<T>(DependencyObject obj) where T : DependencyObject
        {
            List<T> retVal = new List<T>();
            if (obj != null)
            {
                foreach (object child in LogicalTreeHelper.GetChildren(obj))
                {
                    // Logical children can be plain objects such as strings; those give null here,
                    // and the recursive call on null returns an empty list.
                    DependencyObject doChild = child as DependencyObject;
                    if (doChild != null && doChild.GetType() == typeof(T))
                    {
                        retVal.Add(doChild as T);
                    }
                    else
                    {
                        List<T> tmp = FindLogicChilds<T>(doChild);
                        retVal.AddRange(tmp);
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Returns the first descendant that is T or derives from it, searching each child's whole
        /// subtree before its next sibling. Returns null when nothing matches; obj itself is never
        /// tested.
        /// </summary>
        public static T FindVisualChild<T>(DependencyObject obj) where T : DependencyObject
        {
            T retVal = default(T);
            if (obj != null)
            {
                int noOfChildren = VisualTreeHelper.GetChildrenCount(obj);
                for (int i = 0; i < noOfChildren; i++)
                {
                    DependencyObject child = VisualTreeHelper.GetChild(obj, i);
                    if (child != null && child is T)
                    {
                        retVal = child as T;
                        break;
                    }
                    else
                    {
                        T tmp = FindVisualChild<T>(child);
                        if (tmp != null)
                        {
                            retVal = tmp;
                            break;
                        }
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Like FindVisualChild but gathers every match in depth-first order; as in
        /// FindLogicChilds, the search does not descend into an element that already matched.
        /// </summary>
        public static List<T> FindVisualChilds<T>(DependencyObject obj) where T : DependencyObject
        {
            List<T> retVal = new List<T>();
            if (obj != null)
            {
                int noOfChildren = VisualTreeHelper.GetChildrenCount(obj);
                for (int i = 0; i < noOfChildren; i++)
                {
                    DependencyObject child = VisualTreeHelper.GetChild(obj, i);
                    if (child != null && child is T)
                    {
                        retVal.Add(child as T);
                    }
                    else
                    {
                        List<T> tmp = FindVisualChilds<T>(child);
                        for (int j = 0, maxj = tmp.Count; j < maxj; j++)
                        {
                            T t = tmp[j];
                            retVal.Add(t);
                        }
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// SetBinding with a path string binds SelectedValue to the bindTo property of the combo
        /// box's DataContext.
        /// </summary>
        public static void SetComboBoxBinding(ComboBox cbo, string displayMemberPath, string selectedValuePath, string bindTo)
        {
            cbo.DisplayMemberPath = displayMemberPath;
            cbo.SelectedValuePath = selectedValuePath;
            cbo.SetBinding(Selector.SelectedValueProperty, bindTo);
        }

        /// <summary>
        /// Every item must be castable to T or the cast throws. The first item whose Id equals id
        /// becomes selected; an id that is not found leaves the current selection unchanged.
        /// </summary>
        public static void SetComboBoxSelectedItemById<T>(ComboBox cbo, int id) where T : BusinessEntityBase
        {
            for (int i = 0; i < cbo.Items.Count; i++)
            {
                T obj = (T)cbo.Items[i];
                if (obj.Id.Equals(id))
                {
                    cbo.SelectedIndex = cbo.Items.IndexOf(obj);
                    break;
                }
            }
        }

        /// <summary>
        /// Returns the Ids (the dictionary keys in the dictionary case) of checked items, each
        /// followed by a comma: checked Ids 3 and 7 give "3,7,", and nothing checked gives an empty
        /// string. ItemsSource must be set.
        /// </summary>
        public static string GetCheckedComboBoxItems<T>(ComboBox cbo) where T : BusinessEntityBase
        {
            string returnValue = "";

            // A Dictionary ItemsSource is read through its own enumerator; its entries must be
            // KeyValuePair<int, T> or the cast below throws.
            if (cbo.ItemsSource.GetType().IsGenericType && cbo.ItemsSource.GetType().GetGenericTypeDefinition() == typeof(Dictionary<,>))
            {
                System.Collections.IEnumerator items = cbo.ItemsSource.GetEnumerator();
                while (items.MoveNext())
                {
                    KeyValuePair<int, T> kvp = (KeyValuePair<int, T>)items.Current;
                    if (kvp.Value.IsChecked)
                    {
                        returnValue += ((KeyValuePair<int, T>)items.Current).Key + ",";
                    }
                }
            }
            else
            {
                // Otherwise each item must be a BusinessEntityBase itself.
                foreach (object obj in cbo.Items)
                {
                    if (((BusinessEntityBase)obj).IsChecked)
                    {
                        returnValue += ((BusinessEntityBase)obj).Id + ",";
                    }
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Clears IsChecked on every item, accepting the same two item shapes as
        /// GetCheckedComboBoxItems.
        /// </summary>
        public static void ResetCheckedComboBoxItems<T>(ComboBox cbo) where T : BusinessEntityBase
        {
            if (cbo.ItemsSource.GetType().IsGenericType && cbo.ItemsSource.GetType().GetGenericTypeDefinition() == typeof(Dictionary<,>))
            {
                System.Collections.IEnumerator items = cbo.ItemsSource.GetEnumerator();
                while (items.MoveNext())
                {
                    KeyValuePair<int, T> kvp = (KeyValuePair<int, T>)items.Current;

                    // T is constrained to a class, so kvp.Value refers to the stored entity and
                    // clearing its flag changes the item held in the dictionary.
                    T value = kvp.Value;
                    value.IsChecked = false;
                }
            }
            else
            {
                foreach (object obj in cbo.Items)
                {
                    ((BusinessEntityBase)obj).IsChecked = false;
                }
            }

            // Refresh regenerates the item view so the displayed items are drawn again from the
            // cleared flags.
            cbo.Items.Refresh();
        }
    }
}

/*
 * Finds elements of a given type by walking WPF's visual and logical trees. Descendant searches
 * visit children in order and test each child before its own children; ancestor searches climb
 * from the element's parent and stop at the first match. A null start gives an empty sequence or
 * null, as does a search that runs out of tree without a match.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace Atom.TreeUtils
{
    /// <summary>
    /// Searches of the visual tree: descendants depth-first, ancestors nearest first.
    /// </summary>
    public static class VisualTreeUtils
    {
        /// <summary>
        /// Lazy: nothing is walked until the result is enumerated, and a caller that stops early
        /// stops the walk. A matching child and its matching descendants are both yielded, outer
        /// one first.
        /// </summary>
        public static IEnumerable<T> FindVisualChildren<T>(DependencyObject parent) where T : DependencyObject
        {
            if (parent == null)
                yield break;
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                if (child is T)
                    yield return (T)child;
                foreach (T descendant in FindVisualChildren<T>(child))
                    yield return descendant;
            }
        }

        public static T FindVisualChild<T>(DependencyObject parent) where T : DependencyObject
        {
            // FirstOrDefault stops the lazy walk at the first match rather than visiting the whole
            // tree.
            return FindVisualChildren<T>(parent).FirstOrDefault();
        }

        public static T FindVisualParent<T>(DependencyObject child) where T : DependencyObject
        {
            // The climb starts at the parent, so the child itself is never returned even when it
            // is a T.
            DependencyObject parent = child == null ? null : VisualTreeHelper.GetParent(child);
            while (parent != null && !(parent is T))
                parent = VisualTreeHelper.GetParent(parent);
            return (T)parent;
        }
    }

    /// <summary>
    /// Searches of the logical tree: the first descendant depth-first, the nearest ancestor.
    /// </summary>
    public static class LogicalTreeUtils
    {
        public static T FindLogicalChild<T>(DependencyObject parent) where T : DependencyObject
        {
            if (parent == null)
                return null;
            // OfType skips logical children that are not DependencyObjects, such as plain strings
            // held as content.
            foreach (DependencyObject child in LogicalTreeHelper.GetChildren(parent).OfType<DependencyObject>())
            {
                // A matching child wins before its own children are searched; otherwise the first
                // match under it wins over later siblings.
                T found = child as T ?? FindLogicalChild<T>(child);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// Declared as an extension method, so it can also be called on an element directly.
        /// </summary>
        public static T FindLogicalParent<T>(this DependencyObject child) where T : DependencyObject
        {
            DependencyObject parent = child == null ? null : LogicalTreeHelper.GetParent(child);
            while (parent != null && !(parent is T))
                parent = LogicalTreeHelper.GetParent(parent);
            return (T)parent;
        }
    }
}

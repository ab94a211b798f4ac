/*
 * Converts a TreeViewItem into a left indent of 10 units per nesting level, counted by walking the
 * visual tree up to the enclosing LorraniaListTreeView. Any other input yields null, and
 * conversion back is not supported.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace Lorrania.Controls
{
    public class LorraniaListTreeViewIndentationConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            object retVal = null;

            TreeViewItem treeViewItem = value as TreeViewItem;
            if (treeViewItem != null)
            {
                int level = GetLevel(treeViewItem);
                retVal = level * 10;
            }

            return retVal;
        }

        private int GetLevel(TreeViewItem treeViewItem)
        {
            // Starts at -1 so the item itself counts as level 0: a top-level item gives 0 and an
            // indent of 0, and its child gives 1 and an indent of 10. Only elements whose type is
            // exactly TreeViewItem are counted. Without a LorraniaListTreeView ancestor, the walk
            // runs to the visual root.
            int retVal = -1;

            LorraniaListTreeView tv = null;
            UIElement current = treeViewItem;
            while (tv == null && current != null)
            {
                if (current.GetType() == typeof(TreeViewItem))
                {
                    retVal += 1;
                }
                current = VisualTreeHelper.GetParent(current) as UIElement;
                tv = current as LorraniaListTreeView;
            }

            return retVal;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

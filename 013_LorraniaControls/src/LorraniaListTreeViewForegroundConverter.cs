/*
 * Chooses a TreeViewItem's text brush from its owning LorraniaListTreeView. Zero-based sibling
 * positions 0, 2 and 4 take OddRowForegroundColor, matching the first row as row one, and
 * positions 1, 3 and 5 take EvenRowForegroundColor. Top-level items are indexed in the tree's
 * Items and nested ones in their parent item's Items, so every level starts again at 0. The result
 * is null for non-TreeViewItem input or when no owning tree is found.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Lorrania.Controls
{
    public class LorraniaListTreeViewForegroundConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            object retVal = null;

            TreeViewItem treeViewItem = value as TreeViewItem;
            if (treeViewItem != null)
            {
                LorraniaListTreeView owner = GetOwner(treeViewItem);

                if (owner != null)
                {
                    TreeViewItem parentItem = treeViewItem.Parent as TreeViewItem;
                    int index = -1;
                    if (parentItem != null)
                    {
                        index = parentItem.Items.IndexOf(treeViewItem);
                    }
                    else
                    {
                        index = owner.Items.IndexOf(treeViewItem);
                    }

                    // An item not found in the Items gives -1; since -1 % 2 is -1 in C#, it
                    // receives the even foreground.
                    if (index % 2 == 0)
                    {
                        return owner.OddRowForegroundColor;
                    }
                    else
                    {
                        return owner.EvenRowForegroundColor;
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Climbs logical parents only through TreeViewItems and keeps a LorraniaListTreeView found
        /// at the top of that chain, matched by exact type. The loop ends once a parent is not a
        /// TreeViewItem, so an item without a logical Parent gives null.
        /// </summary>
        private LorraniaListTreeView GetOwner(TreeViewItem treeViewItem)
        {
            LorraniaListTreeView retVal = null;
            TreeViewItem tvi = treeViewItem;
            while (tvi != null)
            {
                DependencyObject parent = tvi.Parent;
                if (parent != null && parent.GetType() == typeof(LorraniaListTreeView))
                {
                    retVal = parent as LorraniaListTreeView;
                }
                tvi = parent as TreeViewItem;
            }

            return retVal;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

/*
 * Chooses a TreeViewItem's background from its owning LorraniaListTreeView by the item's position
 * among its siblings. Indexes 0, 2 and 4 get OddRowBackgroundColor and 1, 3 and 5 get
 * EvenRowBackgroundColor, because the first row counts as row one. Counting restarts under each
 * parent, so the shading follows sibling order rather than the visible row order. Null is returned
 * when value is not a TreeViewItem or no owner is found.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Lorrania.Controls
{
    public class LorraniaListTreeViewBackgroundConverter : IValueConverter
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

                    // IndexOf gives -1 when the item is not among the Items; -1 % 2 is -1, so that
                    // case takes the even brush.
                    if (index % 2 == 0)
                    {
                        return owner.OddRowBackgroundColor;
                    }
                    else
                    {
                        return owner.EvenRowBackgroundColor;
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Follows the logical Parent chain while it passes through TreeViewItems, and records a
        /// parent whose type is exactly LorraniaListTreeView when the chain reaches one. An item
        /// whose logical Parent is not set yields null.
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

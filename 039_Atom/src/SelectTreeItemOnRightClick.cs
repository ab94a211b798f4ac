/*
 * Makes a right-click select the TreeViewItem under the pointer, first clearing selection through
 * the tree; the constructor subscribes the handler to the tree's MouseRightButtonDown event.
 */
using System.Windows.Controls;
using System.Windows.Input;


namespace Atom
{

	public class SelectTreeItemOnRightClick
	{
		public SelectTreeItemOnRightClick (TreeView tree)
		{
			tree.MouseRightButtonDown += new MouseButtonEventHandler (tree_MouseRightButtonDown);
		}

		private void tree_MouseRightButtonDown (object sender, MouseButtonEventArgs e)
		{
			if (sender is TreeView && e.Source is System.Windows.FrameworkElement)
			{
				TreeViewItem tvi = FindTreeViewItemObject(e.Source as System.Windows.FrameworkElement);
				if (tvi == null)
					return;
				
				if (tvi.IsSelected)
					return;

				foreach (TreeViewItem item in (sender as TreeView).Items)
				{
					UnselectAllTreeItems (item);
				}

				tvi.IsSelected = true;
			}
		}

		private TreeViewItem FindTreeViewItemObject (System.Windows.FrameworkElement o)
		{
			// Climbs logical parents from the clicked element, stopping at a TreeViewItem or at a
			// parent that is null or not a FrameworkElement, in which case null is returned.
			while (!(o is TreeViewItem) && o.Parent is System.Windows.FrameworkElement)
			{
				o = o.Parent as System.Windows.FrameworkElement;
			}

			return (o is TreeViewItem) ? o as TreeViewItem : null;
		}

		private void UnselectAllTreeItems (TreeViewItem parent)
		{
			// Recurses depth-first, clearing every descendant of parent but not parent itself.
			foreach (TreeViewItem item in parent.Items)
			{
				item.IsSelected = false;
				UnselectAllTreeItems(item);
			}
		}
	}
}

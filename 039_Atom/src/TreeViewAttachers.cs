/*
 * Attached bool property for a TreeView. When it is true, each item the user expands is scrolled
 * so that its last child and then the item itself come into view. Expanded is a routed event, so
 * one handler on the TreeView receives expansions at every depth.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Atom
{
	public static class TreeViewAttachers
	{
		public static bool GetBringChildrenIntoView(DependencyObject sender)
		{
			return (bool)sender.GetValue(BringChildrenIntoViewProperty);
		}

		public static void SetBringChildrenIntoView(DependencyObject sender, bool showChildren)
		{
			sender.SetValue(BringChildrenIntoViewProperty, showChildren);
		}

		public static readonly DependencyProperty BringChildrenIntoViewProperty =
				DependencyProperty.RegisterAttached("BringChildrenIntoView", typeof(bool), typeof(TreeViewAttachers), new PropertyMetadata(BringChildrenIntoViewHandler));

		private static RoutedEventHandler eh;

		private static void DoBringIntoView(TreeViewItem tvi)
		{
			if (tvi.Items.Count == 0)
				return;
			// The last child is brought into view first and the parent second, so the parent ends
			// up visible even when its children do not all fit.
			var tvi2 = (TreeViewItem)tvi.ItemContainerGenerator.ContainerFromItem(tvi.Items[tvi.Items.Count - 1]);
			tvi2.BringIntoView();
			tvi.BringIntoView();
		}

		public static void BringChildrenIntoViewHandler(object sender, DependencyPropertyChangedEventArgs e)
		{
			var TreeView = (TreeView)sender;
			System.Windows.RoutedEventHandler expandHandler = (object sender2, RoutedEventArgs e2) =>
			{
				var tvi = (TreeViewItem)(e2.OriginalSource);
				// The child containers may not exist yet right after expansion. In that case the
				// scroll waits until the generator reports ContainersGenerated, and the handler
				// then unsubscribes itself.
				if (tvi.ItemContainerGenerator.Status == System.Windows.Controls.Primitives.GeneratorStatus.ContainersGenerated)
				{
					DoBringIntoView(tvi);
				}
				else
				{
					EventHandler statusChangedHanlder = null;
					statusChangedHanlder = (sender3, e3) =>
					{
						var ItemContainerGenerator = (ItemContainerGenerator)sender3;
						if (ItemContainerGenerator.Status == System.Windows.Controls.Primitives.GeneratorStatus.ContainersGenerated)
						{
							ItemContainerGenerator.StatusChanged -= statusChangedHanlder;
							DoBringIntoView(tvi);
						}
					};
					tvi.ItemContainerGenerator.StatusChanged -= statusChangedHanlder;
					tvi.ItemContainerGenerator.StatusChanged += statusChangedHanlder;
				}
			};
			// The first delegate created is stored and reused for every TreeView, so RemoveHandler
			// can find it. It reads the item from OriginalSource and captures no TreeView.
			if (eh == null)
				eh = expandHandler;
			TreeView.RemoveHandler(TreeViewItem.ExpandedEvent, eh);
			if ((bool)e.NewValue)
				TreeView.AddHandler(TreeViewItem.ExpandedEvent, eh);
		}
	}
}

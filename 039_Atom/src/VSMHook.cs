/*
 * Three attached string properties link a GridSplitter, a Grid or a ListView to a key and pass
 * both to GridSplitterPositionMemo, GridSizeMemo or ListViewWidthMemo. A null value does nothing.
 * Setting a value again adds another link and does not replace the earlier one.
 */
using System.Windows;
using System.Windows.Controls;

namespace Atom
{
	public static class VSMHook
	{
		// GridSplitterMemo

		public static string GetGridSplitterMemo(DependencyObject sender)
		{
			return (string)sender.GetValue(GridSplitterMemoProperty);
		}

		public static void SetGridSplitterMemo(DependencyObject sender, string command)
		{
			sender.SetValue(GridSplitterMemoProperty, command);
		}

		public static readonly DependencyProperty GridSplitterMemoProperty =
				DependencyProperty.RegisterAttached("GridSplitterMemo", typeof(string), typeof(VSMHook),
				new PropertyMetadata(GridSplitterMemoHandler));

		/// <summary>
		/// A GridSplitterPositionMemo is built with the key each time the splitter raises Loaded,
		/// not when the property is set. A sender that is not a GridSplitter makes the cast throw.
		/// </summary>
		private static void GridSplitterMemoHandler(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
		{
			if (e.NewValue != null)
				((GridSplitter)dependencyObject).Loaded += (a, b) => new GridSplitterPositionMemo((string)e.NewValue, (GridSplitter)dependencyObject);
		}

		// GridSizeMemo


		public static string GetGridSizeMemo(DependencyObject sender)
		{
			return (string)sender.GetValue(GridSizeMemoProperty);
		}

		public static void SetGridSizeMemo(DependencyObject sender, string key)
		{
			sender.SetValue(GridSizeMemoProperty, key);
		}

		public static readonly DependencyProperty GridSizeMemoProperty =
				DependencyProperty.RegisterAttached("GridSizeMemo", typeof(string), typeof(VSMHook),
				new PropertyMetadata(GridSizeMemoChanged));

		/// <summary>
		/// Unlike the other two properties, this one attaches at once instead of on Loaded, and it
		/// ignores elements that are not a Grid.
		/// </summary>
		private static void GridSizeMemoChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			if (e.NewValue != null && sender is Grid)
				GridSizeMemo.Attach(e.NewValue.ToString(), (Grid)sender);
		}


		// ListViewWidthMemo

		public static string GetListViewWidthMemo(DependencyObject sender)
		{
			return (string)sender.GetValue(ListViewWidthMemoProperty);
		}

		public static void SetListViewWidthMemo(DependencyObject sender, string command)
		{
			sender.SetValue(ListViewWidthMemoProperty, command);
		}

		public static readonly DependencyProperty ListViewWidthMemoProperty =
				DependencyProperty.RegisterAttached("ListViewWidthMemo", typeof(string), typeof(VSMHook),
				new PropertyMetadata(ListViewWidthMemoHandler));

		/// <summary>
		/// As with the splitter, a ListViewWidthMemo is built with the key each time the ListView
		/// raises Loaded, and a sender that is not a ListView makes the cast throw.
		/// </summary>
		private static void ListViewWidthMemoHandler(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
		{
			if (e.NewValue != null)
				(((ListView)dependencyObject)).Loaded += (a, b) => new ListViewWidthMemo((string)e.NewValue, (ListView)dependencyObject);
		}
	}
}

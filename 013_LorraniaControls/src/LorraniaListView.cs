/*
 * The list view of the screens. ShowButtons adds to its GridView a last column whose header holds
 * an Add button and whose rows hold Edit and Delete buttons (a LorraniaDataGridButton carrying the
 * row's item in ObjectData), as asked; each calls the handler given for it. Calling it again
 * replaces that column. Sort orders the items by one property. ScrollToCenterOfView and
 * ScrollToVerticalOffset scroll an item to the middle of the view.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using Lorrania.Controls.Utilities;
using Lorrania.Resources;

namespace Lorrania.Controls
{
    public class LorraniaListView : ListView
    {
        private GridViewColumn _buttonsColumn;

        public void ShowButtons(bool showAdd, bool showEdit, bool showDelete,
            RoutedEventHandler addHandler, RoutedEventHandler editHandler, RoutedEventHandler deleteHandler)
        {
            GridView gridView = View as GridView;
            if (gridView == null)
                return;

            if (_buttonsColumn != null)
                gridView.Columns.Remove(_buttonsColumn);

            LorraniaDataGridButton addButton = new LorraniaDataGridButton { Content = LorraniaGUILanguage.GetGUIText("Common", "Add") };
            addButton.Visibility = showAdd ? Visibility.Visible : Visibility.Collapsed;
            if (addHandler != null)
                addButton.Click += addHandler;

            FrameworkElementFactory panel = new FrameworkElementFactory(typeof(StackPanel));
            panel.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);
            panel.AppendChild(CreateRowButton(LorraniaGUILanguage.GetGUIText("Common", "Edit"), showEdit, editHandler));
            panel.AppendChild(CreateRowButton(LorraniaGUILanguage.GetGUIText("Common", "Delete"), showDelete, deleteHandler));

            _buttonsColumn = new GridViewColumn { Header = addButton, CellTemplate = new DataTemplate { VisualTree = panel } };
            gridView.Columns.Add(_buttonsColumn);
        }

        private static FrameworkElementFactory CreateRowButton(string caption, bool show, RoutedEventHandler handler)
        {
            FrameworkElementFactory button = new FrameworkElementFactory(typeof(LorraniaDataGridButton));
            button.SetValue(ContentControl.ContentProperty, caption);
            button.SetValue(UIElement.VisibilityProperty, show ? Visibility.Visible : Visibility.Collapsed);
            button.SetBinding(LorraniaDataGridButton.objectDataProperty, new Binding());
            if (handler != null)
                button.AddHandler(ButtonBase.ClickEvent, handler);
            return button;
        }

        /// <summary>
        /// Sorts the view of the items by one property, replacing any earlier sort.
        /// </summary>
        public void Sort(string sortBy, ListSortDirection sortDirection)
        {
            Items.SortDescriptions.Clear();
            Items.SortDescriptions.Add(new SortDescription(sortBy, sortDirection));
            Items.Refresh();
        }

        public void ScrollToCenterOfView(object item)
        {
            FrameworkElement container = GetContainer(item);
            ScrollToVerticalOffset(item, container != null ? container.ActualHeight / 2 : 0);
        }

        /// <summary>
        /// Scrolls so that the point offset pixels below the top of item is in the middle of the
        /// view. When the list scrolls by items, the item itself is put in the middle.
        /// </summary>
        public void ScrollToVerticalOffset(object item, double offset)
        {
            ScrollIntoView(item);
            UpdateLayout();

            ScrollViewer viewer = LorraniaControlUtil.FindVisualChild<ScrollViewer>(this);
            FrameworkElement container = GetContainer(item);
            if (viewer == null || container == null)
                return;

            if (viewer.CanContentScroll)
            {
                int index = ItemContainerGenerator.IndexFromContainer(container);
                viewer.ScrollToVerticalOffset(index - viewer.ViewportHeight / 2);
            }
            else
            {
                double top = container.TransformToAncestor(viewer).Transform(new Point(0, 0)).Y;
                viewer.ScrollToVerticalOffset(viewer.VerticalOffset + top + offset - viewer.ViewportHeight / 2);
            }
        }

        /// <summary>
        /// The container of item, or item itself when the list holds elements.
        /// </summary>
        private FrameworkElement GetContainer(object item)
        {
            return ItemContainerGenerator.ContainerFromItem(item) as FrameworkElement ?? item as FrameworkElement;
        }
    }
}

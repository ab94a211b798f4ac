/*
 * An Adv editor around a LorraniaComboBox, which the screens fill and read through ComboBox. The
 * searchable form lets the user type the text of an item to select it. A change of the selection
 * raises Changed with the old and the new item; the eraser (ShowEraser "True") clears the selection.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Lorrania.Controls.AdvControls;

namespace Lorrania.Controls
{
    public class LorraniaAdvComboBox : LorraniaAdvBaseControl
    {
        public LorraniaComboBox ComboBox = new LorraniaComboBox();

        public LorraniaAdvComboBox()
            : this(false)
        {
        }

        public LorraniaAdvComboBox(bool searchable)
        {
            HorizontalAlignment = HorizontalAlignment.Left;
            Orientation = Orientation.Horizontal;

            ComboBox.IsEditable = searchable;
            ComboBox.HorizontalAlignment = HorizontalAlignment.Stretch;
            ComboBox.SelectionChanged += ComboBox_SelectionChanged;
            ComboBox.MouseEnter += (sender, e) => imgEraser.Visibility = showEraser ? Visibility.Visible : Visibility.Hidden;
            ComboBox.MouseLeave += (sender, e) =>
            {
                if (!isEraserMouseEnter)
                    imgEraser.Visibility = Visibility.Hidden;
            };

            Children.Add(ComboBox);
            Children.Add(imgEraser);
            Children.Add(imgLookUp);
            Children.Add(imgStar);
            Children.Add(imgError);
        }

        public string DisplayMemberPath
        {
            get { return ComboBox.DisplayMemberPath; }
            set { ComboBox.DisplayMemberPath = value; }
        }

        public string SelectedValuePath
        {
            get { return ComboBox.SelectedValuePath; }
            set { ComboBox.SelectedValuePath = value; }
        }

        /// <summary>
        /// A fixed Width is shared by the combo box and the images; without one the combo box sizes
        /// itself.
        /// </summary>
        protected override Size MeasureOverride(Size availableSize)
        {
            if (!double.IsNaN(Width))
                ComboBox.Width = Width - imgError.Width - 10;
            return base.MeasureOverride(availableSize);
        }

        public new void Focus()
        {
            ComboBox.Focus();
        }

        protected override void imgEraser_MouseUp(object sender, MouseButtonEventArgs e)
        {
            ComboBox.SelectedItem = null;
        }

        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            object oldItem = e.RemovedItems.Count > 0 ? e.RemovedItems[0] : null;
            RaiseEvent(new RoutedPropertyChangedEventArgs<object>(oldItem, ComboBox.SelectedItem, ChangedEvent));
        }
    }
}

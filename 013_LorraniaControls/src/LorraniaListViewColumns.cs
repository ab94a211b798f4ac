/*
 * The text, money, date and check box columns of the list views, built like the other
 * LorraniaListView*Column classes: in Editable mode each cell holds an editor bound to the column's
 * Binding, with the column's change handlers attached when the template is built (UpdateTemplate);
 * in any other mode it shows the value read-only. The check box columns hold a check box in every
 * mode, enabled only in Editable; the reverse column checks it for a false value. The tree list
 * view's money column shows the standard currency format.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace Lorrania.Controls
{
    public class LorraniaListViewTextColumn : LorraniaListViewEditableColumn
    {
        public event TextChangedEventHandler TextChanged;

        protected override FrameworkElementFactory GenerateElement()
        {
            if (ColumnMode != ColumnMode.Editable)
                return base.GenerateElement();

            FrameworkElementFactory element = new FrameworkElementFactory(typeof(LorraniaTextBox));
            element.SetBinding(TextBox.TextProperty, Binding);
            element.SetValue(TextBox.TextAlignmentProperty, TextAlignment);
            if (TextChanged != null)
                element.AddHandler(TextBoxBase.TextChangedEvent, TextChanged);
            return element;
        }
    }

    /// <summary>
    /// A column whose editor is a value box of the given type and whose display is a content
    /// control of the given type; the derived columns only name the two types.
    /// </summary>
    public abstract class LorraniaListViewValueColumn : LorraniaListViewEditableColumn
    {
        public event RoutedPropertyChangedEventHandler<object> ValueChanged;

        protected FrameworkElementFactory GenerateElement(Type editorType, DependencyProperty valueProperty, RoutedEvent valueChangedEvent, Type displayType)
        {
            FrameworkElementFactory element;
            if (ColumnMode == ColumnMode.Editable)
            {
                element = new FrameworkElementFactory(editorType);
                element.SetBinding(valueProperty, Binding);
                if (ValueChanged != null)
                    element.AddHandler(valueChangedEvent, ValueChanged);
            }
            else
            {
                element = new FrameworkElementFactory(displayType);
                element.SetBinding(ContentControl.ContentProperty, Binding);
                element.SetValue(FrameworkElement.HorizontalAlignmentProperty, GetHorizontalAlignment(TextAlignment));
            }
            return element;
        }
    }

    public class LorraniaListViewStandardCurrencyColumn : LorraniaListViewValueColumn
    {
        protected override FrameworkElementFactory GenerateElement()
        {
            return GenerateElement(typeof(LorraniaStandardCurrencyTextBox), LorraniaDecimalTextBox.ValueProperty, LorraniaDecimalTextBox.ValueChangedEvent, typeof(LorraniaStandardCurrencyContentControl));
        }
    }

    public class LorraniaListViewCurrencyColumn : LorraniaListViewValueColumn
    {
        protected override FrameworkElementFactory GenerateElement()
        {
            return GenerateElement(typeof(LorraniaCurrencyTextBox), LorraniaDecimalTextBox.ValueProperty, LorraniaDecimalTextBox.ValueChangedEvent, typeof(LorraniaCurrencyContentControl));
        }
    }

    public class LorraniaListViewDateColumn : LorraniaListViewValueColumn
    {
        protected override FrameworkElementFactory GenerateElement()
        {
            return GenerateElement(typeof(LorraniaDatePicker), LorraniaDatePicker.ValueProperty, LorraniaDatePicker.ValueChangedEvent, typeof(LorraniaDateContentControl));
        }
    }

    public class LorraniaListViewCheckBoxColumn : LorraniaListViewEditableColumn
    {
        private readonly string _checkBoxName;

        public LorraniaListViewCheckBoxColumn()
        {
        }

        /// <summary>
        /// checkBoxName names the check box of every cell.
        /// </summary>
        public LorraniaListViewCheckBoxColumn(string checkBoxName)
        {
            _checkBoxName = checkBoxName;
        }

        public event RoutedEventHandler Checked;

        public event RoutedEventHandler Unchecked;

        protected virtual IValueConverter Converter
        {
            get { return null; }
        }

        protected override FrameworkElementFactory GenerateElement()
        {
            FrameworkElementFactory element = new FrameworkElementFactory(typeof(LorraniaDataCheckBox), _checkBoxName);
            element.SetBinding(ToggleButton.IsCheckedProperty, Converter == null ? Binding : new Binding(Binding.Path.Path) { Converter = Converter });
            element.SetBinding(LorraniaDataCheckBox.objectDataProperty, new Binding());
            element.SetValue(UIElement.IsEnabledProperty, ColumnMode == ColumnMode.Editable);
            element.SetValue(FrameworkElement.HorizontalAlignmentProperty, HorizontalAlignment.Center);
            if (Checked != null)
                element.AddHandler(ToggleButton.CheckedEvent, Checked);
            if (Unchecked != null)
                element.AddHandler(ToggleButton.UncheckedEvent, Unchecked);
            return element;
        }
    }

    public class LorraniaListViewGraphicCheckBoxColumn : LorraniaListViewCheckBoxColumn
    {
    }

    public class LorraniaListViewGraphicReverseCheckBoxColumn : LorraniaListViewCheckBoxColumn
    {
        private static readonly IValueConverter Reverse = new ReverseConverter();

        protected override IValueConverter Converter
        {
            get { return Reverse; }
        }

        private class ReverseConverter : IValueConverter
        {
            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                return !(value as bool? ?? false);
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                return !(value as bool? ?? false);
            }
        }
    }

    public class LorraniaListTreeViewStandardCurrencyColumn : LorraniaListTreeViewColumn
    {
        public override FrameworkElementFactory CreateControlElement()
        {
            FrameworkElementFactory element = new FrameworkElementFactory(typeof(LorraniaStandardCurrencyContentControl));
            element.SetValue(FrameworkElement.HorizontalAlignmentProperty, HorizontalAlignment.Right);
            element.SetValue(FrameworkElement.VerticalAlignmentProperty, VerticalAlignment.Center);
            if (Binding != null)
                element.SetBinding(ContentControl.ContentProperty, Binding);
            return element;
        }
    }
}

/*
 * Builds WPF list-view columns and their cell templates, and reads configured default property
 * values. Each AddListView builder creates one typed column and copies the header, alignment, a
 * binding to the field path, the width and any handlers onto it. It calls UpdateTemplate last and
 * returns the column as a GridViewColumn. The BorderColumn builders instead assemble a
 * DataTemplate by hand: CreateBorderElement supplies a gray-sided Border factory, and one of the
 * Create*Element helpers supplies a child bound to the same path. The class is static and keeps no
 * state between calls.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Lorrania.Controls;
using System.Windows.Media;
using System.Windows.Data;

namespace Lorrania.Client.Setup
{
    public static class Setup
    {
        public enum ColumnStyle
        {
            NoEdit = 0,
            Edit = 1
        }

        /// <summary>
        /// Looks up the record for the object and property pair through the manager that
        /// ManagerFactory's instance hands out, and returns its DefaultValue. It returns null when
        /// the lookup finds no record. The manager is fetched on every call; nothing is cached
        /// here.
        /// </summary>
        public static string GetDefaultPropertyValue(string objectName, string propertyName)
        {
            string value = null;
            var manager = Lorrania.Services.ManagerFactory.GetInstance().GetManager<Lorrania.Services.Maintenance.Service.IDefaultPropertyValueManager>();
            var item = manager.FindByObjectNameAndPropertyName(objectName, propertyName);
            if (item != null)
                value = item.DefaultValue;
            return value;
        }
        
        /// <summary>
        /// Width defaults to double.NaN, which a GridViewColumn treats as size-to-content. The text
        /// column reports edits through TextChanged, while the quantity, percent, currency, date
        /// and time builders below take a RoutedPropertyChangedEventHandler&lt;object&gt; for
        /// ValueChanged.
        /// </summary>
        public static GridViewColumn AddListViewTextColumn(ColumnMode columnMode, string header, System.Windows.TextAlignment headerAlignment, string fieldName, System.Windows.TextAlignment textAlignment = System.Windows.TextAlignment.Left, System.Windows.Controls.TextChangedEventHandler textChangedEventHandler = null, double width = double.NaN)
        {
            LorraniaListViewTextColumn column = new LorraniaListViewTextColumn();
            column.ColumnMode = columnMode;
            column.Header = header;
            column.HeaderAlignment = headerAlignment;
            // The binding path is the fieldName string, resolved against each row's data item at
            // run time. A misspelled path fails silently in WPF rather than throwing.
            column.Binding = new System.Windows.Data.Binding(fieldName);
            column.TextAlignment = textAlignment;
            column.Width = width;
            column.TextChanged += textChangedEventHandler;
            // UpdateTemplate runs only after mode, header, alignment, binding, width and handler
            // are set. Every AddListView builder here keeps this order.
            column.UpdateTemplate();
            return column;
        }

        /// <summary>
        /// Unlike the text builder, textAlignment has no default here, so it must be passed
        /// whenever a handler or width is given.
        /// </summary>
        public static GridViewColumn AddListViewQuantityColumn(ColumnMode columnMode, string header, System.Windows.TextAlignment headerAlignment, string fieldName, System.Windows.TextAlignment textAlignment, RoutedPropertyChangedEventHandler<object> valueChangedEventHandler = null, double width = double.NaN)
        {
            LorraniaListViewQuantityColumn column = new LorraniaListViewQuantityColumn();
            column.ColumnMode = columnMode;
            column.Header = header;
            column.HeaderAlignment = headerAlignment;
            column.Binding = new System.Windows.Data.Binding(fieldName);
            column.TextAlignment = textAlignment;
            column.Width = width;
            column.ValueChanged += valueChangedEventHandler;
            column.UpdateTemplate();
            return column;
        }

        public static GridViewColumn AddListViewPercentColumn(ColumnMode columnMode, string header, System.Windows.TextAlignment headerAlignment, string fieldName, System.Windows.TextAlignment textAlignment, RoutedPropertyChangedEventHandler<object> valueChangedEventHandler = null, double width = double.NaN)
        {
            LorraniaListViewPercentColumn column = new LorraniaListViewPercentColumn();
            column.ColumnMode = columnMode;
            column.Header = header;
            column.HeaderAlignment = headerAlignment;
            column.Binding = new System.Windows.Data.Binding(fieldName);
            column.TextAlignment = textAlignment;
            column.Width = width;
            column.ValueChanged += valueChangedEventHandler;
            column.UpdateTemplate();
            return column;
        }

        public static GridViewColumn AddListViewStandardCurrencyColumn(ColumnMode columnMode, string header, System.Windows.TextAlignment headerAlignment, string fieldName, System.Windows.TextAlignment textAlignment, RoutedPropertyChangedEventHandler<object> valueChangedEventHandler = null, double width = double.NaN)
        {
            LorraniaListViewStandardCurrencyColumn column = new LorraniaListViewStandardCurrencyColumn();
            column.ColumnMode = columnMode;
            column.Header = header;
            column.HeaderAlignment = headerAlignment;
            column.Binding = new System.Windows.Data.Binding(fieldName);
            column.TextAlignment = textAlignment;
            column.Width = width;
            column.ValueChanged += valueChangedEventHandler;
            column.UpdateTemplate();
            return column;
        }

        /// <summary>
        /// Unlike the standard-currency builder above, every parameter here is required, including
        /// the handler and width. Pass double.NaN for a size-to-content column.
        /// </summary>
        public static GridViewColumn AddListViewCurrencyColumn(ColumnMode columnMode, string header, System.Windows.TextAlignment headerAlignment, string fieldName, System.Windows.TextAlignment textAlignment, RoutedPropertyChangedEventHandler<object> valueChangedEventHandler, double width)
        {
            LorraniaListViewCurrencyColumn column = new LorraniaListViewCurrencyColumn();
            column.ColumnMode = columnMode;
            column.Header = header;
            column.HeaderAlignment = headerAlignment;
            column.Binding = new System.Windows.Data.Binding(fieldName);
            column.TextAlignment = textAlignment;
            column.Width = width;
            column.ValueChanged += valueChangedEventHandler;
            column.UpdateTemplate();
            return column;
        }

        public static GridViewColumn AddListViewDateColumn(ColumnMode columnMode, string header, System.Windows.TextAlignment headerAlignment, string fieldName, System.Windows.TextAlignment textAlignment = System.Windows.TextAlignment.Left, RoutedPropertyChangedEventHandler<object> valueChangedEventHandler = null, double width = double.NaN)
        {
            LorraniaListViewDateColumn column = new LorraniaListViewDateColumn();
            column.ColumnMode = columnMode;
            column.Header = header;
            column.HeaderAlignment = headerAlignment;
            column.Binding = new System.Windows.Data.Binding(fieldName);
            column.TextAlignment = textAlignment;
            column.Width = width;
            column.ValueChanged += valueChangedEventHandler;
            column.UpdateTemplate();
            return column;
        }

        /// <summary>
        /// Like the currency builder, this one has no optional parameters, so callers must supply a
        /// handler argument and an explicit width.
        /// </summary>
        public static GridViewColumn AddListViewTimeColumn(ColumnMode columnMode, string header, System.Windows.TextAlignment headerAlignment, string fieldName, System.Windows.TextAlignment textAlignment, RoutedPropertyChangedEventHandler<object> valueChangedEventHandler, double width)
        {
            LorraniaListViewTimeColumn column = new LorraniaListViewTimeColumn();
            column.ColumnMode = columnMode;
            column.Header = header;
            column.HeaderAlignment = headerAlignment;
            column.Binding = new System.Windows.Data.Binding(fieldName);
            column.TextAlignment = textAlignment;
            column.Width = width;
            column.ValueChanged += valueChangedEventHandler;
            column.UpdateTemplate();
            return column;
        }

        /// <summary>
        /// This builder takes no text alignment, so headerAlignment is the only alignment it sets.
        /// The checked and unchecked handlers are subscribed separately.
        /// </summary>
        public static GridViewColumn AddListViewBooleanColumn(ColumnMode columnMode, string header, System.Windows.TextAlignment headerAlignment, string fieldName, RoutedEventHandler checkedEventHandler = null, RoutedEventHandler uncheckedEventHandler = null, double width = double.NaN)
        {
            LorraniaListViewCheckBoxColumn column = new LorraniaListViewCheckBoxColumn();
            column.ColumnMode = columnMode;
            column.Header = header;
            column.HeaderAlignment = headerAlignment;
            column.Binding = new System.Windows.Data.Binding(fieldName);
            column.Width = width;
            column.Checked += checkedEventHandler;
            column.Unchecked += uncheckedEventHandler;
            column.UpdateTemplate();
            return column;
        }
        /// <summary>
        /// This overload passes checkBoxName to the column constructor. With no optional
        /// parameters, a call must supply all eight arguments to reach it; calls with fewer resolve
        /// to the overload above.
        /// </summary>
        public static GridViewColumn AddListViewBooleanColumn(ColumnMode columnMode, string header, System.Windows.TextAlignment headerAlignment, string fieldName, RoutedEventHandler checkedEventHandler, RoutedEventHandler uncheckedEventHandler, double width, string checkBoxName)
        {
            LorraniaListViewCheckBoxColumn column = new LorraniaListViewCheckBoxColumn(checkBoxName);
            column.ColumnMode = columnMode;
            column.Header = header;
            column.HeaderAlignment = headerAlignment;
            column.Binding = new System.Windows.Data.Binding(fieldName);
            column.Width = width;
            column.Checked += checkedEventHandler;
            column.Unchecked += uncheckedEventHandler;
            column.UpdateTemplate();
            return column;
        }

        /// <summary>
        /// IsReverseEffect chooses LorraniaListViewGraphicReverseCheckBoxColumn over
        /// LorraniaListViewGraphicCheckBoxColumn. Apart from the type, both branches set the same
        /// properties in the same order.
        /// </summary>
        public static GridViewColumn AddListViewGraphicCheckBoxColumn(ColumnMode columnMode, string header, System.Windows.TextAlignment headerAlignment, string fieldName, RoutedEventHandler checkedEventHandler, RoutedEventHandler uncheckedEventHandler, double width, bool IsReverseEffect)
        {
            if (!IsReverseEffect)
            {
                LorraniaListViewGraphicCheckBoxColumn column = new LorraniaListViewGraphicCheckBoxColumn();
                column.ColumnMode = columnMode;
                column.Header = header;
                column.HeaderAlignment = headerAlignment;
                column.Binding = new System.Windows.Data.Binding(fieldName);
                // double.Equals treats NaN as equal to NaN, unlike ==, so this test tells the
                // cases apart. A width of 80 sets Width to 80, while double.NaN leaves Width
                // untouched and turns AutoExpand on instead.
                if(!width.Equals(double.NaN))
                    column.Width = width;
                else
                    column.AutoExpand = true;
                column.Checked += checkedEventHandler;
                column.Unchecked += uncheckedEventHandler;
                column.UpdateTemplate();
                return column;
            }
            else
            {
                LorraniaListViewGraphicReverseCheckBoxColumn column = new LorraniaListViewGraphicReverseCheckBoxColumn();
                column.ColumnMode = columnMode;
                column.Header = header;
                column.HeaderAlignment = headerAlignment;
                column.Binding = new System.Windows.Data.Binding(fieldName);
                // Same width rule as the other branch: NaN selects AutoExpand, and any other
                // number becomes the fixed Width.
                if (!width.Equals(double.NaN))
                    column.Width = width;
                else
                    column.AutoExpand = true;
                column.Checked += checkedEventHandler;
                column.Unchecked += uncheckedEventHandler;
                column.UpdateTemplate();
                return column;
            }
        }

        /// <summary>
        /// Returns a factory rather than a live Border, so each row's template instantiates its own
        /// Border from it. The callers below pass Thickness(1,0,1,0), which draws only 1-unit left
        /// and right sides. They also pass a margin of (-4,0,-9,0), which extends the border 4
        /// units past the cell's left edge and 9 past its right.
        /// </summary>
        public static FrameworkElementFactory CreateBorderElement(Brush borderBrush, Thickness borderThickness, Thickness margin)
        {
            var border = new FrameworkElementFactory(typeof(Border));
            border.SetValue(Border.BorderBrushProperty, borderBrush);
            border.SetValue(Border.BorderThicknessProperty, borderThickness);
            border.SetValue(Border.MarginProperty, margin);
            return border;
        }

        /// <summary>
        /// Despite the variable name, the factory produces a ContentControl. VerticalAlignment,
        /// HorizontalAlignment and Margin are FrameworkElement properties reached through Border,
        /// so they apply to any element.
        /// </summary>
        public static FrameworkElementFactory CreateContentElement(VerticalAlignment v, HorizontalAlignment h, Thickness margin, String bindingValue)
        {
            var textBlock = new FrameworkElementFactory(typeof(ContentControl));
            textBlock.SetValue(Border.VerticalAlignmentProperty, v);
            textBlock.SetValue(Border.HorizontalAlignmentProperty, h);
            textBlock.SetValue(Border.MarginProperty, margin);
            var binding = new Binding(bindingValue);
            // One Binding object drives both Content and ToolTip, so hovering a cell shows the
            // same bound value the cell displays.
            textBlock.SetBinding(ContentControl.ContentProperty, binding);
            textBlock.SetBinding(TextBlock.ToolTipProperty, binding);
            return textBlock;
        }

        /// <summary>
        /// Builds a LorraniaDataCheckBox factory whose IsChecked and ToolTip follow bindingValue.
        /// Passing isReadOnly as true sets IsEnabled to false, so the box shows the value but
        /// cannot be toggled or raise Click. changeHandler is optional; when given, it must be a
        /// delegate type the Click routed event accepts.
        /// </summary>
        public static FrameworkElementFactory CreateCheckBoxElement(VerticalAlignment v, HorizontalAlignment h, Thickness margin, String bindingValue, bool isReadOnly, Delegate changeHandler)
        {
            var checkBox = new FrameworkElementFactory(typeof(LorraniaDataCheckBox));
            checkBox.SetValue(Border.VerticalAlignmentProperty, v);
            checkBox.SetValue(Border.HorizontalAlignmentProperty, h);
            checkBox.SetValue(Border.MarginProperty, margin);
            var binding = new Binding(bindingValue);
            checkBox.SetBinding(CheckBox.ToolTipProperty, binding);
            // IsChecked binds two-way by default in WPF, so a user's click writes the new value
            // back to the bound field.
            checkBox.SetBinding(CheckBox.IsCheckedProperty, binding);
            checkBox.SetValue(CheckBox.IsEnabledProperty, (!isReadOnly));
            if (changeHandler != null)
            {
                checkBox.AddHandler(CheckBox.ClickEvent, changeHandler);
            }
            var binding1 = new Binding("");
            checkBox.SetBinding(LorraniaDataCheckBox.objectDataProperty, binding1);
            return checkBox;
        }
        /// <summary>
        /// Same shape as CreateContentElement, but it instantiates LorraniaTimeContentControl, with
        /// content and tooltip taken from the same bound value.
        /// </summary>
        public static FrameworkElementFactory CreateTimeElement(VerticalAlignment v, HorizontalAlignment h, Thickness margin, String bindingValue)
        {
            var textBlock = new FrameworkElementFactory(typeof(LorraniaTimeContentControl));
            textBlock.SetValue(Border.VerticalAlignmentProperty, v);
            textBlock.SetValue(Border.HorizontalAlignmentProperty, h);
            textBlock.SetValue(Border.MarginProperty, margin);
            var binding = new Binding(bindingValue);
            textBlock.SetBinding(ContentControl.ContentProperty, binding);
            textBlock.SetBinding(TextBlock.ToolTipProperty, binding);
            return textBlock;
        }

        /// <summary>
        /// Builds a plain LorraniaListViewColumn with a hand-made cell template instead of calling
        /// UpdateTemplate. The template is a gray side-bordered Border wrapping a left-aligned
        /// content element inset 5 units on the left and 2 at the top. Inside this method the
        /// string parameter named Binding shadows the Binding type; it is stored in BindingText and
        /// also used as the element's binding path.
        /// </summary>
        public static LorraniaListViewColumn TextBorderColumn(string header, double width, string Binding)
        {
            LorraniaListViewColumn ctc = new LorraniaListViewColumn();
            ctc.Header = header;
            ctc.Width = width;
            ctc.BindingText = Binding;

            DataTemplate cellTemplate = new DataTemplate();
            var gridElm = CreateBorderElement(Brushes.Gray, new Thickness(1, 0, 1, 0), new Thickness(-4, 0, -9, 0));
            var textElm = CreateContentElement(VerticalAlignment.Stretch, HorizontalAlignment.Left,new Thickness(5, 2, 0, 0) ,Binding);
            gridElm.AppendChild(textElm);
            cellTemplate.VisualTree = gridElm;
            // The template is attached only after its VisualTree is complete, because WPF seals a
            // template once it is used and its tree can no longer be changed.
            ctc.SetValue(GridViewColumn.CellTemplateProperty, cellTemplate);

            return ctc;
        }
        /// <summary>
        /// Bool counterpart of TextBorderColumn with the same border. Its child is a centered
        /// checkbox with a 2-unit top margin, disabled when isReadOnly is true, and eventHandler is
        /// attached to Click only when it is not null.
        /// </summary>
        public static LorraniaListViewColumn BoolBorderColumn(string header, double width, string Binding, bool isReadOnly, Delegate eventHandler)
        {
            LorraniaListViewColumn ctc = new LorraniaListViewColumn();
            ctc.Header = header;
            ctc.Width = width;
            ctc.BindingText = Binding;
            
            DataTemplate cellTemplate = new DataTemplate();
            var gridElm = CreateBorderElement(Brushes.Gray, new Thickness(1, 0, 1, 0), new Thickness(-4, 0, -9, 0));
            
            var chkElm = CreateCheckBoxElement(VerticalAlignment.Stretch, HorizontalAlignment.Center, new Thickness(0, 2, 0, 0), Binding, isReadOnly, eventHandler);
            gridElm.AppendChild(chkElm);
            cellTemplate.VisualTree = gridElm;
            ctc.SetValue(GridViewColumn.CellTemplateProperty, cellTemplate);
            return ctc;
        }

        /// <summary>
        /// Time counterpart of TextBorderColumn, identical in border, alignment and inset. Only the
        /// child control differs: LorraniaTimeContentControl instead of ContentControl.
        /// </summary>
        public static LorraniaListViewColumn TimeBorderColumn(string header, double width, string Binding)
        {
            LorraniaListViewColumn ctc = new LorraniaListViewColumn();
            ctc.Header = header;
            ctc.Width = width;
            ctc.BindingText = Binding;

            DataTemplate cellTemplate = new DataTemplate();
            var gridElm = CreateBorderElement(Brushes.Gray, new Thickness(1, 0, 1, 0), new Thickness(-4, 0, -9, 0));
            
            var textElm = CreateTimeElement(VerticalAlignment.Stretch, HorizontalAlignment.Left,new Thickness(5, 2, 0, 0) ,Binding);
            gridElm.AppendChild(textElm);
            cellTemplate.VisualTree = gridElm;
            ctc.SetValue(GridViewColumn.CellTemplateProperty, cellTemplate);

            return ctc;
        }
    }
}

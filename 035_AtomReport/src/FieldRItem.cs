/*
 * Binds a report item to a data field and draws it in two ways. MakeRawVisual gives the layout
 * view, which shows the field's friendly name in a light-gray bordered box. RenderVisuals gives
 * the final output, which shows the field's current value from Callback with margins and wrapping,
 * and passes it to the render context. If no field is chosen yet, the layout view picks one and
 * stores it through Set.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Linq;

namespace Atom.Report
{
    [Shiftable("Atom.FieldRItem", 2)]
    class FieldRItem : RItem
    {
        /// <summary>
        /// Properties that apply to this item type, FieldName among them.
        /// </summary>
        public static EProp[] AvailableProps = { EProp.FieldName, EProp.FontName, EProp.FontSize, EProp.FontStyle, EProp.FontWeight, EProp.TextAlignment, EProp.ForeColor, EProp.BackColor };

        public override FrameworkElement MakeRawVisual()
        {
            // Properties are read through dynamic, so a missing member fails only at runtime.
            dynamic item = this;

            string fn = item.FieldName;

            if (String.IsNullOrEmpty(fn))
            {
                string[] exist = Section.Report.AllItems.OfType<FieldRItem>().Select(a => (string)a.Get(EProp.FieldName)).ToArray();

                // Uses the first field name no FieldRItem in the report holds yet, else the first
                // name, so with names {A,B} and A taken it picks B, and with both taken it picks
                // A. The result is null only when FieldNames is empty.
                string free = Callback.FieldNames.FirstOrDefault(a => !exist.Contains(a)) ?? Callback.FieldNames.FirstOrDefault();

                if (free != null)
                {
                    Set(EProp.FieldName, free);

                    // Read back after Set so fn holds the stored name.
                    fn = item.FieldName;
                }
            }

            string fname = Callback.GetFriendlyName(fn, FieldTypeNames.FieldName);

            Border outer = new Border() { Background = item.Background, BorderBrush = Brushes.LightGray, BorderThickness = new Thickness(0.5) };

            TextBlock inner = new TextBlock() { Text = fname, FontFamily = item.FontFamily, FontStyle = item.FontStyle, FontSize = item.FontSize, FontWeight = item.FontWeight, Foreground = item.Foreground, VerticalAlignment = VerticalAlignment.Center, TextAlignment = item.TextAlignment };

            outer.Child = inner;

            return outer;
        }

        internal override bool RenderVisuals(RenderContext context)
        {
            dynamic item = this;

            string fname = item.FieldName,

                fliteral = Callback.GetFriendlyName(fname, FieldTypeNames.FieldName);

            Border outer = new Border() { Background = item.Background, Margin = new Thickness(item.LeftMargin, item.TopMargin, item.RightMargin, item.BottomMargin) };

            string fvalue = Callback.GetFieldValue(item.FieldName).ToString();

            TextBlock inner = new TextBlock() { Text = fvalue, FontFamily = item.FontFamily, FontStyle = item.FontStyle, FontSize = item.FontSize, FontWeight = item.FontWeight, Foreground = item.Foreground, VerticalAlignment = VerticalAlignment.Center, TextWrapping = TextWrapping.Wrap, TextAlignment = item.TextAlignment };

            if (CanFlow) SetFlowWidth(inner, outer);

            outer.Child = inner;

            // A flowing item is placed at FlowXPos, and any other item at Rect.Left.
            context.AddVisual(outer,CanFlow ? FlowXPos : Rect.Left);

            return true;
        }
    }
}

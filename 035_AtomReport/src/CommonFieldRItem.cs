/*
 * A report item that shows either a page number or the printed date, styled from its own font,
 * colour and margin properties. MakeRawVisual builds a preview with the placeholder "Page #",
 * while RenderVisuals fills in the context's TotalPageCount and adds the result to the render
 * context. Both pick the text by comparing the CommonField value's string with the enum names, so
 * any other value gives empty text.
 */
using System;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows;

namespace Atom.Report
{
    [Shiftable("Atom.CommonFieldRItem", 2)]
    class CommonFieldRItem : RItem
    {
        public static EProp[] AvailableProps = new[] { EProp.FontName, EProp.FontSize, EProp.FontStyle, EProp.FontWeight, EProp.ForeColor, EProp.BackColor, EProp.CommonField };


        public override FrameworkElement MakeRawVisual()
        {
            // Members read through me are bound at run time, so a missing or mistyped property
            // fails only when the visual is built.
            dynamic me = this;
            string st = Get(EProp.CommonField).ToString();
            // An empty CommonField is stored as PageNo and read back, so a new item previews as a
            // page number and keeps that setting.
            if( string.IsNullOrEmpty(st) ){
                Set(EProp.CommonField, ECommonField.PageNo);
                st = Get(EProp.CommonField).ToString();
            }

            string text ="";
            if(st ==ECommonField.PageNo.ToString())
                text = "Page #";
            else if(st==ECommonField.PrintedDate.ToString())
                text = DateTime.Now.ToShortDateString();

            return new Border
            {
                Background = me.Background,
                Child = new TextBlock
                {
                    Text = text,
                    FontFamily = me.FontFamily,
                    FontStyle = me.FontStyle,
                    FontWeight = me.FontWeight,
                    FontSize = me.FontSize,
                    Foreground = me.Foreground,
                    VerticalAlignment = System.Windows.VerticalAlignment.Center,
                    TextAlignment = System.Windows.TextAlignment.Center
                }
            };
        }

        internal override bool RenderVisuals(RenderContext context)
        {
            dynamic me = this;
            string st = Get(EProp.CommonField).ToString();
            string text = "";
            // No default is applied here: an empty or unrecognised value renders an empty text
            // block.
            if (st == ECommonField.PageNo.ToString())
                text = context.TotalPageCount.ToString();
            else if (st == ECommonField.PrintedDate.ToString())
                text = DateTime.Now.ToShortDateString();

            var border = new Border
            {
                Background = me.Background,
                Margin = new Thickness(me.LeftMargin, me.TopMargin, me.RightMargin, me.BottomMargin)
            };
            
            var tb = new TextBlock {
                Text = text,
                FontFamily = me.FontFamily,
                FontStyle = me.FontStyle,
                FontWeight = me.FontWeight,
                FontSize = me.FontSize,
                Foreground = me.Foreground,
                VerticalAlignment = System.Windows.VerticalAlignment.Center,
                TextAlignment = System.Windows.TextAlignment.Center
            };
            // A flowing item gets its width from SetFlowWidth and is placed at FlowXPos. A fixed
            // item takes the width and left edge of Rect.
            if (CanFlow)
                SetFlowWidth(tb, border);
            else tb.Width = Rect.Width;

            border.Child = tb;
            context.AddVisual(border, CanFlow ? FlowXPos : Rect.Left);

            // Always reports success.
            return true;
        }
    }
}

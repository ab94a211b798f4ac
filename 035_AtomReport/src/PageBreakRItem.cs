/*
 * A page-break item shows in the designer as a dashed horizontal line as wide as its rectangle.
 * When rendered, it does nothing except ask the render context to start a new page.
 */
using System;
using System.Text;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows;

namespace Atom.Report
{
    //-----------------------------------------------------
    // this is a line that is dragged to set the page break
    //-----------------------------------------------------
    [Shiftable("Atom.PageBreakRItem", 2)] 
    class PageBreakRItem : RItem
    {
        public static EProp[] AvailableProps = new EProp[]
        {
        };

        public override bool IsVariableHeight
        {
            get
            {
                return true;
            }
        }
        public override FrameworkElement MakeRawVisual()
        {
            // The Stroke value is resolved at run time on the actual object through dynamic. The
            // line is drawn from the local origin, so X2 is the item's width rather than its right
            // edge.
            Line ret  = new Line() 
            { 
                Stroke = ((dynamic)this).Stroke, 
                StrokeDashArray = Converter.Convert<DoubleCollection>("3,2"), 
                StrokeThickness = 2,
                X1 = 0, 
                Y1 = 0, 
                X2=Rect.Right-Rect.Left, 
                Y2=0 
            };

            return ret;
        }
        internal override bool RenderVisuals(RenderContext context)
        {
            context.AddPage();
            return true;
        }

    }
}

/*
 * A flow-element report item draws in the designer as a dashed, translucent steel-blue box. When
 * rendered, it gathers the other items in its section whose rectangles lie wholly inside its own
 * and sorts them top to bottom, then left to right. It marks each one as able to flow up to the
 * box's right edge and passes them to the render context as one group. The same file holds a
 * static registry of report callbacks, where a newer registration replaces an older one with the
 * same internal name. It also holds a store of data objects keyed by name.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Shapes;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System;

namespace Atom.Report
{
    [Shiftable("Atom.FlowElementRItem", 2)] 
    class FlowElementRItem : RItem
    {
        public static EProp[] AvailableProps = new EProp[]
        {
        };

        public override bool IsVariableHeight
        {
            get
            {
                return false;   //we just look like a label, we don't drag anything with us
            }
        }
        public override FrameworkElement MakeRawVisual()
        {
            // The "3,1" pattern is a dash and a gap, measured in multiples of the stroke
            // thickness.
            DoubleCollection dashes = Converter.Convert<DoubleCollection>("3,1");
            Brush bgBrush = new SolidColorBrush(Colors.SteelBlue) { Opacity = 0.2 };

            Canvas visual = new Canvas();

            //add the border
            Rectangle visBorder = new Rectangle
            {
                Width = Rect.Width,
                Height = Rect.Height,
                StrokeThickness = 2,
                StrokeDashArray = dashes,
                Stroke = Brushes.Black
            };
            visBorder.Fill = bgBrush;
            Canvas.SetLeft(visBorder, 0);
            visual.Children.Add(visBorder);
            return visual;
        }
        internal override bool RenderVisuals(RenderContext context)
        {
            // The test is containment, not overlap, so only items fully inside the box take part.
            // The box contains its own rectangle, so it has to exclude itself explicitly.
            RItem[] items = Section.Items.Where(a => Rect.Contains(a.Rect) 
                                                     && a != this)
                                        .OrderBy(a => a.Rect.Top)
                                        .ThenBy(a => a.Rect.Left)
                                        .ToArray();
            if (items.Count() == 0)
                return true;    //just destroy this
            
            double left = Rect.Left;
            double top = Rect.Top;
            // Every enclosed item gets the same right limit, so all of them flow within this box's
            // width regardless of where each one starts.
            items.ForEach(x => { x.CanFlow = true; x.FlowMaxXPos = Rect.Right; });

            context.RenderFlowElementItem(items, left, top);

            return true;
        }

    }
    //-------------------------------------------------------------------
    // accesses the report callback system to get information
    //-------------------------------------------------------------------
    public static class ReportCallbacks
    {
        private static List<IReportCallback> mAll = new List<IReportCallback>();
        private static Dictionary<string, object> mDatum = new Dictionary<string, object>();

        public static IEnumerable<IReportCallback> All
        {
            get 
            {
                return mAll;
            }
        }
        public static void Register(IReportCallback cb)
        {
            // The loop runs backwards so that RemoveAt does not shift entries it has yet to visit.
            // Every earlier callback with the same InternalName is dropped, so the newest one wins
            // and appears last in All.
            for (int i = mAll.Count - 1; i >= 0; i--)
                if (mAll[i].InternalName == cb.InternalName)
                    mAll.RemoveAt(i);

            mAll.Add(cb);
        }
        public static void SetDatum(string internalname, object datum)
        {
            mDatum[internalname] = datum;
        }
        internal static object GetDatum(string internalname)
        {
            object ret;
            // An unknown name returns null instead of throwing.
            if (!mDatum.TryGetValue(internalname, out ret))
                return null;

            return ret;
        }
    }
}

/*
 * Represents an embedded subreport in a report layout. In the designer it picks a subreport name
 * if none is set and draws one dashed rectangle per column. During rendering it first renders and
 * pops render-stack entries until its own entry is on top. It then repeats the section items lying
 * inside its rectangle once per subreport row, spreading rows across columns, and stops with a
 * saved index when the page is full so the next call resumes there.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Atom.Report
{
    [Shiftable("Atom.SubreportRItem", 2)]
    class SubreportRItem : RItem
    {
        public override bool IsVariableHeight { get { return true; } }

        public override FrameworkElement MakeRawVisual()
        {
            dynamic self = this;
            string subreportName = self.SubreportName;
            if (string.IsNullOrEmpty(subreportName))
            {
                // Names already taken by other subreport items, so a new item gets an unused name;
                // if every name is taken it falls back to the first one, and with no names at all
                // it stays unset.
                var exist = Report.AllItems.OfType<SubreportRItem>().Select(a => (string)a.Get(EProp.SubreportName)).ToArray();

                string str = Callback.SubreportNames.FirstOrDefault(a => !exist.Contains(a));
                if (str == null)
                    str = Callback.SubreportNames.FirstOrDefault();

                if (str != null)
                    Set(EProp.SubreportName, subreportName = str);
            }

            var dotted = Converter.Convert<DoubleCollection>("3,1");
            var alebackgroundbrush = new SolidColorBrush(Colors.LightGray) { Opacity = 0.2 };

            var canvas = new Canvas();
            // Columns sit side by side, e.g. ColumnCount 3 and width 100 gives lefts 0, 100 and
            // 200; only the first is shaded.
            for (int i = 0; i < self.ColumnCount; i++)
            {
                var so = new Rectangle()
                {
                    Width = Rect.Width,
                    Height = Rect.Height,
                    StrokeThickness = 0.5,
                    StrokeDashArray = dotted,
                    Stroke = Brushes.Black
                };
                if (i == 0) so.Fill = alebackgroundbrush;
                Canvas.SetLeft(so, i * Rect.Width);
                canvas.Children.Add(so);
            }
            return canvas;
        }

        public static EProp[] AvailableProps = new EProp[]
        { 
            EProp.SubreportName,
            EProp.ColumnCount
        };

        internal override bool RenderVisuals(RenderContext context)
        {
            dynamic self = this;
            string name = self.SubreportName;

            var callback = Callback.GetSubreport(name);
            int itemcount = callback.ItemCount;
            int columncount = self.ColumnCount;

            // The template for one row: every other item whose midpoint lies inside this
            // rectangle, ordered top to bottom.
            var items = Section.Items.Where(a => Rect.Contains(a.Rect.MidPoint()) && a != this).OrderBy(a => a.Rect.Top).ThenBy(a => a.Rect.Bottom);

            RItem[] actualcollection = items.ToArray();
            Canvas page = context.CurrentPage;

            int start = 0;
            RenderItem ri;

            while (true)
            {
                ri = context.RenderStack.Last();
                if (ri.Item == this)
                {
                    start = ri.CurrentItemIndex;
                    break;
                }
                bool b = ri.Item.RenderVisuals(context);
                // A false result leaves that entry on the stack, so rendering resumes with it on
                // the next page.
                if (!b) return b;
                context.RenderStack.RemoveLast();
            }

            bool hasIrregularItems = actualcollection.Any(x => x.IsVariableHeight);
       
            for (int i = start; i < itemcount; i++)
            {
                // With only fixed-height items, the check asks whether a whole further row still
                // fits.
                double y = hasIrregularItems ? context.YOffsetInCurrentSection : context.YOffsetInCurrentSection + Rect.Height;
                if (y > context.CurrentSectionHeight)
                {
                    // Saves the resume point for the next page.
                    ri.CurrentItemIndex = i;
                    return false;
                }
                callback.ItemIndex = i;

                // E.g. three columns and i = 4 gives x = 1 * width, the second column.
                double x = (i % columncount) * Rect.Width;
                // Don't render pagebreak if it's the last visible subreportitem rendered
                if (i == itemcount - 1 && actualcollection.LastOrDefault() is PageBreakRItem)
                    actualcollection = actualcollection.Take(actualcollection.Count() - 1).ToArray();
                context.RenderSubRepItem(actualcollection, x, Rect.Top);
                
                // The offset grows only after a row's last column, and never here when
                // variable-height items are present.
                if ((i + 1) % columncount == 0 && !hasIrregularItems) context.YOffsetInCurrentSection += Rect.Height;
            }
            return true;
        }
    }
}

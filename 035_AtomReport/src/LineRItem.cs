/*
 * Builds a WPF Line spanning the item's rectangle, reading stroke, thickness and direction through
 * dynamic property lookup; MakeRawVisual returns it bare, while RenderVisuals adds margins and
 * places it in the render context.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Atom.Report
{
	[Shiftable("Atom.LineRItem", 2)]
	class LineRItem : RItem
	{
		public override FrameworkElement MakeRawVisual()
		{
			dynamic self = this;
			Line visual = new Line
			{
				Stroke     = (Brush)self.Stroke,
				StrokeThickness = (double)self.StrokeThickness,

				X1 = 0d,
				Y1 = 0d,
				X2 = Rect.Right - Rect.Left,
				Y2 = Rect.Bottom - Rect.Top,
			};

			// Swapping Y1 and Y2 flips the diagonal; for a 40×10 rect, (0,0)-(40,10) becomes
			// (0,10)-(40,0).
			if (!self.TLtoBR)
			{
				var temp = visual.Y2;
				visual.Y2 = visual.Y1;
				visual.Y1 = temp;
			}

			return visual;
		}

		internal override bool RenderVisuals(RenderContext context)
		{
			dynamic self = this;
			Line visual = new Line
			{
				Stroke = (Brush)self.Stroke,
				StrokeThickness = (double)self.StrokeThickness,

				X1 = 0d,
				Y1 = 0d,
				X2 = Rect.Right - Rect.Left,
				Y2 = Rect.Bottom - Rect.Top,
				Margin = new Thickness(self.LeftMargin, self.TopMargin, self.RightMargin, self.BottomMargin),
			};

			if (!self.TLtoBR)
			{
				var temp = visual.Y2;
				visual.Y2 = visual.Y1;
				visual.Y1 = temp;
			}

			// Horizontal position follows the flow cursor when the item can flow, otherwise its
			// rectangle's left edge.
			context.AddVisual(visual, CanFlow ? FlowXPos : Rect.Left);
			return true;
		}

		public override bool CanBeRendered { get { return true; } }

		public static EProp[] AvailableProps = new EProp[]
		{
			EProp.StrokeColor, EProp.StrokeThickness, EProp.TLtoBR
		};
	}
}

/*
 * Builds a WPF Ellipse from the item's fill, stroke and thickness, either bare or, when rendering,
 * sized to its rectangle, given margins and placed in the render context.
 */
using System.Windows;
using System.Windows.Shapes;

namespace Atom.Report
{
	[Shiftable("Atom.EllipseRItem", 2)]
	internal class EllipseRItem : RItem
	{
        public static EProp[] AvailableProps = new EProp[]
        {
            EProp.FillColor,
            EProp.StrokeColor,
            EProp.StrokeThickness
        };
        public override FrameworkElement MakeRawVisual()
		{
			// The dynamic view resolves Fill, Stroke and the margins at runtime, because this
			// class does not declare them.
			dynamic self = this;
			Ellipse result = new Ellipse();
			result.Fill = self.Fill;
			result.Stroke = self.Stroke;
			result.StrokeThickness = self.StrokeThickness;

			return result;
		}

		internal override bool RenderVisuals(RenderContext context)
		{
			dynamic self = this;
			Ellipse ellipseVisual = new Ellipse();
			ellipseVisual.Fill = self.Fill;
			ellipseVisual.Stroke = self.Stroke;
			ellipseVisual.StrokeThickness = self.StrokeThickness;

			ellipseVisual.Height = Rect.Height;
			ellipseVisual.Width = Rect.Width;
			ellipseVisual.Margin = new Thickness(self.LeftMargin, self.TopMargin, self.RightMargin, self.BottomMargin);
			// Flowing items are placed at FlowXPos; others are placed at their rectangle's left
			// edge.
			context.AddVisual(ellipseVisual, CanFlow ? FlowXPos: Rect.Left);
            return true;
		}
	}
}

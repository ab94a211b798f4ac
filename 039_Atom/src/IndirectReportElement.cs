/*
 * Wraps any UIElement as a report element by painting it, through a VisualBrush, onto a
 * left-aligned Rectangle that the base class receives as its element. The first constructor sizes
 * the rectangle from the element's measured size within maxSize, and the second takes an explicit
 * width and height.
 */
using System.Windows;
using System.Windows.Shapes;
using System.Windows.Media;
//=====================================================
namespace Atom
{
public class IndirectReportElement : ReportElement
{
    UIElement mActualElement;

    public IndirectReportElement(UIElement element, Size maxSize, bool iNewPage, bool iBreak)
        : base(new Rectangle() { HorizontalAlignment = HorizontalAlignment.Left }, iNewPage, iBreak)
    {
        mActualElement = element;
        Rectangle rect = Element as Rectangle;
        // Measuring within maxSize fills DesiredSize, and the rectangle copies it so the brush is
        // drawn at the element's natural size.
        mActualElement.Measure(maxSize);
        Size sz = mActualElement.DesiredSize;
        rect.Width = sz.Width;
        rect.Height = sz.Height;
        VisualBrush brush = new VisualBrush(mActualElement);
        // A single untiled viewport over the whole bounding box stretches one copy of the element
        // across the rectangle.
        brush.Viewport = new Rect(0, 0, 1, 1);
        brush.TileMode = TileMode.None;
        brush.ViewportUnits = BrushMappingMode.RelativeToBoundingBox;
        rect.Fill = brush;
    }

    public IndirectReportElement(UIElement element, double fElementWidth, double fElementHeight, bool iNewPage, bool iBreak)
        : base(new Rectangle() { HorizontalAlignment = HorizontalAlignment.Left }, iNewPage, iBreak)
    {
        mActualElement = element;
        Rectangle rect = Element as Rectangle;
        // No measure pass here, so the given size is used as is and the brush content is stretched
        // to fit it.
        rect.Width = fElementWidth;
        rect.Height = fElementHeight;
        VisualBrush brush = new VisualBrush(mActualElement);
        brush.Viewport = new Rect(0, 0, 1, 1);
        brush.TileMode = TileMode.None;
        brush.ViewportUnits = BrushMappingMode.RelativeToBoundingBox;
        rect.Fill = brush;
    }
}
}

using System;
using System.Collections.Generic;
using System.Windows;
//================================================================
namespace Atom
{
public partial class ReportBuilder
{
    /// <summary>
    /// Lays the elements out on pages of the printer's imageable area, keeping at least PageMargin
    /// from the paper's edges; an element flagged IsNewPage starts a page, a breakable one is
    /// split over pages, a null piece from Split is a page break. Returns the pages.
    /// </summary>
    public List<UIElement> Build(Size pageSize, Rect imageableArea)
    {
        // A rebuild frees the elements from the pages and split grids of the last one.
        foreach (Page p in mPages)
            p.Flush();
        mPages.Clear();
        foreach (var grid in mSplitGrid)
            grid.Children.Clear();
        mSplitGrid.Clear();

        mPageMargin = new Thickness(
            Math.Max(0, mMinPageMargin.Left - imageableArea.Left),
            Math.Max(0, mMinPageMargin.Top - imageableArea.Top),
            Math.Max(0, mMinPageMargin.Right - (pageSize.Width - imageableArea.Right)),
            Math.Max(0, mMinPageMargin.Bottom - (pageSize.Height - imageableArea.Bottom)));
        mAvailablePageSize = new Size(
            Math.Max(0, imageableArea.Width - mPageMargin.Left - mPageMargin.Right),
            Math.Max(0, imageableArea.Height - mPageMargin.Top - mPageMargin.Bottom));

        Page page = NewPage();
        mfPageY = page.AvailableHeight;
        foreach (ReportElement element in mElements)
        {
            if (element.IsNewPage && page.Count != 0 || page.AvailableHeight <= 0)
                page = NewPage();
            List<double> heights = new List<double>();
            List<UIElement> pieces = Split(element, heights);
            for (int i = 0; i < pieces.Count; i++)
            {
                if (pieces[i] == null)
                {
                    page = NewPage();
                    continue;
                }
                if (page.Count != 0 && heights[i] > page.AvailableHeight)
                    page = NewPage();
                page.Add(pieces[i], pieces[i] == element.Element ? element.Width : page.PageWidth, heights[i]);
            }
        }
        return mPages.ConvertAll(p => (UIElement)p);
    }
}
}

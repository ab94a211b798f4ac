/*
 * Extension methods on PrintDialog that print a list of UI elements as one fixed page each, and
 * report the page size and the printer's imageable rectangle. Print wraps each selected element in
 * a white FixedPage the size of the printable area, moves it to the imageable origin, prints the
 * resulting FixedDocument, and then detaches the elements again so they can be reused.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Printing;
using System.Windows.Documents;
using System.Windows.Markup;
//=======================================================
namespace Atom
{
public static class PrintUtil
{
    /// <summary>
    /// Convert list of UI elements.
    /// </summary>
    public static void Print(this PrintDialog dlg, List<UIElement> pages, String strDescription)
    {
        PrintCapabilities capabilities = dlg.PrintQueue.GetPrintCapabilities(dlg.PrintTicket);

        //get scale of the print wrt to screen of WPF visual
        Size printableAreaSize = new Size(dlg.PrintableAreaWidth, dlg.PrintableAreaHeight);
        Size capabilityArea = new Size(capabilities.PageImageableArea.ExtentWidth, capabilities.PageImageableArea.ExtentHeight);
        // The imageable area's origin is the offset of the printer's non-printing edge; each
        // element is placed there, so its top-left corner lands on printable paper.
        double fXOffset = capabilities.PageImageableArea.OriginWidth;
        double fYOffset = capabilities.PageImageableArea.OriginHeight;
        double fMarginX = printableAreaSize.Width - capabilityArea.Width - fXOffset;
        double fMarginY = printableAreaSize.Height - capabilityArea.Height - fYOffset;

        FixedDocument document = new FixedDocument();
        document.DocumentPaginator.PageSize = printableAreaSize;

        // PageFrom and PageTo are 1-based and may come reversed, so min and max minus one give a
        // 0-based range clamped to the list; e.g. From 4 and To 2 with 3 pages gives nStart 1 and
        // nEnd 2. An empty list gives nEnd -1, so no page is added.
        int nStart = Math.Max(0, (dlg.PageRangeSelection == PageRangeSelection.AllPages) ? 0 : Math.Min(dlg.PageRange.PageFrom, dlg.PageRange.PageTo) - 1);
        int nEnd = Math.Min(pages.Count() - 1, (dlg.PageRangeSelection == PageRangeSelection.AllPages) ? pages.Count() - 1 : Math.Max(dlg.PageRange.PageFrom, dlg.PageRange.PageTo) - 1);

        for (int nPage = nStart; nPage <= nEnd; nPage++)
        {
            UIElement element = pages[nPage];
            PageContent fixedPageContent = new PageContent ();
            FixedPage fixedPage = new FixedPage ();
            fixedPage.Background = Brushes.White;
            fixedPageContent.Width = fixedPage.Width = printableAreaSize.Width;
            fixedPageContent.Height = fixedPage.Height = printableAreaSize.Height;

            FixedPage.SetLeft(element, fXOffset);
            FixedPage.SetTop(element, fYOffset);

            // An element can have only one visual parent, so it is attached to this FixedPage
            // directly and must be removed after printing.
            fixedPage.Children.Add(element);
            ((IAddChild)fixedPageContent).AddChild(fixedPage);
            document.Pages.Add(fixedPageContent);
        }
        dlg.PrintDocument(document.DocumentPaginator, strDescription);

        // Clearing the children frees each element from its page; without this, a later call that
        // adds the same element to a new page would throw, because the element still has a parent.
        foreach(PageContent fpc in document.Pages)
        {
            FixedPage p = fpc.Child;
            if (p != null)
                p.Children.Clear();
        }
    }

    /// <summary>
    /// Return entire area of page 
    /// </summary>
    public static Size GetPageMediaSize(this PrintDialog dlg)
    {
        // The same size that Print uses as each page's size, read straight from the dialog.
        return new Size(dlg.PrintableAreaWidth, dlg.PrintableAreaHeight);
    }

    /// <summary>
    /// Return printable area of page.
    /// </summary>
    public static Rect GetPrinterImageablePageRect(this PrintDialog dlg)
    {
        // Origin is the top-left offset of the printable region and Extent is its size, both from
        // the capabilities for the current print ticket.
        PrintCapabilities capabilities = dlg.PrintQueue.GetPrintCapabilities(dlg.PrintTicket);
        return new Rect(
            capabilities.PageImageableArea.OriginWidth,
            capabilities.PageImageableArea.OriginHeight,
            capabilities.PageImageableArea.ExtentWidth,
            capabilities.PageImageableArea.ExtentHeight
            );
    }
}
}

/*
 * Lays out a list of report elements onto printable pages and prints them. Each nested Page is a
 * Border holding a DockPanel with an optional title, a header painted from a shared element, an
 * optional page number and a stack of body elements, and it tracks how much height is still free.
 * Split decides how one element joins the flow: a breakable element taller than the free space is
 * cut into overlapping horizontal slices, each drawn by a VisualBrush over one grid, while another
 * element may be preceded by a null entry that marks a page break. Print gives Build the dialog's
 * page size and imageable rectangle and prints the result through the PrintUtil extension.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Shapes;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Printing;
//================================================================
namespace Atom
{
public partial class ReportBuilder
{
    private const double mfDiscard = 20;                        // discard region at page bottom
    private const double mfInterElementMargin = 15;             // margin between elements
    private const double mfSplitOverlap = 10;                   // overlap between split image regions
	               //==================================================
    List<ReportElement> mElements;

    class Page : Border
    {
        private const double mfPageNoMargin = 10;
        StackPanel mStack;
        DockPanel mDock = new DockPanel();
        List<Viewbox> mViewBoxes = new List<Viewbox>();
        double mfYAvailable;
        Size mPageArea;

        /// <summary>
        /// Children go into the dock in the order title, header, header rule, page number, body
        /// stack; DockPanel hands out space in child order, so the bottom-docked number claims its
        /// strip before the stack, which as the last child takes the rest. The page is the print
        /// area plus the margins, which become padding.
        /// </summary>
        public Page(ReportBuilder builder, Size printAreaSize, Thickness pageMargin, int nPageNo)
        {
            Child = mDock;
            Padding = pageMargin;
            mPageArea = printAreaSize;

            mfYAvailable = printAreaSize.Height;
            Width = printAreaSize.Width + pageMargin.Left + pageMargin.Right;
            Height = printAreaSize.Height + pageMargin.Top + pageMargin.Bottom;

            if (builder.Title != null)
            {
                TextBlock title = new TextBlock()
                {
                    Text = builder.Title,
                    HorizontalAlignment = System.Windows.HorizontalAlignment.Center,
                    VerticalAlignment = System.Windows.VerticalAlignment.Top,
                    Margin = new Thickness(0, 0, 0, mfPageNoMargin)
                };
                DockPanel.SetDock(title, Dock.Top);
                mDock.Children.Add(title);
                // Measuring with unbounded space gives the natural height, which includes the
                // bottom margin, so that margin is also taken from the free height.
                title.Measure(new Size(double.MaxValue, double.MaxValue));
                mfYAvailable -= title.DesiredSize.Height;
            }

            if (builder.PageHeader != null)
            {
                // The header is painted through a brush instead of being added, so one header
                // element can show on every page without needing a second parent; Uniform stretch
                // keeps its aspect ratio.
                VisualBrush brush = new VisualBrush(builder.PageHeader) { Stretch = Stretch.Uniform };
                builder.PageHeader.Measure(new Size(double.MaxValue, double.MaxValue));
                Size sz = builder.PageHeader.DesiredSize;
                // The width is set after the measure, so the rectangle's height comes from the
                // header's unconstrained layout.
                builder.PageHeader.Width = mPageArea.Width;
                Rectangle rect = new Rectangle() {
                    Fill = brush,
                    Height = sz.Height,
                    Width = mPageArea.Width
                };
                DockPanel.SetDock(rect, Dock.Top);
                mDock.Children.Add(rect);
                rect.Measure(new Size(double.MaxValue, double.MaxValue));
                mfYAvailable -= rect.DesiredSize.Height;
                Line line = new Line() {
                    Stroke = Brushes.Gray,
                    StrokeThickness = 2,
                    X2 = mPageArea.Width,
                    Margin = new Thickness(0, 0, 0, mfPageNoMargin)
                };
                DockPanel.SetDock(line, Dock.Top);
                mDock.Children.Add(line);
                line.Measure(new Size(double.MaxValue, double.MaxValue));
                mfYAvailable -= line.DesiredSize.Height;
            }

            if (builder.PrintPageNos)
            {
                TextBlock pageNo = new TextBlock()
                {
                    Text = (nPageNo + 1).ToString(),
                    HorizontalAlignment = System.Windows.HorizontalAlignment.Center,
                    VerticalAlignment = System.Windows.VerticalAlignment.Bottom,
                    Margin = new Thickness(0, mfPageNoMargin, 0, 0)
                };
                DockPanel.SetDock(pageNo, Dock.Bottom);
                mDock.Children.Add(pageNo);
                pageNo.Measure(new Size(double.MaxValue, double.MaxValue));
                mfYAvailable -= pageNo.DesiredSize.Height;
            }

            mStack = new StackPanel() {
                HorizontalAlignment = System.Windows.HorizontalAlignment.Left,
                VerticalAlignment = System.Windows.VerticalAlignment.Top,
                Width = printAreaSize.Width
            };
            DockPanel.SetDock(mStack, Dock.Top);
            mDock.Children.Add(mStack);
        }

        public void Add(ReportElement element)
        {
            Add(element.Element, element.Width, element.Height);
        }

        /// <summary>
        /// An element larger than the print area in either direction goes into a Uniform Viewbox
        /// capped at the page's Width and the free height, so it shrinks to fit; any other element
        /// is added as is. Each element is followed by a 15-unit spacer, and the given height plus
        /// that spacer is taken from the free height.
        /// </summary>
        public void Add(UIElement element, double fWidth, double fHeight)
        {
            if (fWidth > mPageArea.Width || fHeight > mPageArea.Height)
            {
                Viewbox viewbox = new Viewbox()
                {
                    Stretch = Stretch.Uniform,
                    MaxWidth = Width,
                    MaxHeight = mfYAvailable
                };
                viewbox.Child = element;
                mStack.Children.Add(viewbox);
                mViewBoxes.Add(viewbox);
            }
            else
                mStack.Children.Add(element);
            mStack.Children.Add(new Rectangle() { Width = mfInterElementMargin, Height = mfInterElementMargin });
            mfYAvailable -= fHeight + mfInterElementMargin;
        }

        public double AvailableHeight
        {
            get { return mfYAvailable; }
        }

        public double PageWidth
        {
            get { return mPageArea.Width; }
        }

        public int Count
        {
            // Each Add puts in two children, the element and its spacer, so halving gives the
            // number of elements.
            get { return mStack.Children.Count / 2; }
        }

        /// <summary>
        /// Release memory used to store page contents.
        /// </summary>
        public void Flush()
        {
            // Viewbox children are not direct children of the stack, so clearing the stack alone
            // would leave those elements inside their viewboxes; setting Child to null frees them
            // as well.
            mStack.Children.Clear();
            foreach (Viewbox vb in mViewBoxes)
                vb.Child = null;
            mViewBoxes.Clear();
        }
    }

    List<Page> mPages = new List<Page>();
    /// <summary>
    /// Grids that host split elements; the slices only paint these grids through brushes and never
    /// become their parents.
    /// </summary>
    List<Grid> mSplitGrid = new List<Grid>();
    string mStrTitle;
    FrameworkElement mPageHeader;
    Size mAvailablePageSize;
    Thickness mPageMargin;
    /// <summary>
    /// WPF units are 1/96 inch, so 96 on each side makes the one-inch margin.
    /// </summary>
    Thickness mMinPageMargin = new Thickness(96, 96, 96, 96);       // 1 inch
    double mfPageY = 0;
    bool miPageNos = true;

    public ReportBuilder(List<ReportElement> elements)
    {
        mElements = elements;
    }

    public string Title
    {
        get { return mStrTitle; }
        set { mStrTitle = value; }
    }

    public bool PrintPageNos
    {
        get { return miPageNos; }
        set { miPageNos = value; }
    }

    public Thickness PageMargin
    {
        // The property reads and writes mMinPageMargin; mPageMargin, which NewPage hands to each
        // page, is a separate field.
        get { return mMinPageMargin; }
        set { mMinPageMargin = value; }
    }

    public IEnumerable<ReportElement> Elements
    {
        get { return mElements; }
    }

    public FrameworkElement PageHeader
    {
        get { return mPageHeader; }
        set { mPageHeader = value; }
    }

    private Page NewPage()
    {
        // The current page count becomes the new page's 0-based number, so pages must be created
        // in order.
        Page page = new Page(this, mAvailablePageSize, mPageMargin, mPages.Count);
        mPages.Add(page);
        return page;
    }

    public void Print(PrintDialog dlg, string strDescription)
    {
        // The page size and the imageable rectangle both come from the dialog's current print
        // ticket, and the list Build returns is printed as one fixed page per element.
        dlg.Print(Build(dlg.GetPageMediaSize(), dlg.GetPrinterImageablePageRect()), strDescription);
    }

    private void Measure(ReportElement element, Size availableSize)
    {
        element.Element.Measure(availableSize);
        // Copies the measured size onto the element, so the layout code can read Width and Height
        // without measuring again.
        element.Width = element.Element.DesiredSize.Width;          // size of element
        element.Height = element.Element.DesiredSize.Height;
    }

    /// <summary>
    /// Converting existing element into one or more (splittable) test pages.
    /// Return new element list and their required space (for page layout),
    /// </summary>
    private List<UIElement> Split(ReportElement element, List<double> heights)
    {
        // Measured with unbounded space, so Width and Height are the natural size, which decides
        // whether the element fits and how many slices it needs.
        Measure(element, new Size(double.MaxValue, double.MaxValue));        // get natural size of element
        List<UIElement> res = new List<UIElement>();

        if (element.IsBreakable)
        {
            double fYOffset = 0;

            // first item to sit where we are on current page, rest go on fresh pages
            double fYSize = mPages.Last().AvailableHeight;
            if (element.Height < fYSize)
            {
                // fits in available space, no need to split
                res.Add(element.Element);
                heights.Add(element.Height);
                return res;
            }

            // Arrange item into a Grid and draw multiple viewports on top, for splitting
            Grid grid = new Grid()
            {
                Width = mPages.Last().PageWidth
            };
            grid.Children.Add(element.Element);
            mSplitGrid.Add(grid);

            do {
                Rectangle r = new Rectangle() {
                    Width = mPages.Last().PageWidth,
                    Height = Math.Min(fYSize, element.Height - fYOffset)
                };
                FrameworkElement elementFrameworkElement = element.Element as FrameworkElement;
                if (elementFrameworkElement != null)
                    r.VerticalAlignment = elementFrameworkElement.VerticalAlignment;

                VisualBrush vb = new VisualBrush(grid);
                vb.Viewport = new Rect(0, 0, 1, 1);
                vb.TileMode = TileMode.None;
                vb.ViewportUnits = BrushMappingMode.RelativeToBoundingBox;
                // The absolute Viewbox picks the band from fYOffset down by the slice height in
                // the grid's own coordinates, and the relative viewport maps that band onto the
                // whole rectangle at 1:1, since both have the same width and height.
                vb.Viewbox = new Rect(0, fYOffset, r.Width, r.Height);
                vb.ViewboxUnits = BrushMappingMode.Absolute;                    // same coords and size as child element

                r.Fill = vb;
                res.Add(r);

                heights.Add(r.Height);
                // Each next slice starts 10 units above the end of the last one. Example: height
                // 1000, 300 free on the page, mfPageY 800: slice one covers 0 to 300 and the
                // offset becomes 290; slice two is min(800, 710) = 710 tall from 290; the offset
                // then reaches 1080, past 1000, so heights 300 and 710 are returned.
                fYOffset += (fYSize - mfSplitOverlap);       // overlap a bit so can see context
                if (fYOffset >= element.Height - Atom.MagNos.Epsilon)
                    break;
                // Slices after the first go on fresh pages, so they use mfPageY instead of the
                // current page's free height.
                fYSize = mfPageY;
            } while (true);
            return res;
        }

        // A non-breakable element gets a null entry of height 0, which marks a break, only when
        // the current page already has content, the element is shorter than mfPageY and it does
        // not fit in the free space; on an empty page, or if taller than mfPageY, it is placed
        // where it is.
        if (mPages.Last().Count != 0 && element.Height < mfPageY && mPages.Last().AvailableHeight < element.Height)
        {
            // if this element will fit a new page, break onto new page
            res.Add(null);                                          // insert break
            heights.Add(0);
        }
        res.Add(element.Element);
        // The reported height is capped at mfPageY, so one element never claims more than a page
        // of height in the layout.
        heights.Add(Math.Min(element.Height, mfPageY));             // if fb, don't allow to go off-page
        return res;
    }
}
}

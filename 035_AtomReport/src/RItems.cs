/*
 * Lays out report items onto a list of fixed-size Canvas pages, one section at a time. Creating a
 * page clones and draws the header and footer items, then points the context at the content
 * section. RenderItems walks the content items top to bottom, keeping a running vertical offset
 * and adding a page when an item overflows the section or will not fit. Sub-report and flow
 * layouts reuse that offset through the one-shot offsets that AddVisual consumes.
 * RequiredPagesCount caps how many pages may be created.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Linq;

namespace Atom.Report
{
    class RenderContext
    {
        /// <summary>
        /// Content on every page after the first starts this far down; on the first page it starts
        /// at 0.
        /// </summary>
        private const double         MinTopMarginForNewPage = 14;

        public Report                Report;
        public int                   CurrentSectionIndex = 0;
        /// <summary>
        /// Running vertical position inside the current section; AddVisual adds the section's top
        /// to it when placing a visual.
        /// </summary>
        public double                YOffsetInCurrentSection;
        public double                CurrentItemToPrevItemYDist;
        /// <summary>
        /// One-shot offsets that AddVisual adds to the next visual's position and then resets to 0.
        /// </summary>
        private double               mfYOffset;
        private double               mfXOffset = 0;
        public double                PageHeight;
        public double                PageWidth;
        public int                   RequiredPagesCount;  // -1 if all or 0, 1, 2...
        /// <summary>
        /// Each item being rendered is pushed here and popped on every exit path, including the
        /// early returns. Nested RenderItems calls push onto the same list.
        /// </summary>
        public List<RenderItem>      RenderStack = new List<RenderItem>();
        private List<Canvas>         mPages = new List<Canvas>();

        public RenderContext(Report report)
        {
            Report = report;
            SetPageSettings();
            // The first page is created at once, so CurrentPage is valid before any item is
            // rendered.
            AddPage();
        }


        private void SetPageSettings()
        {
            PageHeight = Report.CanvasHeight;
            PageWidth = Report.CanvasWidth;
        }

        /// <summary>
        /// Each new page becomes CurrentPage and gets its own header and footer before content
        /// continues on it.
        /// </summary>
        internal Canvas AddPage()
        {
            Canvas c = new Canvas() { Height = PageHeight, Width = PageWidth };
            mPages.Add(c);
            AddPageHeaderAndFooter();
            return c;
        }

        private void AddPageHeaderAndFooter()
        {
            var page = CurrentPage;
            List<RItem> headerItems = new List<RItem>();
            List<RItem> footerItems = new List<RItem>();

            // Section indexes are fixed: 0 is the header, 1 the content and 2 the footer.
            foreach (var item in Report.Sections[0].Items) //header items
            {
                RItem itemClone = item.Clone;
                headerItems.Add(itemClone);
            }

            foreach (var item in Report.Sections[2].Items) //footer items
            {
                RItem itemClone = item.Clone;
                footerItems.Add(itemClone);
            }

            for (int i = 0; i < 2; i++)
            {
                CurrentSectionIndex = i == 0 ? 0 : 2;
                YOffsetInCurrentSection = 0;

                var items = i == 0 ? headerItems : footerItems;
                
                for (int j = 0; j < items.Count; j++)
                {
                    RItem item = items[j];

                    // The gap is measured from the top of the section for the first item, and from
                    // the previous item's bottom after that. For example, tops 5 and 30 with the
                    // first item 20 tall give gaps of 5 and 5.
                    CurrentItemToPrevItemYDist = j == 0 ? item.Rect.Top : item.Rect.Top - items[j - 1].Rect.Bottom;


                    // A skipped item adds no height, and its gap is dropped with it.
                    if (!ReferenceEquals(item.Callback, Report.Callback))
                    {
                        continue;
                    }

                    YOffsetInCurrentSection += CurrentItemToPrevItemYDist;
                    item.RenderVisuals(this);
                    YOffsetInCurrentSection += item.Rect.Height;
                }

                CurrentItemToPrevItemYDist = 0;
            }


            // Rendering then continues in the content section, at 0 on the first page or 14 on
            // later pages.
            YOffsetInCurrentSection = mPages.Count > 1 ? MinTopMarginForNewPage : 0;
            CurrentSectionIndex = 1;
        }

        /// <summary>
        /// Each item advances YOffsetInCurrentSection by its gap and, for fixed-height items, by
        /// its height. A page is added when the item would cross the content height. When the page
        /// count already equals nPages, rendering stops; the default of -1 never matches, so all
        /// pages are produced.
        /// </summary>
        internal void RenderItems(RItem[] items, int nPages = -1, bool iSubReportItem = false, double subRepRectTop = 0)
        {
            RequiredPagesCount = nPages;

            for (int i = 0; i < items.Length; i++)
            {
                RItem item = items[i];
                RenderStack.Add(new RenderItem { Item = item });

                // Flowing items are not placed by this loop.
                if (item.CanFlow) { RenderStack.RemoveLast(); continue; }

                // Inside a sub-report the first gap is taken from the sub-report's top. For
                // example, a sub-report at 100 with the first item at 130 gives a gap of 30.
                CurrentItemToPrevItemYDist = i == 0 ? item.Rect.Top - subRepRectTop : item.Rect.Top - items[i - 1].Rect.Bottom;
                // Outside sub-reports, items bound to another callback are skipped.
                if (!iSubReportItem && !ReferenceEquals(item.Callback, Report.Callback)) { RenderStack.RemoveLast(); continue; }

                YOffsetInCurrentSection += CurrentItemToPrevItemYDist;
                // Variable-height items are checked only at their start position, with a height of
                // 0.
                double renderPos = YOffsetInCurrentSection + (item.IsVariableHeight ? 0 : item.Rect.Height);


                // For example, with a content height of 966 and an offset of 950, a fixed item 40
                // tall gives 990 and goes to a new page, where the offset restarts at 14.
                if (renderPos > CurrentSectionHeight)
                {
                    if (nPages == TotalPageCount)  //we don't need to add new blank pages for now.
                    {
                        RenderStack.RemoveLast();
                        return;
                    }
                    AddPage();
                }

                bool fits = item.RenderVisuals(this);

                // This method never advances the offset for variable-height items.
                if (!item.IsVariableHeight) YOffsetInCurrentSection += item.Rect.Height;
                else
                {
                    if (!fits)
                    {
                        bool riteIdea = false;
                        // RenderVisuals is called again on each new page until it returns true, or
                        // until the page limit is reached.
                        while (!riteIdea)
                        {
                            if (nPages == TotalPageCount) //we don't need to add new blank pages for now.
                            {
                                RenderStack.RemoveLast();
                                return;
                            }
                            AddPage();
                            riteIdea = item.RenderVisuals(this);
                        }
                    }
                }

                RenderStack.RemoveLast();
            }
        }

        /// <summary>
        /// Without variable-height items, each item is placed relative to the current offset, which
        /// does not advance. Otherwise the items go through RenderItems so that they can break
        /// across pages.
        /// </summary>
        internal void RenderSubRepItem(RItem[] items, double xOffset, double ySubRepPos)
        {
            bool hasFlexHeight = items.Any(x => x.IsVariableHeight);

            if (!hasFlexHeight)
            {
                for (int i = 0; i < items.Length; i++)
                {
                    RItem item = items[i];

                    if (item.CanFlow) continue;

                    // For example, a sub-report at 100 and an item top of 130 give a one-shot y
                    // offset of 30.
                    mfYOffset = item.Rect.Top - ySubRepPos;
                    mfXOffset = xOffset;
                    item.RenderVisuals(this);
                }
            }
            else RenderItems(items, RequiredPagesCount, true, ySubRepPos);
        }

        /// <summary>
        /// Lays items out left to right from xOffset, moving to a new line at FlowMaxXPos. Each
        /// line advances YOffsetInCurrentSection by its tallest visual, including the bottom
        /// margin.
        /// </summary>
        internal void RenderFlowElementItem(RItem[] items, double xOffset, double yPos)
        {
            double iFltOffsetX = xOffset;
            double maxItemHeight = 0;

            double tmpOffset, tmpMfXOffset;
            // AddVisual clears the pending offsets, so they are saved here and restored before
            // each item.
            tmpOffset = mfYOffset;
            tmpMfXOffset = mfXOffset;

            mfYOffset = 0;
            mfXOffset = 0;

            for (int i = 0; i < items.Length; i++)
            {
                RItem item = items[i];

                if (item.IsVariableHeight)
                {
                    // Variable-height items go through RenderItems; the offset they leave becomes
                    // the next yPos.
                    RenderItems(new RItem[] {item}, RequiredPagesCount, true, yPos);
                    yPos = YOffsetInCurrentSection;
                    continue;
                }

                item.FlowXPos = xOffset;

                #region renderPositioning
                // Items other than fields and labels that are wider than the space left start a
                // new line before they are drawn.
                if (!(item is FieldRItem) && !(item is LabelRItem) && !(item is CommonFieldRItem) &&
                    item.Rect.Width > Math.Abs(xOffset - item.FlowMaxXPos))
                {
                    xOffset = item.FlowXPos = iFltOffsetX;
                    YOffsetInCurrentSection += maxItemHeight;
                    maxItemHeight = 0;
                }
                #endregion

                mfXOffset = tmpMfXOffset;
                mfYOffset = tmpOffset;
                item.RenderVisuals(this);

                // The item's visual is taken to be the last child added to the current page.
                var renderedVisual = CurrentPage.Children[CurrentPage.Children.Count - 1] as FrameworkElement;

                xOffset += renderedVisual.Width + renderedVisual.Margin.Right;

                #region flowItem into next line
                // For example, from 0 with a maximum of 300, visuals 120 wide with a right margin
                // of 10 reach 130, then 260, then 390. At 390 the line wraps and the offset grows
                // by the tallest visual.
                if (xOffset >= item.FlowMaxXPos)
                {
                    xOffset = iFltOffsetX;
                    YOffsetInCurrentSection += Math.Max(renderedVisual.Height + renderedVisual.Margin.Bottom,
                                                        maxItemHeight);
                    maxItemHeight = 0;
                }
                else maxItemHeight = Math.Max(renderedVisual.Height + renderedVisual.Margin.Bottom,
                                              maxItemHeight);
                #endregion

                // An overflowing offset adds a page unless the page limit has been reached.
                if (YOffsetInCurrentSection > CurrentSectionHeight)
                {
                    if (RequiredPagesCount == TotalPageCount)
                        return;
                    AddPage();
                }
            }


        }

        internal void AddVisual(FrameworkElement visual, double xPos)
        {
            var page = CurrentPage;
            page.Children.Add(visual);

            Canvas.SetLeft(visual, xPos + mfXOffset);
            // For example, in the content section under a 42-tall header, an offset of 10 and a
            // pending y offset of 30 place the visual at 82.
            Canvas.SetTop(visual, CurrentYSectionOffsetDist + YOffsetInCurrentSection + mfYOffset);

            mfXOffset = 0;
            mfYOffset = 0;
        }

        public Canvas CurrentPage
        {
            get
            {
                return mPages.Last();
            }
        }

        public double CurrentSectionHeight
        {
            get
            {
                // Header and footer use their own heights; the content section gets what remains.
                // With default sizes: 1050.24 − 84 = 966.24.
                return CurrentSectionIndex == 0 || CurrentSectionIndex == 2 ? Report.Sections[CurrentSectionIndex].Height :
                                            PageHeight - (Report.Sections[0].Height + Report.Sections[2].Height);
            }
        }

        public double CurrentYSectionOffsetDist
        {
            get
            {
                // The footer's top is the page height minus the footer height, for example 1050.24
                // − 42 = 1008.24.
                if (CurrentSectionIndex == 0) return 0;
                else if (CurrentSectionIndex == 1) return Report.Sections[0].Height;
                else return PageHeight - Report.Sections[2].Height;
            }
        }

        public IEnumerable<Canvas> Pages
        {
            get { return mPages; }
        }

        public int TotalPageCount
        {
            get { return mPages.Count; }
        }
    }

    /// <summary>
    /// Stack entry for RenderContext.RenderStack, holding the item being rendered.
    /// </summary>
    class RenderItem
    {
        public RItem Item;
        public int CurrentItemIndex = 0;
    }
}

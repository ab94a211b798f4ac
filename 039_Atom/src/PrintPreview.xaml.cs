/*
 * A preview window that lays out pages as white, page-sized bordered boxes in mPageStackCtl inside
 * mScrollViewer, and prints them. Pages come either from a fixed list or from a ReportBuilder,
 * which rebuilds them for the page size and imageable area of the printer settings. Every command
 * goes through CanExecute and Execute. The view commands give each border a LayoutTransform and
 * store the factor in mfScaleX and mfScaleY, so pages created again after printing keep the zoom.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;
using System.Windows.Media.TextFormatting;
using System.Windows.Media.Effects;
using System.Collections.Generic;
using System.Printing;
using System.Windows.Documents;

namespace Atom
{
    public partial class PrintPreview : Window
    {
        /// <summary>
        /// Used when mBuilder is null; the same elements are put into new borders each time the
        /// pages are created.
        /// </summary>
        List<UIElement> mPages;
        string mStrDescription;
        private static RoutedCommand mFitToActualPageCmd = new RoutedCommand();
        private static RoutedCommand mFitPageWidthToWindowCmd = new RoutedCommand();
        private static RoutedCommand mFitSinglePageToWindowCmd = new RoutedCommand();
        private static RoutedCommand mViewThumbnailsCmd = new RoutedCommand();
        public static RoutedCommand FitToActualPage { get { return mFitToActualPageCmd; } }
        public static RoutedCommand FitPageWidthToWindow { get { return mFitPageWidthToWindowCmd; } }
        public static RoutedCommand FitSinglePageToWindow { get { return mFitSinglePageToWindowCmd; } }
        public static RoutedCommand ViewThumbnails { get { return mViewThumbnailsCmd; } }
        ReportBuilder mBuilder = null;
        /// <summary>
        /// Last zoom factor applied; CreatePages gives each new border this scale.
        /// </summary>
        private double mfScaleX = 1.0f;
        private double mfScaleY = 1.0f;

        public PrintPreview(UIElement page, string description)
        {
            InitializeComponent();
            mPages = new List<UIElement> { page };
            mStrDescription = description;
            InIt();
        }

        public PrintPreview(ReportBuilder builder, string strDescription)
        {
            InitializeComponent();
            mBuilder = builder;
            mStrDescription = strDescription;
            InIt();
        }

        public PrintPreview(List<UIElement> pages, string description)
        {
            InitializeComponent();
            mPages = new List<UIElement>(pages);
            mStrDescription = description;
            InIt();
        }

        private void InIt()
        {
            CreatePages(null);
            // Constructed with a key and this window; the instance is not kept in a field.
            new WindowSizeMemo("PrintPreviewDlg", this);

            CommandBindings.Add(new CommandBinding(ApplicationCommands.Print, new ExecutedRoutedEventHandler(Execute), new CanExecuteRoutedEventHandler(CanExecute)));
            CommandBindings.Add(new CommandBinding(FitToActualPage, new ExecutedRoutedEventHandler(Execute), new CanExecuteRoutedEventHandler(CanExecute)));
            CommandBindings.Add(new CommandBinding(FitPageWidthToWindow, new ExecutedRoutedEventHandler(Execute), new CanExecuteRoutedEventHandler(CanExecute)));
            CommandBindings.Add(new CommandBinding(FitSinglePageToWindow, new ExecutedRoutedEventHandler(Execute), new CanExecuteRoutedEventHandler(CanExecute)));
            CommandBindings.Add(new CommandBinding(ViewThumbnails, new ExecutedRoutedEventHandler(Execute), new CanExecuteRoutedEventHandler(CanExecute)));
        }

        /// <summary>
        /// Print is always enabled; the view commands need at least one page, because they read
        /// sizes from the page borders.
        /// </summary>
        private void CanExecute(object sender, CanExecuteRoutedEventArgs args)
        {
            args.CanExecute = true;
            if (args.Command == FitToActualPage || args.Command == FitPageWidthToWindow ||
                args.Command == FitSinglePageToWindow || args.Command == ViewThumbnails)
                args.CanExecute = mPageStackCtl.Children.Count > 0;
        }

        private void Execute(object sender, ExecutedRoutedEventArgs args)
        {
            if (args.Command == ApplicationCommands.Print)
            {
                System.Windows.Controls.PrintDialog dlg = new System.Windows.Controls.PrintDialog();
                dlg.MinPage = 1;
                dlg.MaxPage = (uint)mPageStackCtl.Children.Count;
                // A page range can be chosen only when there is more than one page.
                dlg.UserPageRangeEnabled = dlg.MaxPage > 1;

                Window mainWindow = Application.Current.MainWindow;
                try
                {
                    // While the dialog and printing run, Application.Current.MainWindow points at
                    // this preview; the finally block restores the previous window even if
                    // printing throws.
                    Application.Current.MainWindow = this;
                    if (dlg.ShowDialog().GetValueOrDefault())
                    {
                        // Pages are detached from their preview borders first, because a WPF
                        // element can have only one parent and the fixed list is printed as it is.
                        // Afterwards, CreatePages(null) rebuilds the preview from a new default
                        // dialog, not from dlg.
                        RemovePages();
                        // With a builder, fresh pages are built for the chosen printer's media
                        // size and imageable area.
                        PrintUtil.Print(dlg, mBuilder == null ? mPages : mBuilder.Build(
                            PrintUtil.GetPageMediaSize(dlg),
                            PrintUtil.GetPrinterImageablePageRect(dlg)), mStrDescription);
                        CreatePages(null);
                    }
                }
                finally
                {
                    Application.Current.MainWindow = mainWindow;
                }
                args.Handled = true;
            }

            if (args.Command == FitToActualPage)
            {
                foreach (object child in mPageStackCtl.Children)
                {
                    Border border = child as Border;
                    border.LayoutTransform = new ScaleTransform(1.0, 1.0);
                    mfScaleY = mfScaleX = 1.0f;
                }
                mPageStackCtl.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                mPageStackCtl.Orientation = System.Windows.Controls.Orientation.Vertical;
                args.Handled = true;
            }

            if (args.Command == FitPageWidthToWindow)
            {
                foreach (object child in mPageStackCtl.Children)
                {
                    Border border = child as Border;
                    double dwidth = mScrollViewer.ViewportWidth - (border.ActualWidth + border.Margin.Left + border.Margin.Right);
                    // Works out to (viewport width − border margins) / page width. Example:
                    // viewport 1000, page 800, margins 10 + 10: 1 + (1000 − 820) / 800 = 1.225.
                    double scale = 1.0 + dwidth / border.ActualWidth;
                    border.LayoutTransform = new ScaleTransform(scale, scale);
                    mfScaleY = mfScaleX = scale;
                }
                mPageStackCtl.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                mPageStackCtl.Orientation = System.Windows.Controls.Orientation.Vertical;
                args.Handled = true;
            }

            if (args.Command == FitSinglePageToWindow)
            {
                foreach (object child in mPageStackCtl.Children)
                {
                    Border border = child as Border;
                    double dwidth = (border.ActualHeight + border.Margin.Top + border.Margin.Bottom) - mScrollViewer.ViewportHeight;
                    // Works out to (viewport height − margins) / page height, so one whole page
                    // fits vertically; for example, viewport 600 and page 1100 with margins of 20
                    // give 580 / 1100 ≈ 0.527.
                    double scale = 1.0 - dwidth / border.ActualHeight;
                    border.LayoutTransform = new ScaleTransform(scale, scale);
                    mfScaleY = mfScaleX = scale;
                }
                mPageStackCtl.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                mPageStackCtl.Orientation = System.Windows.Controls.Orientation.Vertical;
                args.Handled = true;
            }

            if (args.Command == ViewThumbnails)
            {
                mPageStackCtl.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
                mPageStackCtl.Orientation = System.Windows.Controls.Orientation.Horizontal;
                // All pages share one scale. The value is 0 only when there are no pages, which
                // CanExecute already rules out.
                double scale = mPageStackCtl.Children.Count > 0 ? GetBestScalingFactor() : 0.0;
                foreach (object child in mPageStackCtl.Children)
                {
                    Border border = child as Border;
                    border.LayoutTransform = new ScaleTransform(scale, scale);
                }
                mfScaleY = mfScaleX = scale;
                args.Handled = true;
            }
        }

        /// <summary>
        /// Treats the first page as representative of all pages. It starts from the factor at which
        /// the pages' total area, margins included, equals the viewport area, then lowers it by
        /// 0.01 until the columns times rows that fit can hold every page. Example: 4 pages of
        /// 800×1100 with margins of 10 in a 1000×800 viewport start near 0.47, which fits 2×1, and
        /// stop near 0.34, which fits 3×2.
        /// </summary>
        private double GetBestScalingFactor()
        {
            Border page = mPageStackCtl.Children[0] as Border;
            double width = page.ActualWidth + page.Margin.Left + page.Margin.Right;
            double height = page.ActualHeight + page.Margin.Top + page.Margin.Bottom;

            double n = mScrollViewer.ViewportWidth * mScrollViewer.ViewportHeight / mPageStackCtl.Children.Count;
            double d = width * height;
            double dFactor = System.Math.Pow(n / d, 0.5);
            // Margins are not scaled, so they are added to the scaled page size when counting
            // columns and rows.
            int m = (int)(mScrollViewer.ViewportWidth / (dFactor * page.ActualWidth + page.Margin.Left + page.Margin.Right));
            int usableRows = (int)(mScrollViewer.ViewportHeight / (dFactor * page.ActualHeight + page.Margin.Top + page.Margin.Bottom));

            while (usableRows * m < mPageStackCtl.Children.Count)
            {
                dFactor -= 0.01;
                m = (int)(mScrollViewer.ViewportWidth / (dFactor * page.ActualWidth + page.Margin.Left + page.Margin.Right));
                usableRows = (int)(mScrollViewer.ViewportHeight / (dFactor * page.ActualHeight + page.Margin.Top + page.Margin.Bottom));
            }
            // The scaled width, margins included, is kept at 100 units or more; only when it
            // already is does the height get the same floor. Either floor can raise the factor
            // above the one the loop found.
            if (dFactor * width < 100)
                dFactor = 100 / width;
            else if (dFactor * height < 100)
                dFactor = 100 / height;
            return dFactor;
        }

        // Create the pages based on the appropriate dimensions
        private void CreatePages(System.Windows.Controls.PrintDialog dlg)
        {
            mPageStackCtl.Children.Clear();
            if (dlg == null)
                dlg = new System.Windows.Controls.PrintDialog();

            // The dialog's default queue and ticket supply the page size and the imageable area;
            // the imageable origin becomes the left and top padding.
            PrintCapabilities printCaps = dlg.PrintQueue.GetPrintCapabilities(dlg.PrintTicket);

            Size pageSize = new Size(dlg.PrintableAreaWidth, dlg.PrintableAreaHeight);
            Size printableSize = new Size(printCaps.PageImageableArea.ExtentWidth, printCaps.PageImageableArea.ExtentHeight);
            double pagePaddingLeft = printCaps.PageImageableArea.OriginWidth;
            double pagePaddingTop = printCaps.PageImageableArea.OriginHeight;
            // Right and bottom padding are what the page has left beyond the imageable area; for
            // example, width 816 with an imageable width of 768 starting at 24 gives 24.
            double pagePaddingRight = pageSize.Width - printableSize.Width - (pagePaddingLeft);
            double pagePaddingBottom = pageSize.Height - printableSize.Height - (pagePaddingTop);

            foreach (UIElement page in mBuilder == null ? mPages : mBuilder.Build(pageSize, PrintUtil.GetPrinterImageablePageRect(dlg)))
            {
                // The border is sized to the full page, and its padding is the non-printable
                // margin, so the content sits where the printer would place it. The 10-unit margin
                // is what the fit commands subtract.
                Border border = new Border
                {
                    Margin = new Thickness(10),
                    Width = pageSize.Width,
                    Height = pageSize.Height,
                    Background = Brushes.White,
                    BorderBrush = Brushes.Black,
                    BorderThickness = new Thickness(1),
                    SnapsToDevicePixels = true,
                    Padding = new Thickness(pagePaddingLeft, pagePaddingTop, pagePaddingRight, pagePaddingBottom),
                    HorizontalAlignment = HorizontalAlignment.Center
                };
                border.Child = page;
                mPageStackCtl.Children.Add(border);
                // Applies the last zoom again so rebuilt pages keep the current view.
                border.LayoutTransform = new ScaleTransform(mfScaleX, mfScaleY);
            }
        }

        /// <summary>
        /// Detaches each page from its border, so the element is free to be added to another
        /// parent.
        /// </summary>
        private void RemovePages()
        {
            for (int iChild = 0; iChild < mPageStackCtl.Children.Count; ++iChild)
            {
                Border border = mPageStackCtl.Children[iChild] as Border;
                if (border != null)
                    border.Child = null;
            }
        }
    }
}

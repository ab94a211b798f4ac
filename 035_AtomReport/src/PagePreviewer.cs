/*
 * Shows prepared canvases one at a time as pages in a maximized window, scaled to fit by a
 * Viewbox. Arrow and page keys step through them with wraparound, Return exports the current page
 * to PDF and opens it, and Escape closes. Every other key path ends in SetCanvas, which swaps in
 * the canvas at the shared page index and updates the title.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Atom.PDF;
namespace Atom.Report
{
    // ==================================================================================
    class PagePreviewer : Window
    {
        public PagePreviewer(List<Canvas> canvases)
        {
            // The list must hold at least one canvas, since the constructor shows page 0 and the
            // key handler takes the page number modulo its count.
            mCanvases = canvases;
            ShowInTaskbar = false;
            WindowState = WindowState.Maximized;
            Background = Brushes.DarkGray;
            Content = mView;
            SetCanvas();
            KeyDown += OnKeyDown;
        }
        void OnKeyDown(object sender, KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.Prior:
                case Key.Left:
                case Key.Up:
                    // Adding Count-1 instead of subtracting 1 keeps the value non-negative: with 3
                    // pages, page 0 becomes (0+2)%3 = 2, the last page.
                    mnPage = (mnPage + mCanvases.Count-1) % mCanvases.Count;
                    goto default;

                case Key.Next:
                case Key.Right:
                case Key.Down:
                    // From the last of 3 pages, (2+1)%3 = 0 wraps back to the first.
                    mnPage = (mnPage + 1) % mCanvases.Count;
                    goto default;

                // Exports only the page being shown, as A4, to test.pdf in the temp folder and then
                // opens that file; an existing file there is replaced.
                case Key.Return:
                    VisualPDF pdf = new VisualPDF("A4");
                    pdf.AddContent(mCanvases[mnPage], 1, 0, 0);
                    string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "test.pdf");
                    pdf.SaveTo(file);
                    Process.Start(file);
					goto default;

				case Key.Escape:
                    Close();
                    break;

                default:
                    SetCanvas();
                    break;
            }
        }
        private void SetCanvas()
        {
            var c = mCanvases[mnPage];
            c.Background = Brushes.White;
            mView.Child = c;
            Title = string.Format("Page {0} of {1}", mnPage + 1, mCanvases.Count);
        }
        private List<Canvas> mCanvases;
        private Viewbox mView = new Viewbox 
        { 
            Margin = new Thickness(8), 
        };
        private int mnPage = 0;
    }
}

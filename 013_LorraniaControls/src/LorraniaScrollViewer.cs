/*
 * ScrollViewer whose constructor scrolls the content to its left end, adding nothing else.
 */
using System.Windows;
using System.Windows.Controls;

namespace Lorrania.Controls
{
    public class LorraniaScrollViewer : System.Windows.Controls.ScrollViewer
    {
        public LorraniaScrollViewer()
        {
            this.ScrollToLeftEnd();
        }
    }
}

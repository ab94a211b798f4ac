/*
 * The collapsible search pane at the side of the report screens: an expander whose header stays
 * visible when it is collapsed. The screens shrink the dock that holds it to CollapsedWidth (plus
 * its margin) on Collapsed and give the dock its old size back on Expanded.
 */
using System.Windows.Controls;

namespace Lorrania.Controls
{
    public class LorraniaNavigationPane : Expander
    {
        public LorraniaNavigationPane()
        {
            ExpandDirection = ExpandDirection.Right;
        }

        /// <summary>
        /// The width the pane takes while collapsed: its expand button.
        /// </summary>
        public double CollapsedWidth
        {
            get { return 25; }
        }
    }
}

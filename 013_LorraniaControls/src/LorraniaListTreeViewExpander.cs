/*
 * Toggle button subclass adding nothing to LorraniaToggleButton beyond its own type.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Lorrania.Controls
{
    public class LorraniaListTreeViewExpander : LorraniaToggleButton
    {
        public LorraniaListTreeViewExpander() : base() { }
    }
}

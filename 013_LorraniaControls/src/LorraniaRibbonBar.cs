/*
 * Subclass of the DevComponents RibbonBar that adds no behavior beyond the base constructor.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using DevComponents.WpfRibbon;

namespace Lorrania.Controls
{
    public class LorraniaRibbonBar : RibbonBar
    {
        public LorraniaRibbonBar() : base() { }
    }
}

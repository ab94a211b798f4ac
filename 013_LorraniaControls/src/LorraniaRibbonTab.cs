/*
 * Adds no behaviour to RibbonTab; its constructor only calls the base one.
 */
using System.Windows;
using System.Windows.Controls;
using DevComponents.WpfRibbon;

namespace Lorrania.Controls
{
    public class LorraniaRibbonTab : RibbonTab
    {
        public LorraniaRibbonTab()
            : base()
        {
        }
    }
}

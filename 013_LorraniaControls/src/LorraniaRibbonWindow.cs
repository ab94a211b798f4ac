/*
 * Base of the main windows (Trak, Quoting, Preventive Maintenance): a ribbon window that the
 * program shows and then initializes with Initialize. The module buttons on its ribbon bars are
 * LorraniaButtonDropDowns.
 */
using DevComponents.WpfRibbon;

namespace Lorrania.Controls
{
    public class LorraniaRibbonWindow : RibbonWindow
    {
        public virtual void Initialize()
        {
        }
    }

    public class LorraniaButtonDropDown : ButtonDropDown
    {
    }
}

/*
 * The dock site of the main windows and report screens under a Lorrania type name; the screens set
 * the size of a docked pane with LorraniaDockSite.SetDockSize and read it with GetDockSize.
 */
using DevComponents.WpfDock;

namespace Lorrania.Controls
{
    public class LorraniaDockSite : DockSite
    {
    }
}

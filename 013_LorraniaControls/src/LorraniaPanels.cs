/*
 * The layout panels of the screens under Lorrania type names; they add nothing to the WPF panels.
 */
using System.Windows.Controls;

namespace Lorrania.Controls
{
    public class LorraniaGrid : Grid
    {
    }

    public class LorraniaStackPanel : StackPanel
    {
    }

    public class LorraniaDockPanel : DockPanel
    {
    }

    public class LorraniaGridSplitter : GridSplitter
    {
    }
}

/*
 * Stand-in for SplitPanel of the DevComponents.WpfDock docking library (not served by any
 * registry): a plain panel for the dock windows and panes a DockSite holds; its last child fills.
 */
using System.Windows.Controls;

namespace DevComponents.WpfDock
{
    public class SplitPanel : DockPanel
    {
    }
}

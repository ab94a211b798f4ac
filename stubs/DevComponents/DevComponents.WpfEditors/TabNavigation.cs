/*
 * Stand-in for TabNavigation of the DevComponents.WpfEditors library (not served by any
 * registry): a plain tab control.
 */
using System.Windows.Controls;

namespace DevComponents.WpfEditors
{
    public class TabNavigation : TabControl
    {
    }
}

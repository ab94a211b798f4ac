/*
 * Stand-in for ApplicationMenu of the DevComponents.WpfRibbon library (not served by any
 * registry): the ribbon's application (start) menu, a menu item whose items drop down on click.
 */
using System.Windows.Controls;

namespace DevComponents.WpfRibbon
{
    public class ApplicationMenu : MenuItem
    {
    }
}

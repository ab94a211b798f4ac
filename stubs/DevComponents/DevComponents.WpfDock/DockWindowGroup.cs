/*
 * Stand-in for DockWindowGroup of the DevComponents.WpfDock docking library (not served by any
 * registry): a tab control whose items are the DockWindows, one shown at a time.
 */
using System.Windows;
using System.Windows.Controls;

namespace DevComponents.WpfDock
{
    public class DockWindowGroup : TabControl
    {
        public DockWindow SelectedDockWindow
        {
            get { return SelectedItem as DockWindow; }
        }

        /// <summary>Shows the group while it holds windows and hides it when it is empty.</summary>
        public void UpdateVisibility()
        {
            Visibility = HasItems ? Visibility.Visible : Visibility.Collapsed;
        }
    }
}

/*
 * Base of the kiosk's main window, a navigation window of pages. The program calls Initialize once
 * the window is shown.
 */
using System.Windows.Navigation;

namespace Lorrania.Controls
{
    public class LorraniaNavigationWindow : NavigationWindow
    {
        public virtual void Initialize()
        {
        }
    }
}

/*
 * Base for startup-screen widgets; it binds each widget to the current user context and docks it
 * to the top of its DockPanel.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Client.UIManager;

namespace Lorrania.Client.Controls
{
    public class LorraniaWidgetUserControl : LorraniaWindowUserControl
    {
        public LorraniaWidgetUserControl()
            : base(UIManager.UIManager.CurrentUserContext)
        {
            DockPanel.SetDock(this, Dock.Top);
        }

    }
}

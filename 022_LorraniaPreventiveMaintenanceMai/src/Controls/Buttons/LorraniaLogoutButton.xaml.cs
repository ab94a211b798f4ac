/*
 * Logout button control: a click walks up the visual tree from the clicked element to the
 * enclosing main window and passes it to the shared Logout routine.
 */
using Lorrania.Controls;
using Lorrania.Client.UIManager;
using Lorrania.BusinessObjects;
using Lorrania.Resources;
using Lorrania.Client.Util;
using System.Windows;
using System.Windows.Media;

namespace Lorrania.PreventiveMaintenanceMain.Controls.Buttons
{
    /// <summary>
    /// Interaction logic for LogoutButton.xaml
    /// </summary>
    public partial class LogoutButton : LorraniaUserControl
    {
        public LogoutButton()
        {
            InitializeComponent();
        }

        private void LogOutButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            UIElement originalElement = e.OriginalSource as UIElement;

            // Find the PreventiveMaintenanceMain
            PreventiveMaintenanceMain window = null;

            // The walk starts at the parent and stops at the first ancestor whose exact type is
            // the main window, so a subclass would not match. If none is found, window stays null
            // and Logout leaves the title unchanged.
            while (window == null && originalElement != null)
            {
                originalElement = VisualTreeHelper.GetParent(originalElement) as UIElement;
                if (originalElement != null && originalElement.GetType() == typeof(PreventiveMaintenanceMain))
                    window = originalElement as PreventiveMaintenanceMain;
            }

            PreventiveMaintenanceMain.Logout(window);
        }
    }
}

/*
 * Ribbon logout button: when clicked it finds the QuotingMain window that contains it and hands
 * that window to QuotingMain.Logout, which closes work windows, frees the user slot and runs the
 * login pass again.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Automation;
using System.Windows.Controls;

using DevComponents.WpfRibbon;

using Lorrania.BusinessObjects;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;
using CysaVio;
using Lorrania.Resources;
using Lorrania.Client.Util;
using Lorrania.Client.UIManager;
using Lorrania.Controls;

namespace Lorrania.QuotingMain.Controls.Buttons
{
    /// <summary>
    /// Interaction logic for LogoutButton.xaml
    /// </summary>
    public partial class LogoutButton : LorraniaUserControl
    {
        #region Constructor
        public LogoutButton()
        {
            InitializeComponent();
        }
        #endregion

        #region Event

        private void LogOutButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            UIElement element = e.OriginalSource as UIElement;
            QuotingMain window = null;

            // Walks up from the clicked element's parent and stops at the first ancestor whose
            // type is exactly QuotingMain; if none is found, null is passed and Logout skips the
            // title update.
            while (window == null && element != null)
            {
                element = VisualTreeHelper.GetParent(element) as UIElement;

                if (element != null && element.GetType() == typeof(QuotingMain))
                {
                    window = element as QuotingMain;
                }
            }

            QuotingMain.Logout(window);
        }

        #endregion

    }
}

/*
 * Code-behind for a drop-down button whose Click handler, wired in markup, asks UIManager for the
 * concurrent users popup.
 */
using System.Windows;
using System.Windows.Controls;

using Lorrania.Client.Util;
using Lorrania.Client.UIManager;

namespace Lorrania.Trak.Controls.Buttons
{
    /// <summary>
    /// Interaction logic for ConcurrentUsersButton.xaml
    /// </summary>
    public partial class ConcurrentUsersButton : Lorrania.Controls.LorraniaUserControl
    {
        /// <summary>
        /// InitializeComponent loads the markup and hooks up the Click handler, so the button does
        /// nothing until it has run.
        /// </summary>
        public ConcurrentUsersButton()
        {
            InitializeComponent();
        }

        private void ConcurrentUsersButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            UIManager.ShowConcurrentUsersPopup();
        }
    }
}

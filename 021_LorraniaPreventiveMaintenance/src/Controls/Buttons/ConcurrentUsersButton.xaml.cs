/*
 * Ribbon drop-down button labelled Concurrent Users whose only behaviour is to open the concurrent
 * users popup when clicked.
 */
using DevComponents.WpfRibbon;
using System.Windows;
using System.Windows.Controls;
using DevComponents.WpfDock;
using Lorrania.BusinessObjects;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Client.Controls;

namespace Lorrania.PreventiveMaintenance.Controls.Buttons
{
    /// <summary>
    /// Interaction logic for ConcurrentUsersButton.xaml
    /// </summary>
    public partial class ConcurrentUsersButton : LorraniaUserControl
    {
        #region Constructor

        /// <summary>
        /// InitializeComponent builds the drop-down from the XAML and hooks its Click to the
        /// handler below; without it no click would reach that handler.
        /// </summary>
        public ConcurrentUsersButton()
        {
            InitializeComponent();
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// The full name Lorrania.Client.UIManager.UIManager keeps the call from depending on how a
        /// bare UIManager would resolve from this namespace, and nothing from the control is passed
        /// to the popup.
        /// </summary>
        private void ConcurrentUsersButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            Lorrania.Client.UIManager.UIManager.ShowConcurrentUsersPopup();
        }
        #endregion
    }
}

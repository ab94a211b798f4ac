/*
 * Ribbon drop-down button labelled License whose only behaviour is to open the licence maintenance
 * popup when clicked.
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
using Lorrania.PreventiveMaintenance.UIManager;
namespace Lorrania.PreventiveMaintenance.Controls.Buttons
{
    /// <summary>
    /// Interaction logic for LicenseButton.xaml
    /// </summary>
    public partial class LicenseButton : LorraniaUserControl
    {
        #region Constructor

        /// <summary>
        /// InitializeComponent builds the drop-down from the XAML and hooks its Click to the
        /// handler below.
        /// </summary>
        public LicenseButton()
        {
            InitializeComponent();
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// UIManager.UIManager resolves through the enclosing namespaces, so it names the class in
        /// Lorrania.PreventiveMaintenance.UIManager rather than the one in
        /// Lorrania.Client.UIManager that ConcurrentUsersButton calls by full name.
        /// </summary>
        private void LicenseButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            UIManager.UIManager.ShowLicenseMaintenancePopup();
        }

        #endregion
    }
}

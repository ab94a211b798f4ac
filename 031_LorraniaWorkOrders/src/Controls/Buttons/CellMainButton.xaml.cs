/*
 * Provides a drop-down button whose click opens the cell main window through the UI manager; the
 * control keeps no state of its own.
 */
using System.Windows;
using System.Windows.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Controls;
using Lorrania.Client.Security;
using Lorrania.WorkOrders.UIManager;

namespace Lorrania.WorkOrders.Controls.Buttons
{
    /// <summary>
    /// Interaction logic for CellMainButton.xaml
    /// </summary>
    public partial class CellMainButton : LorraniaUserControl
    {
        #region Constructor

        public CellMainButton()
        {
            // Builds the control from its XAML markup, which must happen before the button can be
            // shown or clicked.
            InitializeComponent();
        }

        #endregion

        #region UI Event handlers

        private void ButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            UIManager.UIManager.ShowCellMainWindow();
        }

        #endregion
    }
}

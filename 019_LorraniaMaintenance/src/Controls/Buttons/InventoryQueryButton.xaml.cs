using System.Windows;
using System.Windows.Controls;
using Lorrania.Controls;

namespace Lorrania.Maintenance.Controls.Buttons
{
    /// <summary>
    /// Interaction logic for InventoryQueryButton.xaml
    /// </summary>
    public partial class InventoryQueryButton : LorraniaUserControl
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="InventoryQueryButton"/> class.
        /// </summary>
        public InventoryQueryButton()
        {
            InitializeComponent();
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Handles the Click event of the InventoryQueryButtonDropDown control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void InventoryQueryButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
        }

        #endregion

    }
}

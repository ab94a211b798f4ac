/*
 * Code-behind for a ribbon button: clicking its drop-down opens the customer center maintenance
 * window through the UI manager.
 */
using DevComponents.WpfRibbon;
using Lorrania.Accounting.UIManager;

namespace Lorrania.Accounting.Controls.Buttons
{
    /// <summary>
    /// Interaction logic for CustomerCenterButton.xaml
    /// </summary>
    public partial class CustomerCenterButton
    {
        #region Constructors (1) 

        public CustomerCenterButton()
        {
            // Builds the controls declared in the paired XAML file, which must happen before the
            // button is shown.
            InitializeComponent();
        }

        #endregion Constructors 

        #region Methods (1) 

        // Private Methods (1) 

        private void CustomerCenterButtonDropDown_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The name is written twice because the UIManager class sits in a namespace of the
            // same name; the sender and event arguments are not used.
            UIManager.UIManager.ShowCustomerCenterMaintenanceWindow();
        }

        #endregion Methods 
    }
}

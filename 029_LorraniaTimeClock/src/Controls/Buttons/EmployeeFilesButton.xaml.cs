/*
 * A user control with no state of its own, whose only behaviour is to pass a button click on to
 * UIManager's ShowEmployeeHRMaintenanceWindow.
 */
namespace Lorrania.TimeClock.Controls.Buttons
{
    #region Namespace Imports

    using System.Windows;
    using Lorrania.Controls;
    using Lorrania.TimeClock.UIManager;

    #endregion

    /// <summary>
    /// Interaction logic for EmployeeFilesButton.xaml
    /// </summary>
    public partial class EmployeeFilesButton : LorraniaUserControl
    {
        #region Constructor

        public EmployeeFilesButton()
        {
            // Builds the content declared in the companion XAML; without this call the control
            // would render nothing.
            InitializeComponent();
        }

        #endregion

        #region Events

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Neither sender nor event data is passed on, so the same window call is made
            // whichever element raised the click.
            UIManager.ShowEmployeeHRMaintenanceWindow();
        }

        #endregion
    }
}

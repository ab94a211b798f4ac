/*
 * A user control with no state of its own, whose only behaviour is to forward a click to
 * UIManager's ShowPersonalTimeClockManagementWindow.
 */
namespace Lorrania.TimeClock.Controls.Buttons
{
    #region Namespace Imports

    using System.Windows;
    using Lorrania.Controls;
    using Lorrania.TimeClock.UIManager;

    #endregion

    /// <summary>
    /// Interaction logic for PersonalTimeClockManagementButton.xaml
    /// </summary>
    public partial class PersonalTimeClockManagementButton : LorraniaUserControl
    {
        #region Constructor

        public PersonalTimeClockManagementButton()
        {
            // Builds the content declared in the companion XAML; without this call the control has
            // no visual content and nothing can raise the click handler.
            InitializeComponent();
        }

        #endregion

        #region Events

        private void timeCardButton_Click(object sender, RoutedEventArgs e)
        {
            // The call takes no arguments, so nothing about the clicked element or the event
            // reaches the window that is shown.
            UIManager.ShowPersonalTimeClockManagementWindow();   
        }

        #endregion
    }
}

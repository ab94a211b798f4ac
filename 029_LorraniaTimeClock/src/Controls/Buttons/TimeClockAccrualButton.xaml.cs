/*
 * A user control with no state of its own, whose only behaviour is to forward a click to
 * UIManager's ShowTimeClockAccrualMaintenanceWindow.
 */
namespace Lorrania.TimeClock.Controls.Buttons
{
    #region Namespace Imports

    using System.Windows;
    using Lorrania.Controls;
    using Lorrania.TimeClock.UIManager;

    #endregion

    /// <summary>
    /// Interaction logic for TimeClockAccrualButton.xaml
    /// </summary>
    public partial class TimeClockAccrualButton : LorraniaUserControl
    {
        #region Constructor

        public TimeClockAccrualButton()
        {
            // Builds the content declared in the companion XAML; without this call the control
            // would render nothing and no click could reach the handler below.
            InitializeComponent();
        }

        #endregion

        #region Events

        private void TimeClockAccrualButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            // The sender and event data are ignored, so every click makes the same argument-free
            // call.
            UIManager.ShowTimeClockAccrualMaintenanceWindow();
        }

        #endregion
    }
}

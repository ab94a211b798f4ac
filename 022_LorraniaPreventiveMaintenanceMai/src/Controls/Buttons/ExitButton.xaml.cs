/*
 * A user control wrapping one drop-down button whose Click, wired in the paired XAML, calls the
 * application's static ShutdownApp.
 */
using System.Windows;
using System.Windows.Controls;
using Lorrania.Controls;

namespace Lorrania.PreventiveMaintenanceMain.Controls.Buttons
{
    /// <summary>
    /// Interaction logic for ExitButton.xaml
    /// </summary>
    public partial class ExitButton : LorraniaUserControl
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the ExitButton class.
        /// </summary>
        public ExitButton()
        {
            // Also attaches the Click handler declared in the XAML; without it pressing exit does
            // nothing.
            this.InitializeComponent();
        }     
        
        #endregion

        /// <summary>
        /// Handles the Click event of the exitButtonDropDown control.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Event data.</param>
        private void ExitButtonDropDown_Click(
            object sender, 
            RoutedEventArgs e)
        {
            // Nothing runs before this call, so any confirmation or cleanup belongs in
            // ShutdownApp.
            PreventiveMaintenanceMain.ShutdownApp();
        }
    }
}

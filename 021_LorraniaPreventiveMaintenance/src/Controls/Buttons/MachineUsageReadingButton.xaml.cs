/*
 * Code-behind for a ribbon button whose drop-down click opens the machine usage reading window
 * through the client UIManager; the constructor only builds the XAML content.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Lorrania.Client.Setup;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Resources;
using Ribbon = DevComponents.WpfRibbon;

namespace Lorrania.PreventiveMaintenance.Controls.Buttons
{
    /// <summary>
    /// Interaction logic for MachineUsageReadingButton.xaml
    /// </summary>
    public partial class MachineUsageReadingButton
    {
        #region Constructors and Destructor
        public MachineUsageReadingButton()
        {
            InitializeComponent();
        }

        #endregion
        #region Event Handlers
        private void MachineUsageReadingButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            // The handler only opens the window and passes nothing along, so the window must load
            // its own data.
            UIManager.UIManager.ShowMachineUsageReadingWindoww();
        }
        #endregion
    }
}

/*
 * Code-behind for a drop-down button that starts remote support through UIManager when clicked;
 * the Click wiring lives in the markup.
 */
using System.Windows;
using System.Windows.Controls;

using Lorrania.Client.Util;
using Lorrania.Client.UIManager;

namespace Lorrania.Trak.Controls.Buttons
{
    /// <summary>
    /// Interaction logic for TeamViewerButton.xaml
    /// </summary>
    public partial class TeamViewerButton : Lorrania.Controls.LorraniaUserControl
    {
        public TeamViewerButton()
        {
            InitializeComponent();
        }

        private void TeamViewerButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            // Takes no arguments, so nothing from the click reaches the call.
            UIManager.ShowTeamViewer();
        }
    }
}

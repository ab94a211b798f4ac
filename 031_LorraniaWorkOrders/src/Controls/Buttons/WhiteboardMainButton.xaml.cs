/*
 * Button control that opens the whiteboard main window through the static UIManager when its
 * drop-down is clicked, keeping no state of its own.
 */
using System.Windows;
using System.Windows.Controls;
using DevComponents.WpfRibbon;
using Lorrania.WorkOrders;
using Lorrania.WorkOrders.UIManager;

namespace Lorrania.WorkOrders.Controls.Buttons
{
    /// <summary>
    /// Interaction logic for WhiteboardMainButton.xaml
    /// </summary>
    public partial class WhiteboardMainButton : Lorrania.Controls.LorraniaUserControl
    {
        public WhiteboardMainButton()
        {
            InitializeComponent();
        }

        private void ButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            // Sender and event arguments go unused, so every click makes the same call.
            UIManager.UIManager.ShowWhiteboardMainWindow();
        }
    }
}

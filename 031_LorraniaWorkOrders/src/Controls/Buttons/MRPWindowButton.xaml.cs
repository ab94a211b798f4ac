/*
 * Work-order ribbon button: opens the MRP screen (MRPMain).
 */
using System.Windows;
using Lorrania.Controls;

namespace Lorrania.WorkOrders.Controls.Buttons
{
    public partial class MRPWindowButton : LorraniaUserControl
    {
        public MRPWindowButton()
        {
            // Builds the layout from its XAML markup; no code here subscribes the click handler
            // below, so it is attached in that markup.
            InitializeComponent();
        }

        /// <summary>
        /// Holds no state and passes no data; each click simply asks the UIManager for the MRP
        /// window.
        /// </summary>
        private void MRPWindowButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            UIManager.UIManager.ShowMRPWindow();
        }
    }
}

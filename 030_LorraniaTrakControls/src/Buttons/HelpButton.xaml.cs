/*
 * A button control whose click handler asks UIManager to open the training help window, always
 * passing the fixed key "2001"; it keeps no state of its own.
 */
using System.Windows;
using Lorrania.Client.UIManager;
using Lorrania.Controls;

namespace Lorrania.Trak.Controls.Buttons
{
    /// <summary>
    /// Interaction logic for HelpButton.xaml
    /// </summary>
    public partial class HelpButton : LorraniaUserControl
    {
        public HelpButton()
        {
            InitializeComponent();
        }

        private void HelpButtonDropDown_Click(object sender, RoutedEventArgs e)
        {

            UIManager.ShowTrainingHelpWindow("2001");
        }
    }
}

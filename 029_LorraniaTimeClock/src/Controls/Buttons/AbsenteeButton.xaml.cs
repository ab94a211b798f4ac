/*
 * Button control whose click hands off to the static UIManager class to open the absentee screen,
 * keeping no state of its own.
 */
using System.Windows;
using System.Windows.Controls;
using Lorrania.Controls;
using Lorrania.TimeClock.UIManager;

namespace Lorrania.TimeClock.Controls.Buttons
{
    /// <summary>
    /// Interaction logic for AbsenteeButton.xaml
    /// </summary>
    public partial class AbsenteeButton : LorraniaUserControl
    {
        public AbsenteeButton()
        {
            InitializeComponent();
        }

        private void AbsenteeButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            // The doubled name reaches the class inside its same-named namespace.
            UIManager.UIManager.ShowAbsenteeScreen();
        }
    }
}

/*
 * Button control whose drop-down click asks the static UIManager class to open the accrual
 * adjustment screen, holding no state of its own.
 */
using System.Windows;
using System.Windows.Controls;
using Lorrania.Controls;
using Lorrania.TimeClock.UIManager;

namespace Lorrania.TimeClock.Controls.Buttons
{
    /// <summary>
    /// Interaction logic for AccrualAdjustmentScreenButton.xaml
    /// </summary>
    public partial class AccrualAdjustmentScreenButton : LorraniaUserControl
    {
        public AccrualAdjustmentScreenButton()
        {
            // Loads the layout defined in the control's XAML markup.
            InitializeComponent();
        }

        private void AccrualAdjustmentScreenButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            UIManager.UIManager.ShowAccrualAdjustmentScreen();
        }
    }
}

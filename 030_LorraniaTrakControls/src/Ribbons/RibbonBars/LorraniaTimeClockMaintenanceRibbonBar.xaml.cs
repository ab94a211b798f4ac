/*
 * Builds a ribbon bar that lays out a fixed set of maintenance buttons in a grid with a chosen
 * number of rows. The constructor creates the buttons, and FillRibbon adds rows, columns and the
 * buttons to gridButtons, filling each column top to bottom.
 */
using System.Windows;
using System.Windows.Controls;
using Lorrania.TimeClock.Controls.Buttons;
using Lorrania.Maintenance.Controls.Buttons;

namespace Lorrania.Trak.Controls.Ribbons.RibbonBars
{
    /// <summary>
    /// Interaction logic for LorraniaTimeClockMaintenanceRibbonBar.xaml
    /// </summary>
    public partial class LorraniaTimeClockMaintenanceRibbonBar : Lorrania.Controls.LorraniaUserControl {

        public LorraniaTimeClockMaintenanceRibbonBar() {
            InitializeComponent();
             // The order of this array sets where each button appears, since buttons fill the
             // first column before moving to the next.
             UserControl[] buttonList = new UserControl[] {
                 new DaysOffButton(),
                 new DepartmentButton(),
                 new EmploymentTypeButton(),
                 new PayrollCycleMaintenaceButton(),
                 new SecurityButton(),
                 new ShiftButton(),
                 new TimeClockAccrualButton(),
                 new TimeClockEntryTypeButton(),
                 new UserButton()
            };
             
            FillRibbon(buttonList, 4);
        }

        private void FillRibbon(UserControl[] buttonList, int numOfRows) {
            
            for (int i = 0; i < numOfRows; i++) {
                gridButtons.RowDefinitions.Add(new RowDefinition());
            }

            // Rounds up the division, so nine buttons in four rows give 9 / 4 = 2 with remainder
            // 1, making three columns; an empty list adds no columns.
            int columnsNeeded = buttonList.Length / numOfRows;

            if (buttonList.Length % numOfRows != 0) {
                columnsNeeded++;
            }

            for (int i = 0; i < columnsNeeded; i++) {
                gridButtons.ColumnDefinitions.Add(new ColumnDefinition());
            }

            for (int i = 0; i < buttonList.Length; i++) {
                // Index 5 with four rows lands at row 1, column 1.
                int row = i % numOfRows;
                int column = i / numOfRows;
                buttonList[i].SetValue(Grid.RowProperty, row);
                buttonList[i].SetValue(Grid.ColumnProperty, column);
                gridButtons.Children.Add(buttonList[i]);
            }
        }

    }
}

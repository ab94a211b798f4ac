/*
 * Builds a ribbon bar of five time-clock buttons laid out in a grid. The constructor creates the
 * buttons and passes them to FillRibbon with four rows. FillRibbon adds rows and enough columns to
 * hold every button, then fills the grid column by column.
 */
using Lorrania.Controls;
using Lorrania.TimeClock.Controls.Buttons;
using System.Windows;
using System.Windows.Controls;

namespace Lorrania.Trak.Controls.Ribbons.RibbonBars
{
    /// <summary>
    /// Interaction logic for TimeClockRibbonBar.xaml
    /// </summary>
    public partial class LorraniaTimeClockRibbonBar : LorraniaUserControl
    {
        #region Member Variables


        #endregion

        #region Public Variables

        #endregion

        public LorraniaTimeClockRibbonBar()
        {
            // Must run before FillRibbon, which uses gridButtons from the XAML.
            InitializeComponent();

            UserControl[] buttonList = new UserControl[]{
                new TimeCardMaintenanceButton(),
                new PersonalTimeClockManagementButton(),
                new UserAccrualButton(),
                new AccrualAdjustmentScreenButton(),
                new AbsenteeButton()
            };
            // Five buttons in four rows need two columns; the first four fill column 0 and the
            // fifth sits alone at row 0 of column 1.
            FillRibbon(buttonList, 4);
        }

        #region Method Members

        /// <summary>
        /// numOfRows must be positive or the divisions throw; new rows and columns are added after
        /// any already defined in XAML.
        /// </summary>
        private void FillRibbon(UserControl[] buttonList, int numOfRows)
        {
            for (int i = 0; i < numOfRows; i++)
            {
                gridButtons.RowDefinitions.Add(new RowDefinition());
            }

            // number of columns
            int numOfCols = buttonList.Length / numOfRows; 
            // Adds a column for leftover buttons: 5 / 4 = 1 with remainder 1, so 2 columns.
            if (buttonList.Length % numOfRows != 0)
                numOfCols++;

            for (int i = 0; i < numOfCols; i++)
            {
                gridButtons.ColumnDefinitions.Add(new ColumnDefinition());
            }

            for (int i = 0; i < buttonList.Length; i++)
            {
                // Row cycles through 0 to numOfRows - 1, and column moves on after each full
                // column: i = 4 gives row 0, column 1.
                int row = i % numOfRows;
                int col = i / numOfRows;

                buttonList[i].SetValue(Grid.RowProperty, row);
                buttonList[i].SetValue(Grid.ColumnProperty, col);
                gridButtons.Children.Add(buttonList[i]);
            }
        }
        #endregion
    }
}

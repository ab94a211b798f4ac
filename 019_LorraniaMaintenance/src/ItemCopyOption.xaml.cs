/*
 * Lets the user choose which parts of an item to copy and returns that choice as a bit mask in
 * CopyModules. SetupControls checks all four options and disables the division option so that the
 * user cannot clear it. SaveData then sets one bit for each checked box, stores the mask and sets
 * the dialog result to OK.
 */
using Lorrania.Client.Controls;
using Lorrania.Client.UIManager;

namespace Lorrania.Maintenance
{
    /// <summary>
    /// Interaction logic for ItemCopyOption.xaml
    /// </summary>
    public partial class ItemCopyOption : LorraniaMaintenanceDialogUserControl
    {
        #region Properties

        /// <summary>
        /// Bit mask of the checked options: vendor 2, category 4, division 8 and kit 16, so bit
        /// value 1 is never set here. For example, vendor and division checked gives 2 | 8 = 10,
        /// and all four checked gives 30.
        /// </summary>
        public int CopyModules { get; set; }

        #endregion

        #region Construct Methods
        public ItemCopyOption()
        {
            InitializeComponent();
        }
        #endregion
        #region Control Methods

        /// <summary>
        /// SetupControls method setup the dialog controls.
        /// </summary>
        protected override void SetupControls()
        {
            vendorCheckBox.IsChecked = true;
            categoryCheckBox.IsChecked = true;
            divisionCheckBox.IsChecked = true;
            kitCheckBox.IsChecked = true;
            
            // The box is disabled while checked, so bit 8 is set on save unless code elsewhere
            // unchecks it.
            divisionCheckBox.IsEnabled = false;

            base.SetupControls();
        }

        /// <summary>
        /// SaveData method stores the selected copy options and closes the dialog.
        /// </summary>
        /// <returns>bool value</returns>
        protected override bool SaveData()
        {
            const int bitVendorItemNo2 = 2;

            const int bitCategoryItemNo3 = 4;

            const int bitDivisionItemNo4 = 8;

            const int bitKitItemNo5 = 16;

            int copyModules = 0;
            // IsChecked is a nullable bool, so the comparison with true treats an indeterminate
            // (null) state as unchecked.
            if (vendorCheckBox.IsChecked == true)
            {
                copyModules |= bitVendorItemNo2;
            }
            if (categoryCheckBox.IsChecked == true)
            {
                copyModules |= bitCategoryItemNo3;
            }
            if (divisionCheckBox.IsChecked == true)
            {
                copyModules |= bitDivisionItemNo4;
            }
            if (kitCheckBox.IsChecked == true)
            {
                copyModules |= bitKitItemNo5;
            }
            CopyModules = copyModules;
            // The OK result is set only after CopyModules holds the final mask.
            DialogResult = System.Windows.Forms.DialogResult.OK;

            return true;
        }

        #endregion
    }
}

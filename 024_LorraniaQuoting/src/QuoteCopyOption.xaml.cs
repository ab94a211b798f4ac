/*
 * Lets the user choose the item a quote copy is for and which parts of the quote come along, and
 * packs those choices into one bit mask. SetupControls shows the current Item's part number and
 * checks all three boxes, so by default everything is copied. SaveData turns the check boxes into
 * CopyModules and closes the dialog with OK. The search button can replace Item with one picked in
 * the item search dialog, and it stores that search's settings for the next search.
 */
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;

namespace Lorrania.Quoting
{
    /// <summary>
    /// Options of the quote copy: the item the copy is for and what it takes along, as the bits
    /// Quote.Copy reads from CopyModules (1 operations, 2 bill of material, 4 child quotes).
    /// </summary>
    public partial class QuoteCopyOption : LorraniaMaintenanceDialogUserControl
    {
        public QuoteCopyOption()
        {
            InitializeComponent();
        }

        public Item Item { get; set; }
        public int CopyModules { get; set; }

        protected override void SetupControls()
        {
            // Item must be set by the caller before the controls are set up, because its part
            // number is read here.
            partNumberTextBox.Text = Item.PartNumber;
            operationsCheckBox.IsChecked = true;
            billOfMaterialCheckBox.IsChecked = true;
            childQuotesCheckBox.IsChecked = true;

            base.SetupControls();
        }

        protected override bool SaveData()
        {
            // The comparison with true counts both unchecked and indeterminate (null) boxes as
            // off. For example, with operations and child quotes checked and the bill of material
            // unchecked, the mask is 1 | 0 | 4 = 5.
            CopyModules = (operationsCheckBox.IsChecked == true ? 1 : 0)
                | (billOfMaterialCheckBox.IsChecked == true ? 2 : 0)
                | (childQuotesCheckBox.IsChecked == true ? 4 : 0);
            DialogResult = System.Windows.Forms.DialogResult.OK;
            return true;
        }

        private void SearchItemButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Copies of the stored search settings go to the dialog by ref so it can show and
            // change them. They are written back only when an item comes back, so a cancelled
            // search leaves the earlier settings as they were.
            int searchType = ItemSearchType;
            int searchBy = ItemSearchBy;
            int searchAt = ItemSearchAt;
            string searchValue = ItemSearchValue;
            bool includeArchive = ItemIncludeArchive;
            bool includeAllDivisions = ItemIncludeAllDivisions;
            Item item = null;
            Lorrania.Client.UIManager.UIManager.ShowItemAdvanceSearchDialog(ref searchType, ref searchBy, ref searchAt, ref searchValue, ref includeArchive, ref item, ref includeAllDivisions, false);

            if (item != null)
            {
                ItemSearchType = searchType;
                ItemSearchBy = searchBy;
                ItemSearchAt = searchAt;
                ItemSearchValue = searchValue;
                ItemIncludeArchive = includeArchive;
                ItemIncludeAllDivisions = includeAllDivisions;
                Item = item;

                partNumberTextBox.Text = Item.PartNumber;
            }
        }
    }
}

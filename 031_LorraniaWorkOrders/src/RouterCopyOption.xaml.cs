/*
 * Dialog control that lets the user choose which router parts to copy and, through the advanced
 * item search, which item is shown. SetupControls reads Item.PartNumber, so Item must be set
 * before setup runs. SaveData packs the two check boxes into a bit mask in CopyModules, which the
 * caller reads after an OK result.
 */
using Lorrania.Client.Controls;
using Lorrania.Client.UIManager;
using Lorrania.BusinessObjects;
using System.Windows.Controls;

namespace Lorrania.WorkOrders
{
    /// <summary>
    /// Interaction logic for RouterCopyOption.xaml
    /// </summary>
    public partial class RouterCopyOption : LorraniaMaintenanceDialogUserControl
    {
        public RouterCopyOption()
        {
            InitializeComponent();
        }

        public Item Item { get; set; }
        public int CopyModules { get; set; }

        protected override void SetupControls()
        {
            partNumberTextBox.Text = Item.PartNumber;
            // Both modules start checked, so an untouched dialog yields a mask holding both flags.
            workCentersCheckBox.IsChecked = true;
            billOfMaterialCheckBox.IsChecked = true;

            base.SetupControls();
        }

        protected override bool SaveData()
        {
            // The flags are OR-ed in. With both boxes cleared, CopyModules is 0 and the dialog
            // still returns OK.
            int modules = 0;
            if (workCentersCheckBox.IsChecked == true)
            {
                modules |= (int)Lorrania.BusinessObjects.RouterCopyModule.WorkCenters;
            }

            if(billOfMaterialCheckBox.IsChecked == true)
            {
                modules |= (int)Lorrania.BusinessObjects.RouterCopyModule.BillOfMaterial;
            }

            CopyModules = modules;
            DialogResult = System.Windows.Forms.DialogResult.OK;
            return true;
        }

        private void SearchItemButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Local copies are passed by ref so the stored search settings change only when an
            // item comes back. If no item is returned, those settings and Item stay as they were.
            int searchType = ItemSearchType;
            int searchBy = ItemSearchBy;
            int searchAt = ItemSearchAt;
            string searchValue = ItemSearchValue;
            bool includeArchive = ItemIncludeArchive;
            bool includeAllDivisions = ItemIncludeAllDivisions;
            Item item = null;
            UIManager.UIManager.ShowItemAdvanceSearchDialog(ref searchType, ref searchBy, ref searchAt, ref searchValue, ref includeArchive, ref item, ref includeAllDivisions, false);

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

/*
 * The dialog that starts a physical-count worksheet from the inventory quantity query: it takes
 * the new worksheet's description and comment, and on Save hands the worksheet back through
 * WorkingItemInventoryWorkSheet (null when the dialog is closed without saving); the caller
 * adds the queried items to it and saves it.
 */
using System;
using System.Windows.Controls;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;

namespace Lorrania.Inventory
{
    public partial class SetInventoryWorkSheetInfo : LorraniaMaintenanceDialogUserControl
    {
        public SetInventoryWorkSheetInfo()
        {
            InitializeComponent();
        }

        public ItemInventoryWorkSheet WorkingItemInventoryWorkSheet
        {
            get { return ReturnData as ItemInventoryWorkSheet; }
        }

        protected override void CreateData()
        {
            WorkingData = new ItemInventoryWorkSheet { CreateDate = DateTime.Now, LastActivityDate = DateTime.Now };
        }

        protected override void SetBinding()
        {
            descriptionTextBox.SetBinding(TextBox.TextProperty, "Description");
            commentTextBox.SetBinding(TextBox.TextProperty, "Comment");
        }

        protected override void SetupControlsForCreateNew()
        {
            descriptionTextBox.Focus();
        }

        protected override void SetMainButtonsStatus()
        {
            saveButton.IsEnabled = IsEdit;
            resetButton.IsEnabled = IsEdit;
        }
    }
}

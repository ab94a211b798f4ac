/*
 * Edits one item substitution record, which pairs a main item given at construction with a
 * substitute item the user picks. Initialize gets the item and substitution managers from
 * ManagerFactory and sets from the current division's parameter whether item lookups span all
 * divisions; it does this before the base class initializes. The record being edited is the base
 * class's WorkingData, read through ItemSubstitution. The user picks a substitute by typing a part
 * number and pressing Enter, which falls back to the advanced search dialog when nothing matches,
 * or by opening that dialog directly. Both paths set the main and substitute items, show the
 * substitute's part number and call ChangeEditStatus.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Lorrania.Client.UIManager;
using Lorrania.Controls;
using Lorrania.BusinessObjects;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Client.Controls;
using CysaVio;

namespace Lorrania.Maintenance
{
    /// <summary>
    /// ItemSubstituteMaintenance.xaml의 상호 작용 논리
    /// </summary>
    public partial class ItemSubstituteMaintenance : LorraniaMaintenanceDialogUserControl
    {
        private IItemManager _itemManager;
        private IItemSubstitutionManager _itemSubstitutionManager;
        /// <summary>
        /// The item being substituted; it is written into MainItem whenever a substitute is picked,
        /// and its ItemType Id starts the advanced search.
        /// </summary>
        private Item _item;

        /// <summary>
        /// Typed view of WorkingData; it reads as null if WorkingData holds some other type.
        /// </summary>
        private ItemSubstitution ItemSubstitution
        {
            get { return WorkingData as ItemSubstitution; }
            set { WorkingData = value; }
        }

        public ItemSubstituteMaintenance(ItemSubstitution currentItemSubstitution, Item item)
        {
            this._item = item;
            // The record is handed to the base class through EditData before InitializeComponent
            // builds the controls.
            EditData = currentItemSubstitution;

            InitializeComponent();
        }

        public override void Initialize()
        {
            this._itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();
            this._itemSubstitutionManager = ManagerFactory.GetInstance().GetManager<IItemSubstitutionManager>();

            // A missing DivisionParameter counts as false, so lookups stay within the current
            // division.
            if (UserContext.CurrentDivision.DivisionParameter != null
                && UserContext.CurrentDivision.DivisionParameter.ShowAllItemsAcrossDivisions == true)
            {
                this.ItemIncludeAllDivisions = true;
            }
            else
            {
                this.ItemIncludeAllDivisions = false;
            }

            base.Initialize();
        }

        protected override void CreateData()
        {
            ItemSubstitution = new ItemSubstitution();
        }

        protected override void SetupControlsForCreateNew()
        {
            searchPartNumberTextBox.Focus();
            base.SetupControlsForCreateNew();
        }

        protected override void SetMainButtonsStatus()
        {
            // Save and Reset are enabled together, and only while IsEdit is true.
            if (IsEdit == false)
            {
                saveButton.IsEnabled = false;
                resetButton.IsEnabled = false;
            }
            else
            {
                saveButton.IsEnabled = true;
                resetButton.IsEnabled = true;
            }
        }

        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase data = null;

            ItemSubstitution existItemSubstitution = existData as ItemSubstitution;

            // A null input or one of another type returns null.
            if (existItemSubstitution != null)
            {
                // An unsaved record is not edited in place: a new ItemSubstitution is filled by
                // CopyIncludeChildrenFrom. A saved record is reloaded by Id, and null comes back
                // if the manager has not been set yet.
                if (existItemSubstitution.IsNew)
                {
                    ItemSubstitution itemSubstituteCopy = new ItemSubstitution();
                    itemSubstituteCopy.CopyIncludeChildrenFrom(existItemSubstitution);

                    data = itemSubstituteCopy;
                }
                else if (this._itemSubstitutionManager != null)
                {
                    data = _itemSubstitutionManager.FindById(existItemSubstitution.Id);
                }
            }

            return data;
        }

        protected override void SetupControlsForOpenExist()
        {
            searchPartNumberTextBox.Focus();
            base.SetupControlsForOpenExist();
        }

        private void SearchPartNumberTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Blank or whitespace-only text is ignored, and every lookup uses the trimmed text.
            if (e.Key == Key.Enter && searchPartNumberTextBox.Text.Trim().Length > 0)
            {
                Item item = null;

                if (this.ItemIncludeAllDivisions)
                {
                    item = this._itemManager.FindByPartNumber(searchPartNumberTextBox.Text.Trim());
                }
                else
                {
                    item = this._itemManager.FindByPartNumberAndDivisionId(searchPartNumberTextBox.Text.Trim(), this.UserContext.CurrentDivision.Id);
                }

                // With no match, the advanced search dialog opens with the same text in the box.
                if (item == null)
                {
                    SearchItemButton_Click(null, null);
                }
                else
                {
                    this.ItemSubstitution.MainItem = this._item;
                    // The substitute is reloaded by Id, and the box is rewritten with that item's
                    // stored part number.
                    this.ItemSubstitution.SubstituteItem = this._itemManager.FindById(item.Id);
                    this.searchPartNumberTextBox.Text = this.ItemSubstitution.SubstituteItem.PartNumber;

                    ChangeEditStatus();
                }
            }
        }

        private void SearchItemButton_Click(object sender, RoutedEventArgs e)
        {
            int searchItemType = this._item.ItemType.Id;
            int itemSearchBy = this.ItemSearchBy;
            int itemSearchAt = this.ItemSearchAt;
            string itemSearchText = this.searchPartNumberTextBox.Text.Trim();
            bool includeArchivedItem = this.ItemIncludeArchive;
            bool includeAllDivision = this.ItemIncludeAllDivisions;

            Item item = null;

            // Every search setting is passed by ref; the dialog can change them, and it sets item
            // to the chosen result.
            UIManager.UIManager.ShowItemAdvanceSearchDialog(
                   ref searchItemType, ref itemSearchBy, ref itemSearchAt,
                  ref itemSearchText, ref includeArchivedItem, ref item, ref includeAllDivision, ref this._item);

            // The new search settings are kept only when an item came back; if item stays null,
            // the stored settings and the record stay unchanged.
            if (item != null)
            {
                this.ItemSearchBy = itemSearchBy;
                this.ItemSearchAt = itemSearchAt;
                this.ItemIncludeArchive = includeArchivedItem;
                this.ItemIncludeAllDivisions = includeAllDivision;

                this.ItemSubstitution.MainItem = this._item;
                this.ItemSubstitution.SubstituteItem = this._itemManager.FindById(item.Id);
                this.searchPartNumberTextBox.Text = this.ItemSubstitution.SubstituteItem.PartNumber;

                ChangeEditStatus();
            }
        }
    }
}

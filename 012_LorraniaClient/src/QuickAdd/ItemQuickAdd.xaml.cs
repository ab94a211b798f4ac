/*
 * Adds an item from a search or order line that did not find its part number: part number
 * (filled in from the search), revision, description, item type (the search's type where one was
 * chosen, else standard) and unit of measure set, with the defaults of the item maintenance screen
 * and the party passed in. Saving writes the item with its inventory, its division and a place at
 * the division's default location, logs the addition and returns the item read back.
 */
using System;
using System.Linq;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.Log;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Persistence;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Client.QuickAdd
{
    public partial class ItemQuickAdd : LorraniaMaintenanceDialogUserControl
    {
        /// <summary>
        /// The part number the search failed to find. CreateData copies it into the new item, and
        /// the user can still edit it through the bound text box.
        /// </summary>
        private readonly string _partNumber;
        /// <summary>
        /// An ItemType Id, or null. Only a value above zero selects a type by Id.
        /// </summary>
        private readonly int? _itemType;
        /// <summary>
        /// The party set on the new item.
        /// </summary>
        private readonly Party _defaultPartyOnAdd;

        /// <summary>
        /// A typed view of WorkingData; the as-cast yields null if WorkingData holds something
        /// other than an Item.
        /// </summary>
        private Item Item
        {
            get { return WorkingData as Item; }
            set { WorkingData = value; }
        }

        public ItemQuickAdd(string partNumber, int? itemType, Party defaultPartyOnAdd)
        {
            _partNumber = partNumber;
            _itemType = itemType;
            _defaultPartyOnAdd = defaultPartyOnAdd;
            InitializeComponent();
        }

        protected override void LoadControlsData()
        {
            partNumberLabel.Content = LorraniaGUILanguage.GetGUIText("Common", "PartNumber");
            revisionLabel.Content = LorraniaGUILanguage.GetGUIText("Common", "Revision");
            descriptionLabel.Content = LorraniaGUILanguage.GetGUIText("Common", "Description");
            itemTypeLabel.Content = LorraniaGUILanguage.GetGUIText("Common", "ItemType");
            unitOfMeasureSetLabel.Content = LorraniaGUILanguage.GetGUIText("Common", "UnitOfMeasureSet");
            // The combos are filled from the same CachedData lists in which CreateData looks up
            // the default item type and unit of measure set.
            GenericUtil<ItemType>.LoadComboBoxCachedData(CachedData.ItemTypeList, itemTypeComboBox.ComboBox);
            itemTypeComboBox.DisplayMemberPath = "Description";
            GenericUtil<UnitOfMeasureSet>.LoadComboBoxCachedData(CachedData.UnitOfMeasureSetList, unitOfMeasureSetComboBox.ComboBox);
            unitOfMeasureSetComboBox.DisplayMemberPath = "Name";
            base.LoadControlsData();
        }

        protected override void CreateData()
        {
            // This may be null. In that case the day fields, the inventoriable flag and the unit
            // of measure set keep the item's own defaults, and validation then asks for a set.
            DivisionParameter divisionParameter = UserContext.CurrentDivision.DivisionParameter;
            Item = new Item();
            Item.PartNumber = _partNumber;
            // If _itemType is null, `null > 0` is false, so the item gets the standard type. If
            // the given Id is not in the cache, FirstOrDefault gives null and validation stops the
            // save.
            Item.ItemType = _itemType > 0
                ? CachedData.ItemTypeList.FirstOrDefault(itemType => itemType.Id == _itemType)
                : CachedData.ItemTypeList.FirstOrDefault(itemType => itemType.Code == Lorrania.BusinessObjects.Code.ItemTypeCode.Standard);
            Item.Party = _defaultPartyOnAdd;
            if (divisionParameter != null)
            {
                Item.ExpectReleaseDays = divisionParameter.ExpectReleaseDays;
                Item.ProductDays = divisionParameter.ProductDays;
                Item.ProjectedDays = divisionParameter.ProjectedDays;
                // If InventoryItem is null, the item is still made inventoriable.
                Item.Inventoriable = divisionParameter.InventoryItem ?? true;
                // The set is looked up by Id in the cached list, which fills the combo, not taken
                // from the parameter object itself.
                if (divisionParameter.StandardUnitOfMeasureSet != null)
                    Item.UnitOfMeasureSet = CachedData.UnitOfMeasureSetList.FirstOrDefault(set => set.Id == divisionParameter.StandardUnitOfMeasureSet.Id);
            }
            // These are fixed defaults: vendor unit 1 and every flag off except ManufacturedItem.
            Item.VendorUnit = 1m;
            Item.Backflush = false;
            Item.MPSItem = false;
            Item.Pull = false;
            Item.Purchase = false;
            Item.Taxable = false;
            Item.ManufacturedItem = true;
            Item.PurchaseToJob = false;
            Item.SerialNumberTracking = false;
            // The inventory record is created here unsaved; SaveData stores it first, before the
            // item.
            Item.ItemInventory = ItemInventoryUtil.CreateItemInventory();
        }

        protected override void SetBinding()
        {
            partNumberTextBox.SetBinding(LorraniaTextBox.TextProperty, "PartNumber");
            revisionTextBox.SetBinding(LorraniaTextBox.TextProperty, "Revision");
            descriptionTextBox.SetBinding(LorraniaTextBox.TextProperty, "Description");
            itemTypeComboBox.ComboBox.SetBinding(Selector.SelectedItemProperty, new Binding("ItemType"));
            unitOfMeasureSetComboBox.ComboBox.SetBinding(Selector.SelectedItemProperty, new Binding("UnitOfMeasureSet"));
        }

        protected override void SetupControlsForCreateNew()
        {
            partNumberTextBox.Focus();
        }

        protected override void SetMainButtonsStatus()
        {
            // Save is enabled only while the dialog is in edit mode.
            saveButton.IsEnabled = IsEdit;
        }

        protected override bool ValidateSaveData()
        {
            // A part number that is null, empty or only spaces is refused, and the focus goes back
            // to it.
            if (string.IsNullOrWhiteSpace(Item.PartNumber))
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "InvalidPartNumberValidationDialogMessage"));
                partNumberTextBox.Focus();
                return false;
            }
            // A missing item type and a missing unit of measure set both show the unit of measure
            // set message and focus that combo.
            if (Item.ItemType == null || Item.UnitOfMeasureSet == null)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnitOfMeasureSetBlankValidationDialogMessage"));
                unitOfMeasureSetComboBox.Focus();
                return false;
            }
            // The licence's item limit, as the item screen checks it before it saves.
            if (!LicenseUtil.CheckItemLimit(UserContext.Project, ManagerFactory.GetInstance().GetManager<IItemManager>().CountAll()))
            {
                // The item limit check is passed the current total item count. When it refuses,
                // this method adds no message of its own and the item is not saved.
                return false;
            }
            return true;
        }

        protected override bool SaveData()
        {
            // This step relies on the division having a DivisionParameter, since its Location is
            // used below without a null check.
            Division division = UserContext.CurrentDivision;
            // The log entry is built before the save with empty texts; its ItemFK is filled in
            // only after the item has been stored.
            ActivityLog activityLog = LogActivity.CreatedBasicLog("011", string.Empty, string.Empty, string.Empty);
            try
            {
                using (LorraniaTransaction transaction = new LorraniaTransaction())
                {
                    // The saves run in this order because the item needs its inventory, and both
                    // the division link and the location use Item.Id after the item is saved. If
                    // any of them throws, Complete is not reached.
                    ManagerFactory.GetInstance().GetManager<IItemInventoryManager>().Save(Item.ItemInventory);
                    ManagerFactory.GetInstance().GetManager<IItemManager>().Save(Item);
                    ManagerFactory.GetInstance().GetManager<IItemDivisionManager>().Save(new ItemDivision { ItemFK = Item.Id, DivisionFK = division.Id });
                    ItemInventoryLocation itemInventoryLocation = ItemInventoryUtil.CreateItemInventoryLocation(Item, division.DivisionParameter.Location, true);
                    // The new location is flagged as changed before it is saved.
                    itemInventoryLocation.IsChanged = true;
                    ManagerFactory.GetInstance().GetManager<IItemInventoryLocationManager>().Save(itemInventoryLocation);
                    transaction.Complete();
                }
                // The log is saved after the transaction block. If only that save fails, the item
                // is already written, yet the error is shown and the dialog stays open.
                activityLog.ItemFK = Item.Id;
                ManagerFactory.GetInstance().GetManager<IActivityLogManager>().Save(activityLog);
            }
            catch (Exception ex)
            {
                // The error text includes the whole exception. Returning false keeps the dialog
                // open and skips the base save step.
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", ex.ToString()));
                return false;
            }
            return base.SaveData();
        }

        protected override BusinessEntityBase GetReturnData(BusinessEntityBase workingData)
        {
            // The workingData argument is ignored; the item is read back by Id, so the caller gets
            // the stored copy rather than the edited object.
            return ManagerFactory.GetInstance().GetManager<IItemManager>().FindById(Item.Id);
        }
    }
}

/*
 * Dialog that adds a new item as a copy of an existing one, with its own stock length and width,
 * unit of measure set and vendor unit. Initialize pulls the managers from ManagerFactory.
 * CreateData reloads the source item together with its catalog categories, divisions and vendors,
 * then puts a copy with a fresh inventory into WorkingData for the controls to edit. Saving first
 * checks that a size was entered and isn't already used for that part number. It then stores the
 * copy, adds an inventory location and writes an activity log, and GetReturnData hands back the
 * item as reloaded from storage.
 */
using System;
using Lorrania.BusinessObjects;
using Lorrania.Client.UIManager;
using Lorrania.Client.Log;
using Lorrania.Client.Util;
using Lorrania.Client.Controls;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Client.QuickAdd
{
    /// <summary>
    /// Interaction logic for ItemStockSizeAdd.xaml
    /// </summary>
    public partial class ItemStockSizeAdd : LorraniaMaintenanceDialogUserControl
    {
        IActivityLogManager _activityLogManager;
        IItemCatalogCategoryManager _itemCatalogCategoryManager;
        IItemDivisionManager _itemDivisionManager;
        IItemVendorManager _itemVendorManager;
        IItemManager _itemManager;
        IItemInventoryLocationManager _itemInventoryLocationManager;

        /// <summary>
        /// The source item passed to the constructor and reloaded in CreateData; edits go to the
        /// copy held in WorkingData, not to this object.
        /// </summary>
        Item _item;

        /// <summary>
        /// Gets or sets the main Item object.
        /// </summary>
        private Item Item
        {
            get { return WorkingData as Item; }
            set { WorkingData = value; }
        }

        public ItemStockSizeAdd(Item item)
        {
            this._item = item;
            this.InitializeComponent();
        }

        public override void Initialize()
        {
            // Only this method assigns the managers, and CreateData, ValidateSaveData, SaveData
            // and GetReturnData all call them, so it must run before any of those.
            _activityLogManager = ManagerFactory.GetInstance().GetManager<IActivityLogManager>();
            _itemCatalogCategoryManager = ManagerFactory.GetInstance().GetManager<IItemCatalogCategoryManager>();
            _itemDivisionManager = ManagerFactory.GetInstance().GetManager<IItemDivisionManager>();
            _itemVendorManager = ManagerFactory.GetInstance().GetManager<IItemVendorManager>();
            _itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();
            _itemInventoryLocationManager = ManagerFactory.GetInstance().GetManager<IItemInventoryLocationManager>();

            base.Initialize();
        }

        protected override void CreateData()
        {
            // Replaces the constructor's object with the stored version, so the copy is made from
            // current data; only the Id of the passed item is used.
            _item = _itemManager.FindById(_item.Id);
            
            _item.ItemCatalogCategoryList = new System.Collections.ObjectModel.ObservableCollection<ItemCatalogCategory>(_itemCatalogCategoryManager.FindByItemId(_item.Id));
            _item.ItemDivisionList = new System.Collections.ObjectModel.ObservableCollection<ItemDivision>(_itemDivisionManager.FindByItemId(_item.Id));
            _item.ItemVendorList = new System.Collections.ObjectModel.ObservableCollection<ItemVendor>(_itemVendorManager.FindByItemId(_item.Id));

            // These flags are set on the source before CopyWithOutPKFrom runs, after the three
            // lists above have been loaded into it.
            _item.IncludeCatalogCategoryWhenCopy = true;
            _item.IncludeDivisionWhenCopy = true;
            _item.IncludeVendorWhenCopy = true;

            // The copy, not _item, becomes the working data that the controls edit and SaveData
            // stores.
            this.Item = new Item();
            this.Item.CopyWithOutPKFrom(_item);

            // The copy gets a newly created inventory in place of the source's, flagged as
            // changed.
            ItemInventory itemInventory = ItemInventoryUtil.CreateItemInventory();
            itemInventory.IsChanged = true;
            this.Item.ItemInventory = itemInventory;
        }

        protected override void LoadControlsData()
        {
            LoadUnitOfMeasureSetComboBoxData();

            base.LoadControlsData();
        }

        private void LoadUnitOfMeasureSetComboBoxData()
        {
            IsProcessing = true;
            GenericUtil<UnitOfMeasureSet>.LoadComboBoxCachedData(CachedData.UnitOfMeasureSetList, unitOfMeasureSetComboBox.ComboBox);
            // Sorting the view by Name shows the sets alphabetically whatever the order of the
            // cached list.
            unitOfMeasureSetComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Name", System.ComponentModel.ListSortDirection.Ascending));
            unitOfMeasureSetComboBox.DisplayMemberPath = "Name";
            IsProcessing = false;
        }
        
        /// <summary>
        /// Sets the data bindings for binding data source to the corresponding controls.
        /// </summary>
        protected override void SetBinding()
        {
            // Each path names a property of Item, the working copy.
            this.partNumberTextBox.SetBinding(LorraniaTextBox.TextProperty, "PartNumber");
            this.stockLengthTextBox.TextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "StockLength");
            this.stockWidthTextBox.TextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "StockWidth");
            this.unitOfMeasureSetComboBox.ComboBox.SetBinding(System.Windows.Controls.Primitives.Selector.SelectedItemProperty, "UnitOfMeasureSet");
            this.vendorUnitTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "VendorUnit");
        }

        protected override void SetupControlsForCreateNew()
        {
            // Both sizes start empty so that the new stock size has to be typed in;
            // ValidateSaveData refuses the save if both are still empty.
            this.stockLengthTextBox.TextBox.Value = null;
            this.stockWidthTextBox.TextBox.Value = null;
        }
        
        /// <summary>
        /// Sets the main buttons to its corresponding mode.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            this.saveButton.IsEnabled = IsEdit;
        }
        
        protected override bool ValidateSaveData()
        {
            // The checks run in order and stop at the first failure, which shows a warning,
            // focuses the relevant control and returns false. One size is enough: a length of 10
            // with an empty width passes this check.
            if (this.stockLengthTextBox.TextBox.Value == null && this.stockWidthTextBox.TextBox.Value == null)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("ItemMaintenance", "NoStockSizesDialogMessage"));
                this.stockLengthTextBox.Focus();
                return false;
            }

            // A non-null result means an item with this part number and exactly these two sizes
            // already exists.
            Item item = this._itemManager.FindByIdAndStockSize(this.Item.PartNumber, this.Item.StockLength, this.Item.StockWidth);
            if (item != null)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("ItemStockSizeAdd", "StockSizesExistDialogMessage"));
                this.stockLengthTextBox.Focus();
                return false;
            }

            if (this.unitOfMeasureSetComboBox.ComboBox.SelectedItem == null)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("ItemMaintenance", "NoUnitOfMeasureSetDialogMessage"));
                this.unitOfMeasureSetComboBox.Focus();
                return false;
            }
            
            return true;
        }
        
        /// <summary>
        /// Save the modified record to the database.
        /// </summary>
        /// <returns><c>true</c> if the save operation is successful.</returns>
        protected override bool SaveData()
        {
            // The log is created before saving but stored only after the item save, so that ItemFK
            // can take the Id of the saved item.
            ActivityLog activityLog = LogActivity.CreatedBasicLog("011", string.Empty, string.Empty, string.Empty);

            if (this.Item != null && _itemManager != null)
            {
                IsProcessing = true;
                
                try
                {
                    _itemManager.Save(this.Item);

                    // The new item gets an inventory location at the current division's location,
                    // saved right after the item itself.
                    ItemInventoryLocation iil = ItemInventoryUtil.CreateItemInventoryLocation(this.Item, base.UserContext.CurrentDivision.DivisionParameter.Location, true);
                    iil.IsChanged = true;
                    _itemInventoryLocationManager.Save(iil);
                }
                catch (Exception ex)
                {
                    // An exception from either save ends the method here with false, after the
                    // error is shown and IsProcessing is reset; no activity log is written in that
                    // case.
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;
                    return false;
                }
                
                IsProcessing = false;
            }

            if (_activityLogManager != null)
            {
                activityLog.ItemFK = this.Item.Id;
                _activityLogManager.Save(activityLog);
            }

            // Leaving edit mode makes SetMainButtonsStatus disable the save button.
            IsEdit = false;
            return true;
        }

        protected override BusinessEntityBase GetReturnData(BusinessEntityBase workingData)
        {
            Item retval = null;
            if (_itemManager != null)
            {
                Item item = workingData as Item;
                if (item != null)
                {
                    // Hands back a fresh read by Id instead of the working copy; the result is
                    // null if the manager is missing or workingData is not an Item.
                    retval = _itemManager.FindById(item.Id);
                }
            }


            return retval;
        }
    }
}

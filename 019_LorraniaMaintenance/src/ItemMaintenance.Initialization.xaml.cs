/*
 * Sets up the item maintenance screen, which is one part of a partial class. Initialize resolves
 * the managers from the shared factory, sets the module, permission and report codes, prepares the
 * embedded item search control and then calls the base. CreateActionList gives the base three
 * actions that precompile FindById on some of those managers. The base overrides load permissions
 * and combo box sources, and they make the item search control serve as the window's main list for
 * counting, indexing and selection. OpenItem makes sure an item is in that list before opening it,
 * and the combo loaders raise IsProcessing while they repopulate controls.
 */
#region Namespaces

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Collections.ObjectModel;

using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Controls;
using Lorrania.Client.Controls;
using Lorrania.Client.Search;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Client.Dictionary;
using Lorrania.Client.Security;

using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.Cache;
using Lorrania.Services.WorkOrders.Service;
using Lorrania.Services.PurchaseOrders.Service;
using Lorrania.Services.SalesOrders.Service;
using Lorrania.Resources;

#endregion //Namespaces

namespace Lorrania.Maintenance
{
    /// <summary>
    /// Interaction logic for ItemMaintenance.xaml
    /// </summary>
    public partial class ItemMaintenance : LorraniaMaintenanceWindowUserControl
    {
        #region Life Cycle Overrides

        /// <summary>
        /// Initialize Managers
        /// </summary>
        public override void Initialize()
        {
            // Each manager comes from the single ManagerFactory instance, looked up by interface.
            // The actions built in CreateActionList dereference the item, item vendor, item
            // division, item inventory location and item inventory managers, so those fields must
            // be assigned before the actions run.
            _activityManager = ManagerFactory.GetInstance().GetManager<IActivityLogManager>();
            _divisionParameterManager = ManagerFactory.GetInstance().GetManager<IDivisionParameterManager>();
            _documentManager = ManagerFactory.GetInstance().GetManager<IDocumentManager>();
            _itemCatalogCategoryManager = ManagerFactory.GetInstance().GetManager<IItemCatalogCategoryManager>();
            _itemDivisionManager = ManagerFactory.GetInstance().GetManager<IItemDivisionManager>();
            _itemInventoryLocationManager = ManagerFactory.GetInstance().GetManager<IItemInventoryLocationManager>();
            _itemInventoryManager = ManagerFactory.GetInstance().GetManager<IItemInventoryManager>();
            _itemInventoryTransactionManager = ManagerFactory.GetInstance().GetManager<IItemInventoryTransactionManager>();
            _itemKitManager = ManagerFactory.GetInstance().GetManager<IItemKitManager>();
            _itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();
            _itemSerialNumberManager = ManagerFactory.GetInstance().GetManager<IItemSerialNumberManager>();
            _itemSubstitutionManager = ManagerFactory.GetInstance().GetManager<IItemSubstitutionManager>();
            _itemVendorManager = ManagerFactory.GetInstance().GetManager<IItemVendorManager>();
            _locationManager = ManagerFactory.GetInstance().GetManager<ILocationManager>();
            _purchaseOrderLineManager = ManagerFactory.GetInstance().GetManager<IPurchaseOrderLineManager>();
            _qualityControlManager = ManagerFactory.GetInstance().GetManager<IQualityControlManager>();
            _pictureManager = ManagerFactory.GetInstance().GetManager<IPictureManager>();
            _salesOrderLineLotManager = ManagerFactory.GetInstance().GetManager<ISalesOrderLineLotManager>();
            _workOrderManager = ManagerFactory.GetInstance().GetManager<IWorkOrderManager>();

            // The permission code begins with the module code. The permission codes requested in
            // LoadSecurityPermissions follow the same prefix pattern.
            this.MaintenanceModuleCode = "013";
            this.MaintenanceModulePermissionCode = "013001";

            // The search control's add button is hidden before the control's own Initialize is
            // called. Keep that order if more search options are set here.
            this.itemSearchUserControl.ShowAddButton = Visibility.Hidden;
            this.itemSearchUserControl.Initialize();

            this.ReportGroupCode = "047";

            // The base initialization runs last, after the managers, codes and search control are
            // in place.
            base.Initialize();
        }

        #region Thread Creation

        /// <summary>
        /// Create the thread actions to be executed 
        /// </summary>
        /// <returns></returns>
        protected override List<Action> CreateActionList()
        {
            // Each lambda groups one or two CompileFunction("FindById") calls, so the list holds
            // three actions in total. How and when they run is decided by the base that receives
            // the list.
            List<Action> actionList = new List<Action>
             {
                //1
                 () => 
                 { 
                     _itemManager.CompileFunction("FindById"); 
                 },
               
                //2
                () =>
                {                    
                    _itemVendorManager.CompileFunction("FindById");
                    _itemDivisionManager.CompileFunction("FindById");
                },

                //3
                () =>
                {                    
                    _itemInventoryLocationManager.CompileFunction("FindById");
                    _itemInventoryManager.CompileFunction("FindById");
                },
            };

            return actionList;
        }

        #endregion //Thread Creation
        #endregion //Life Cycle Overrides

        #region Open Page

        /// <summary>
        /// Opens the item.
        /// </summary>
        /// <param name="order">The item.</param>
        public void OpenItem(Item order)
        {
            // EditData is set first, so it already refers to the passed item when the list is
            // rebuilt and OpenExist runs.
            EditData = order;

            // The search control's current items serve as the starting point. A new item is
            // appended to a copy of them, never to the bound collection itself.
            ObservableCollection<Item> itemSourceCollection = itemSearchUserControl.GetItemsSource;

            List<Item> itemList = new List<Item>();
            Item existingItem = null;

            // When the search control has no source yet, itemList stays empty and existingItem
            // stays null. In that case the rebuilt source holds only the opened item.
            if (itemSourceCollection != null)
            {
                itemList = itemSourceCollection.ToList<Item>();
                // The match is by Id rather than by reference, so a different instance of the same
                // record counts as already listed. If two entries share the Id, FirstOrDefault
                // takes the first.
                existingItem = itemSourceCollection.Where(s => s.Id == order.Id).FirstOrDefault();
            }

            // Example: the list holds items with Ids 4 and 7. Opening Id 7 finds a match and
            // leaves the list as it is. Opening Id 9 appends it, giving three entries.
            if (existingItem == null)
            {
                itemList.Add(order);

                IsProcessing = true;
                // A new ObservableCollection replaces the source instead of adding to the old one.
                // SetItemListListView is then called so the list view reflects the replaced
                // source.
                itemSearchUserControl.GetItemsSource = new ObservableCollection<Item>(itemList);
                itemSearchUserControl.SetItemListListView();
                IsProcessing = false;
            }

            // The selection change is bracketed by IsProcessing in the same way as the list
            // rebuild above.
            IsProcessing = true;
            itemSearchUserControl.Select(existingItem);
            IsProcessing = false;

            // OpenExist always receives the item that was passed in, whether or not it was already
            // in the list.
            OpenExist(order);
        }
        #endregion //Open Page

        #region Load Combo Items

        /// <summary>
        /// Loads the security permissions.
        /// </summary>
        protected override void LoadSecurityPermissions()
        {
            // Four permissions are read for the current user and division. Each is keyed by a
            // module code and a permission code that begins with it. They are stored in fields
            // before the base loads its own permissions.
            _archivePermission = Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision, "013", "013007");     
            _documentPermission = Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision, "049", "049001");
            _invoicePermission = Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision, "030", "030014");
            _itemSerialNumberPermissions = Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision, "013", "013008");
            base.LoadSecurityPermissions();
        }

        /// <summary>
        /// Only the planner and grain direction combos are filled here, before the base call. The
        /// other combo loaders in this file are not called from this method.
        /// </summary>
        protected override void LoadControlsData()
        {
            LoadPlannerComboBoxData();
            LoadGrainDirectionCombo();
            base.LoadControlsData();
        }

        /// <summary>
        /// Load The Data On Controls
        /// </summary>
        private void LoadCommodityComboBoxData()
        {
            IsProcessing = true;
            // The cached commodity list fills the combo before its columns and sort are
            // configured.
            GenericUtil<Commodity>.LoadComboBoxCachedData(CachedData.CommodityList, commodityComboBox);
            SetupCommodityComboBox();
            // This runs after SetupCommodityComboBox, so it replaces the "Code" display path set
            // there. The closed combo shows Description, while the column grid still shows both
            // Code and Description.
            commodityComboBox.DisplayMemberPath = "Description";
            IsProcessing = false;
        }

        /// <summary>
        /// Setup Commodity ComboBox
        /// </summary>
        private void SetupCommodityComboBox()
        {
            // Items are sorted by Code ascending regardless of which member is displayed.
            commodityComboBox.Items.SortDescriptions.Add(new SortDescription("Code", ListSortDirection.Ascending));
            commodityComboBox.DisplayMemberPath = "Code";

            // The columns are cleared before inserting, so calling this setup again rebuilds the
            // five columns instead of stacking duplicates.
            commodityComboBox.Columns.Clear();

            // columnIndex advances after each insert, so the columns appear in insertion order:
            // Code at 0, Description at 1, Cost at 2, CostAsOfDate at 3 and the last update at 4.
            int columnIndex = 0;
            commodityComboBox.Columns.Insert(columnIndex, new LorraniaDataGridTextColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Code")),
                ColumnMode = ColumnMode.Auto,
                Binding = new Binding("Code"),
                Width = DataGridLength.Auto
            });
            columnIndex += 1;

            commodityComboBox.Columns.Insert(columnIndex, new LorraniaDataGridTextColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description")),
                ColumnMode = ColumnMode.Auto,
                Binding = new Binding("Description"),
                Width = DataGridLength.Auto
            });
            columnIndex += 1;

            // Cost uses the standard currency column type, and the two later columns use the date
            // column type. Each column has its own formatting.
            commodityComboBox.Columns.Insert(columnIndex, new LorraniaDataGridStandardCurrencyColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Cost")),
                ColumnMode = ColumnMode.Auto,
                Binding = new Binding("Cost"),
                Width = DataGridLength.Auto
            });
            columnIndex += 1;

            commodityComboBox.Columns.Insert(columnIndex, new LorraniaDataGridDateColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("CommodityMaintenance", "CostAsOfDate")),
                ColumnMode = ColumnMode.Auto,
                Binding = new Binding("CostAsOfDate"),
                Width = DataGridLength.Auto
            });
            columnIndex += 1;

            // The header text key is "LastUpdateDate", but the binding reads the LastUpdate
            // property.
            commodityComboBox.Columns.Insert(columnIndex, new LorraniaDataGridDateColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LastUpdateDate")),
                ColumnMode = ColumnMode.Auto,
                Binding = new Binding("LastUpdate"),
                Width = DataGridLength.Auto
            });
            columnIndex += 1;
        }

        /// <summary>
        /// Load The Data On Controls
        /// </summary>
        private void LoadGeneralLedgerAccountComboBoxesData()
        {
            IsProcessing = true;
            // The same cached account list feeds both the general ledger combo and the purchase
            // general ledger combo. Each combo is then configured by its own setup method with an
            // identical layout.
            GenericUtil<GeneralLedgerAccount>.LoadComboBoxCachedData(CachedData.GeneralLedgerAccountList, generalLedgerAccountComboBox);
            GenericUtil<GeneralLedgerAccount>.LoadComboBoxCachedData(CachedData.GeneralLedgerAccountList, purchaseGeneralLedgerAccountComboBox);
            SetupGeneralLedgerComboBox();
            SetupPurchaseGeneralLedgerComboBox();
            IsProcessing = false;
        }


        /// <summary>
        /// Setup GeneralLedgerAccount ComboBox
        /// </summary>
        private void SetupGeneralLedgerComboBox()
        {
            // The rows are ordered by AccountNumber, while the closed combo shows the combined
            // AccountNumberAndDescription text.
            generalLedgerAccountComboBox.Items.SortDescriptions.Add(new SortDescription("AccountNumber", ListSortDirection.Ascending));
            generalLedgerAccountComboBox.DisplayMemberPath = "AccountNumberAndDescription";

            generalLedgerAccountComboBox.Columns.Clear();
            int columnIndex = 0;
            generalLedgerAccountComboBox.Columns.Insert(columnIndex, new LorraniaDataGridTextColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "AccountNumber")),
                ColumnMode = ColumnMode.Auto,
                Binding = new Binding("AccountNumber"),
                Width = DataGridLength.Auto
            });
            columnIndex += 1;

            generalLedgerAccountComboBox.Columns.Insert(columnIndex, new LorraniaDataGridTextColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description")),
                ColumnMode = ColumnMode.Auto,
                Binding = new Binding("Description"),
                Width = DataGridLength.Auto
            });
            columnIndex += 1;
        }


        /// <summary>
        /// Setup GeneralLedgerAccount ComboBox
        /// </summary>
        private void SetupPurchaseGeneralLedgerComboBox()
        {
            // This mirrors SetupGeneralLedgerComboBox exactly but targets the purchase account
            // combo. A layout change made in one should be considered for the other.
            purchaseGeneralLedgerAccountComboBox.Items.SortDescriptions.Add(new SortDescription("AccountNumber", ListSortDirection.Ascending));
            purchaseGeneralLedgerAccountComboBox.DisplayMemberPath = "AccountNumberAndDescription";

            purchaseGeneralLedgerAccountComboBox.Columns.Clear();
            int columnIndex = 0;
            purchaseGeneralLedgerAccountComboBox.Columns.Insert(columnIndex, new LorraniaDataGridTextColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "AccountNumber")),
                ColumnMode = ColumnMode.Auto,
                Binding = new Binding("AccountNumber"),
                Width = DataGridLength.Auto
            });
            columnIndex += 1;

            purchaseGeneralLedgerAccountComboBox.Columns.Insert(columnIndex, new LorraniaDataGridTextColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description")),
                ColumnMode = ColumnMode.Auto,
                Binding = new Binding("Description"),
                Width = DataGridLength.Auto
            });
            columnIndex += 1;
        }



        /// <summary>
        /// Loads the item class comboBox data.
        /// </summary>
        private void LoadItemClassComboBoxData()
        {
            IsProcessing = true;
            // The data goes into the inner ComboBox and is sorted there by Name. The display path
            // is set on the wrapper control.
            GenericUtil<ItemClass>.LoadComboBoxCachedData(CachedData.ItemClassList, itemClassComboBox.ComboBox);
            itemClassComboBox.ComboBox.Sort("Name", ListSortDirection.Ascending);
            itemClassComboBox.DisplayMemberPath = "Name";
            IsProcessing = false;
        }

        /// <summary>
        /// Loads the item number comboBox data.
        /// </summary>
        private void LoadItemNumberComboBoxData()
        {
            IsProcessing = true;
            // This follows the same pattern as the item class combo: the inner ComboBox is loaded
            // and sorted by Name, and the display path is set on the wrapper.
            GenericUtil<ItemNumber>.LoadComboBoxCachedData(CachedData.ItemNumberList, itemNumberComboBox.ComboBox);
            itemNumberComboBox.ComboBox.Sort("Name", ListSortDirection.Ascending);
            itemNumberComboBox.DisplayMemberPath = "Name";
            IsProcessing = false;
        }
        #endregion //Load Combo Items

        #region PartyList
        private void SearchCustomerButton_Click(object sender, RoutedEventArgs e)
        {
            SearchCustomer();
        }

        private void SearchCustomer()
        {
            // The initial value 1 is always overwritten by one of the two branches below.
            int partyType = 1; //Customer

            // The party type follows the current item's type code. Codes "001" and "006" search
            // customers, and any other code, for example "002", searches suppliers.
            if (Item.ItemType.Code == "001" || Item.ItemType.Code == "006")
            {
                partyType = (int)PartyAdvancedSearchTypeEnum.Customer;
            }
            else
            {
                partyType = (int)PartyAdvancedSearchTypeEnum.Supplier;
            }

            // Zero division filters and an empty party type list are passed by reference. The
            // dialog may write back into them, but only resultParty is read afterwards.
            int divisionIds = 0;
            int divisionTypes = 0;
            string partyTypes = string.Empty;

            Party resultParty = null;


            // resultParty is passed by reference and stays null unless the dialog returns a party,
            // and nothing changes when it stays null.
            UIManager.UIManager.ShowPartyAdvanceSearchDialog(ref partyType, ref divisionIds, ref divisionTypes, ref partyTypes, null, true, ref resultParty, PartySearchEnum.None, false);

            if (resultParty != null)
            {
                // The party is looked up again in CachedData.PartyList by Id, so Item.Party holds
                // the cached instance rather than the object the dialog returned.
                Item.Party = CachedData.PartyList.Where(p => p.Id == resultParty.Id).FirstOrDefault();
                partyTextBox.TextBox.Text = Item.Party.Name;
                // The edit status is changed only after both the item and the text box show the
                // new party.
                ChangeEditStatus();
            }
        }
        #endregion //PartyList

        #region ComboBoxes

        private void LoadGrainDirectionCombo()
        {
            IsProcessing = true;

            // The source is cleared before it is reassigned, so the combo rebinds even when the
            // same GrainDirectionList instance is supplied again.
            grainDirectionComboBox.ItemsSource = null;
            grainDirectionComboBox.ItemsSource = GrainDirectionTypeDictionary.GrainDirectionList;
            // Entries are shown by Value, and SelectedValue yields the matching Key.
            grainDirectionComboBox.DisplayMemberPath = "Value";
            grainDirectionComboBox.SelectedValuePath = "Key";

            IsProcessing = false;
        }

        /// <summary>
        /// Loads the UnitOfMeasureSet data.
        /// </summary>
        private void LoadUnitOfMeasureSetComboBoxData()
        {
            IsProcessing = true;
            GenericUtil<UnitOfMeasureSet>.LoadComboBoxCachedData(CachedData.UnitOfMeasureSetList, unitOfMeasureSetComboBox.ComboBox);
            // This combo is sorted through Items.SortDescriptions by Name, while some sibling
            // loaders use the Sort helper on the inner ComboBox.
            unitOfMeasureSetComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            unitOfMeasureSetComboBox.DisplayMemberPath = "Name";
            IsProcessing = false;
        }

        /// <summary>
        /// LoadPackaging Data
        /// </summary>
        private void LoadPackagingComboBox()
        {
            IsProcessing = true;
            GenericUtil<ItemPackaging>.LoadComboBoxCachedData(Lorrania.Services.Cache.CachedData.ItemPackagingList, packagingComboBox.ComboBox);
            packagingComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            packagingComboBox.DisplayMemberPath = "Name";
            IsProcessing = false;
        }
        /// <summary>
        /// LoadPlanner Data
        /// </summary>
        private void LoadPlannerComboBoxData()
        {
            IsProcessing = true;
            // Only users of the current division whose Planner flag is true are offered as
            // planners.
            var userPlannedList = CachedData.UserFromCurrentDivisionList.Where(u => u.Planner == true).ToList<User>();
            // The filtered users are wrapped in a new ObservableCollection, so the combo binds to
            // its own collection and not to the cached list.
            ObservableCollection<User> userPlannedCollection = new ObservableCollection<User>(userPlannedList);
            plannerComboBox.ComboBox.ItemsSource = userPlannedCollection;
            // The planners are sorted and displayed by FullName. Unlike the other wrapped combos,
            // the display path here is set on the inner ComboBox.
            plannerComboBox.ComboBox.Sort("FullName", ListSortDirection.Ascending);
            plannerComboBox.ComboBox.DisplayMemberPath = "FullName";
            IsProcessing = false;
        }

        /// <summary>
        /// Load The Data On Controls
        /// </summary>
        private void LoadPriceTypeComboBoxData()
        {
            IsProcessing = true;
            // The price types are loaded into the inner ComboBox, sorted by Description and
            // displayed by Description.
            GenericUtil<PriceType>.LoadComboBoxCachedData(CachedData.PriceTypeList, defaultRequestForQuotePriceTypeComboBox.ComboBox);
            defaultRequestForQuotePriceTypeComboBox.ComboBox.Sort("Description", ListSortDirection.Ascending);
            defaultRequestForQuotePriceTypeComboBox.DisplayMemberPath = "Description";
            IsProcessing = false;
        }

        /// <summary>
        /// Loads the reorder policy combo box.
        /// </summary>
        private void LoadReorderPolicyComboBox()
        {
            IsProcessing = true;
            // The reorder policies are loaded the same way as the price types: sorted and shown by
            // Description.
            GenericUtil<ReorderPolicy>.LoadComboBoxCachedData(CachedData.ReorderPolicyList, reorderPolicyComboBox.ComboBox);
            reorderPolicyComboBox.ComboBox.Sort("Description", ListSortDirection.Ascending);
            reorderPolicyComboBox.DisplayMemberPath = "Description";
            IsProcessing = false;
        }
        #endregion   //ComboBoxes

        #region Control List

        #region Load ControlList

        /// <summary>
        /// The main list is filled by running a search in the embedded search control, not by
        /// loading a list directly.
        /// </summary>
        protected override void LoadMainListControlData()
        {
            IsProcessing = true;

            // The cast with as yields null when EditData is not an Item. In that case no search
            // runs and the list is left unchanged, but the base is still called.
            Item currentItem = this.EditData as Item;

            if (currentItem != null)
            {
                // All search options are set before Search. It runs with SearchAt set to
                // StartOfText, using the current item's part number as the value.
                itemSearchUserControl.SearchMode = SearchMode.Normal;
                itemSearchUserControl.SearchType = (int)ItemSearch.SearchTypeEnum.ByPartNumberOnly;
                itemSearchUserControl.SearchBy = (int)ItemSearch.SearchByEnum.PartNumberAndDescription;
                itemSearchUserControl.SearchAt = (int)ItemSearch.SearchAtEnum.StartOfText;
                itemSearchUserControl.SearchValue = currentItem.PartNumber;
                itemSearchUserControl.Search();
            }

            IsProcessing = false;

            // The base runs after the search, so it sees the list that the search produced.
            base.LoadMainListControlData();
        }

        #endregion //Load ControlList

        #region ControlList Override
        /// <summary>
        /// These overrides let the base window treat the search control as its main list by
        /// delegating count, index, item and selection queries to it.
        /// </summary>
        protected override int GetMainListControlItemCount()
        {
            return itemSearchUserControl.GetItemCount();
        }

        protected override int GetMainListControlItemIndexOf(BusinessEntityBase selectedItem)
        {
            // The entity is cast with as, so an entity that is not an Item is passed to
            // GetItemIndexOf as null.
            return itemSearchUserControl.GetItemIndexOf(selectedItem as Item);
        }

        protected override BusinessEntityBase GetMainListControlItem(int index)
        {
            return itemSearchUserControl.GetItem(index);
        }

        protected override int GetMainListControlSelectedIndex()
        {
            return itemSearchUserControl.GetSelectedIndex();
        }

        protected override BusinessEntityBase GetMainListControlSelectedItem()
        {
            return itemSearchUserControl.GetSelectedItem();
        }

        #endregion //ControlList Override
        #endregion // Control List
    }
}

/*
 * Lets the user copy price breakouts onto one vendor of an item from another vendor of the same
 * item. The edited vendor is held as the dialog's working data, and the combo box lists the item's
 * other vendors. Picking one stores it as the source and rebuilds a grid of its eight breakout
 * slots. On save, CorrectSaveData replaces the working data with the result of
 * ItemVerdorCopyPrices.CopyfromItemVendor(source, target). SaveData then only reports an OK
 * result.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Maintenance
{
    #region Class Construct

    /// <summary>
    /// Interaction logic for ItemVendorCopyPartyPrice.xaml
    /// </summary>
    public partial class ItemVendorCopyPartyPrice : LorraniaMaintenanceDialogUserControl
    {

        #region Fields

        // Managers
        private IItemInventoryManager _itemInventoryManager;

        /// <summary>
        /// The source vendor picked in the combo box. It is null until a selection is made, or when
        /// the selection is not an ItemVendor. It is distinct from the ItemVendor property, which
        /// is the target.
        /// </summary>
        private ItemVendor _itemVendor;
        /// <summary>
        /// The item whose vendor list feeds the combo box. It also supplies the commodity price and
        /// percentage shown in each breakout row that has a quantity.
        /// </summary>
        private Item _item;

        #endregion

        #region Properties


        /// <summary>
        /// Property to get and set ItemVendor
        /// </summary>
        private ItemVendor ItemVendor
        {
            // The target vendor is stored in the base class's WorkingData rather than a field, so
            // replacing it in CorrectSaveData replaces the dialog's working data. The cast yields
            // null if WorkingData holds another type.
            get => WorkingData as ItemVendor;
            set => WorkingData = value;
        }

        
        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="itemVendor"></param>
        /// <param name="item"></param>
        public ItemVendorCopyPartyPrice(ItemVendor itemVendor, Item item)
        {
            // Both values are stored before InitializeComponent, so they are already set when the
            // XAML-created controls exist.
            this.ItemVendor = itemVendor;
            _item= item;

            // Required to initialize variables
            InitializeComponent();
        }

        #endregion

        #region LorraniaMaintenanceDialogUserControl Method

        /// <summary>
        /// Init Modal dialog
        /// </summary>
        /// <track>5263</track>
        public override void Initialize()
        {
            // The manager is needed only by GetData, which returns null while it is unset. Any
            // call to GetData made before this line therefore yields null rather than throwing.
            this._itemInventoryManager = ManagerFactory.GetInstance().GetManager<IItemInventoryManager>();
        
            base.Initialize();
        }

        /// <summary>
        /// LoadControlsData
        /// </summary>
        protected override void LoadControlsData()
        {
            // The combo box is filled before the base loading runs.
            this.LoadFromVendorComboBoxBoxData();
         
            base.LoadControlsData();
        }

        /// <summary>
        /// LoadFromVendorComboBoxBoxData
        /// </summary>
        private void LoadFromVendorComboBoxBoxData()
        {
            // ToList works on a separate list, so removing the target below does not change
            // _item.ItemVendorList.
            var list= _item.ItemVendorList.ToList();
            // Takes the target vendor out so it cannot be chosen as its own source. Remove drops
            // only the first equal entry and does nothing if the target is not in the list.
            list.Remove(ItemVendor);
            // Loads the remaining vendors into the single combo box passed in the array, wrapped
            // in an ObservableCollection.
            GenericUtil<ItemVendor>.LoadComboBoxCachedData(new ObservableCollection<ItemVendor>(list), new ComboBox[] { this.fromVendorComboBox.ComboBox });
            // Entries show their party name. The sort description below orders the combo's item
            // view by that same path, ascending.
            this.fromVendorComboBox.DisplayMemberPath = "Party.Name";
            // sort combobox items.
            this.fromVendorComboBox.ComboBox.Items.SortDescriptions.Add(
                new SortDescription("Party.Name", ListSortDirection.Ascending));
        }

        /// <summary>
        /// SetBinding
        /// </summary>
        protected override void SetBinding()
        {
   
            // Shows the target vendor's party name as plain content rather than through a binding.
            // This assumes ItemVendor and its Party are not null when the base calls this method.
            this.toVendorLabel1.Content = ItemVendor.Party.Name;
        }

        /// <summary>
        /// Get Data
        /// </summary>
        /// <returns></returns>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase returnValue = null;

            // Returns null for anything that is not an ItemVendor or is still new, since a new
            // entity has no stored Id to look up. Otherwise it returns what the manager's FindById
            // gives for data.Id.
            ItemVendor data = existData as ItemVendor;
            if (data == null || data.IsNew)
            {
                return returnValue;
            }

            // Guards the case where Initialize has not yet obtained the manager.
            if (this._itemInventoryManager == null)
            {
                return null;
            }

            returnValue = this._itemInventoryManager.FindById(data.Id);
            return returnValue;
        }

        #endregion

        #region Break Out

        /// <summary>
        /// LoadPartyBreakOutDataGridData
        /// </summary>
        private void LoadPartyBreakOutDataGridData()
        {
            // IsProcessing is raised for the whole rebuild and lowered at the end. An exception in
            // between would leave it set.
            this.IsProcessing = true;
            // Clearing first means that a null source leaves the grid empty instead of showing the
            // previous vendor's rows.
            this.partyBreakOutDataGrid.ItemsSource = null;

            // With no source, the rows are skipped but the columns below are still rebuilt.
            if (_itemVendor != null)
            {
                // SortBreakOuts runs on the source vendor before slots 1 to 8 are read, so the
                // rows follow whatever order it leaves in those slots.
                _itemVendor.SortBreakOuts();

                ObservableCollection<BreakOut> breakOutList = new ObservableCollection<BreakOut>();
                // Each of the eight blocks copies one numbered slot (Quantity1/Price1 ...
                // Quantity8/Price8) into a new BreakOut, with OrderNumber equal to the slot
                // number. The rows are separate objects built from the source's values.
                BreakOut newBreakOut = new BreakOut();
                newBreakOut.OrderNumber = 1;
                newBreakOut.Quantity = _itemVendor.Quantity1;
                newBreakOut.Price = _itemVendor.Price1;
                // Commodity values come from the item, not the vendor, and only for slots that
                // have a quantity. For example, if Quantity3 is null, row 3 gets null commodity
                // price and percentage, while Price3, MarkupPercentage3, SellPrice3 and MSRP3 are
                // still copied.
                if (newBreakOut.Quantity != null)
                {
                    newBreakOut.CommodityPrice = _item.CommodityPrice;
                    newBreakOut.CommodityPercentage = _item.CommodityPercentage;
                }
                else
                {
                    newBreakOut.CommodityPrice = null;
                    newBreakOut.CommodityPercentage = null;
                }
                newBreakOut.MarkupPercentage = _itemVendor.MarkupPercentage1;
                newBreakOut.SellPrice = _itemVendor.SellPrice1;
                newBreakOut.MSRP = _itemVendor.MSRP1;
                breakOutList.Add(newBreakOut);

                newBreakOut = new BreakOut();
                newBreakOut.OrderNumber = 2;
                newBreakOut.Quantity = _itemVendor.Quantity2;
                newBreakOut.Price = _itemVendor.Price2;
                if (newBreakOut.Quantity != null)
                {
                    newBreakOut.CommodityPrice = _item.CommodityPrice;
                    newBreakOut.CommodityPercentage = _item.CommodityPercentage;
                }
                else
                {
                    newBreakOut.CommodityPrice = null;
                    newBreakOut.CommodityPercentage = null;
                }
                newBreakOut.MarkupPercentage = _itemVendor.MarkupPercentage2;
                newBreakOut.SellPrice = _itemVendor.SellPrice2;
                newBreakOut.MSRP = _itemVendor.MSRP2;
                breakOutList.Add(newBreakOut);

                newBreakOut = new BreakOut();
                newBreakOut.OrderNumber = 3;
                newBreakOut.Quantity = _itemVendor.Quantity3;
                newBreakOut.Price = _itemVendor.Price3;
                if (newBreakOut.Quantity != null)
                {
                    newBreakOut.CommodityPrice = _item.CommodityPrice;
                    newBreakOut.CommodityPercentage = _item.CommodityPercentage;
                }
                else
                {
                    newBreakOut.CommodityPrice = null;
                    newBreakOut.CommodityPercentage = null;
                }
                newBreakOut.MarkupPercentage = _itemVendor.MarkupPercentage3;
                newBreakOut.SellPrice = _itemVendor.SellPrice3;
                newBreakOut.MSRP = _itemVendor.MSRP3;
                breakOutList.Add(newBreakOut);

                newBreakOut = new BreakOut();
                newBreakOut.OrderNumber = 4;
                newBreakOut.Quantity = _itemVendor.Quantity4;
                newBreakOut.Price = _itemVendor.Price4;
                if (newBreakOut.Quantity != null)
                {
                    newBreakOut.CommodityPrice = _item.CommodityPrice;
                    newBreakOut.CommodityPercentage = _item.CommodityPercentage;
                }
                else
                {
                    newBreakOut.CommodityPrice = null;
                    newBreakOut.CommodityPercentage = null;
                }
                newBreakOut.MarkupPercentage = _itemVendor.MarkupPercentage4;
                newBreakOut.SellPrice = _itemVendor.SellPrice4;
                newBreakOut.MSRP = _itemVendor.MSRP4;
                breakOutList.Add(newBreakOut);

                newBreakOut = new BreakOut();
                newBreakOut.OrderNumber = 5;
                newBreakOut.Quantity = _itemVendor.Quantity5;
                newBreakOut.Price = _itemVendor.Price5;
                if (newBreakOut.Quantity != null)
                {
                    newBreakOut.CommodityPrice = _item.CommodityPrice;
                    newBreakOut.CommodityPercentage = _item.CommodityPercentage;
                }
                else
                {
                    newBreakOut.CommodityPrice = null;
                    newBreakOut.CommodityPercentage = null;
                }
                newBreakOut.MarkupPercentage = _itemVendor.MarkupPercentage5;
                newBreakOut.SellPrice = _itemVendor.SellPrice5;
                newBreakOut.MSRP = _itemVendor.MSRP5;
                breakOutList.Add(newBreakOut);

                newBreakOut = new BreakOut();
                newBreakOut.OrderNumber = 6;
                newBreakOut.Quantity = _itemVendor.Quantity6;
                newBreakOut.Price = _itemVendor.Price6;
                if (newBreakOut.Quantity != null)
                {
                    newBreakOut.CommodityPrice = _item.CommodityPrice;
                    newBreakOut.CommodityPercentage = _item.CommodityPercentage;
                }
                else
                {
                    newBreakOut.CommodityPrice = null;
                    newBreakOut.CommodityPercentage = null;
                }
                newBreakOut.MarkupPercentage = _itemVendor.MarkupPercentage6;
                newBreakOut.SellPrice = _itemVendor.SellPrice6;
                newBreakOut.MSRP = _itemVendor.MSRP6;
                breakOutList.Add(newBreakOut);

                newBreakOut = new BreakOut();
                newBreakOut.OrderNumber = 7;
                newBreakOut.Quantity = _itemVendor.Quantity7;
                newBreakOut.Price = _itemVendor.Price7;
                if (newBreakOut.Quantity != null)
                {
                    newBreakOut.CommodityPrice = _item.CommodityPrice;
                    newBreakOut.CommodityPercentage = _item.CommodityPercentage;
                }
                else
                {
                    newBreakOut.CommodityPrice = null;
                    newBreakOut.CommodityPercentage = null;
                }
                newBreakOut.MarkupPercentage = _itemVendor.MarkupPercentage7;
                newBreakOut.SellPrice = _itemVendor.SellPrice7;
                newBreakOut.MSRP = _itemVendor.MSRP7;
                breakOutList.Add(newBreakOut);

                newBreakOut = new BreakOut();
                newBreakOut.OrderNumber = 8;
                newBreakOut.Quantity = _itemVendor.Quantity8;
                newBreakOut.Price = _itemVendor.Price8;
                if (newBreakOut.Quantity != null)
                {
                    newBreakOut.CommodityPrice = _item.CommodityPrice;
                    newBreakOut.CommodityPercentage = _item.CommodityPercentage;
                }
                else
                {
                    newBreakOut.CommodityPrice = null;
                    newBreakOut.CommodityPercentage = null;
                }
                newBreakOut.MarkupPercentage = _itemVendor.MarkupPercentage8;
                newBreakOut.SellPrice = _itemVendor.SellPrice8;
                newBreakOut.MSRP = _itemVendor.MSRP8;
                breakOutList.Add(newBreakOut);

                // The grid is assigned all eight rows only once the list is complete, including
                // rows whose quantity is null.
                this.partyBreakOutDataGrid.ItemsSource = breakOutList;
            }

            // Columns are cleared and rebuilt on every source change, even when the grid has no
            // rows.
            SetupPartyBreakOutDataGrid();
            this.partyBreakOutDataGrid.UpdateLayout();

            this.IsProcessing = false;
        }

        /// <summary>
        /// SetupPartyBreakOutDataGrid
        /// </summary>
        private void SetupPartyBreakOutDataGrid()
        {
            // Clearing first prevents duplicate columns, because this runs on each combo selection
            // change.
            this.partyBreakOutDataGrid.Columns.Clear();
            int columnCount = 0;

            LorraniaDataGridQuantityColumn quantityColumn = new LorraniaDataGridQuantityColumn();
            quantityColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Quantity"));
            quantityColumn.ColumnMode = ColumnMode.ReadOnly;
            quantityColumn.Binding = new Binding("Quantity");
            quantityColumn.Width = DataGridLength.Auto;
            // Inserting at the running columnCount index is the same as appending. The final order
            // is quantity, base cost, commodity price, commodity percentage, markup or margin,
            // sell price and MSRP.
            this.partyBreakOutDataGrid.Columns.Insert(columnCount, quantityColumn);
            columnCount++;


            LorraniaDataGridCurrencyColumn priceColumn = new LorraniaDataGridCurrencyColumn();
            priceColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "BaseCost"));
            priceColumn.ColumnMode = ColumnMode.ReadOnly;
            priceColumn.Binding = new Binding("Price");
            priceColumn.Width = DataGridLength.Auto;
            this.partyBreakOutDataGrid.Columns.Insert(columnCount, priceColumn);
            columnCount++;

            LorraniaDataGridCurrencyColumn commodityPriceColumn = new LorraniaDataGridCurrencyColumn();
            commodityPriceColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "CommodityPrice"));
            // The two commodity columns are turned off through IsEnabled rather than ColumnMode.
            // The quantity and base cost columns are read-only, and the last three are read-write.
            commodityPriceColumn.IsEnabled = false;
            commodityPriceColumn.Binding = new Binding("CommodityPrice");
            commodityPriceColumn.Width = DataGridLength.Auto;
            this.partyBreakOutDataGrid.Columns.Insert(columnCount, commodityPriceColumn);
            columnCount++;

            LorraniaDataGridPercentColumn commodityPercentageColumn = new LorraniaDataGridPercentColumn();
            commodityPercentageColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "CommodityPercentage"));
            commodityPercentageColumn.IsEnabled = false;
            commodityPercentageColumn.Binding = new Binding("CommodityPercentage");
            commodityPercentageColumn.Width = DataGridLength.Auto;
            this.partyBreakOutDataGrid.Columns.Insert(columnCount, commodityPercentageColumn);
            columnCount++;

            LorraniaDataGridPercentColumn markUpPercentageColumn = new LorraniaDataGridPercentColumn();
            // The flag stays false when the current division has no DivisionParameter.
            bool useMarkup = false;
            if (UserContext.CurrentDivision.DivisionParameter != null)
            {
                // The flag is true only when UseMarkup has a value and that value is true. A null
                // UseMarkup gives false through GetValueOrDefault.
                useMarkup = UserContext.CurrentDivision.DivisionParameter.UseMarkup.GetValueOrDefault() && UserContext.CurrentDivision.DivisionParameter.UseMarkup.HasValue;
            }

            // Only the header text depends on the flag. The column binds to MarkupPercentage
            // whether it is titled markup or margin.
            if (useMarkup)
            {
                markUpPercentageColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "MarkupPercentage"));
            }
            else
            {
                markUpPercentageColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "MarginPercentage"));
            }
            // One of the three editable columns. Edits go to the BreakOut row objects built in
            // LoadPartyBreakOutDataGridData.
            markUpPercentageColumn.ColumnMode = ColumnMode.ReadWrite;
            markUpPercentageColumn.Binding = new Binding("MarkupPercentage");
            markUpPercentageColumn.Width = DataGridLength.Auto;
            this.partyBreakOutDataGrid.Columns.Insert(columnCount, markUpPercentageColumn);
            columnCount++;

            LorraniaDataGridCurrencyColumn sellPriceColumn = new LorraniaDataGridCurrencyColumn();
            sellPriceColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "SellPrice"));
            sellPriceColumn.ColumnMode = ColumnMode.ReadWrite;
            sellPriceColumn.Binding = new Binding("SellPrice");
            sellPriceColumn.Width = DataGridLength.Auto;
            this.partyBreakOutDataGrid.Columns.Insert(columnCount, sellPriceColumn);
            columnCount++;

            LorraniaDataGridCurrencyColumn mSRPColumn = new LorraniaDataGridCurrencyColumn();
            mSRPColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "MSRP"));
            mSRPColumn.ColumnMode = ColumnMode.ReadWrite;
            mSRPColumn.Binding = new Binding("MSRP");
            mSRPColumn.Width = DataGridLength.Auto;
            this.partyBreakOutDataGrid.Columns.Insert(columnCount, mSRPColumn);
            columnCount++;

            // Runs last, once all seven columns exist.
            this.partyBreakOutDataGrid.LoadUserPreferences();
        }
        #endregion

        #region Save Method
        /// <summary>
        /// CorrectSaveData
        /// </summary>
        protected override void CorrectSaveData()
        {
           // Replaces the working data with whatever CopyfromItemVendor returns for the selected
           // source and the current target. _itemVendor is the last combo selection and is null if
           // none was made.
           this.ItemVendor=
                ItemVerdorCopyPrices.CopyfromItemVendor(_itemVendor, this.ItemVendor);
        }

        protected override bool SaveData()
        {
            // No persistence happens here. The method only marks the dialog result OK and reports
            // success, so the copied vendor stays in WorkingData for the caller.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            return true;
        }

      
        #endregion

        #region Event Method

        /// <summary>
        /// FromVendorComboBox_Changed
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void FromVendorComboBox_Changed(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // An `as` cast gives null for a cleared or non-ItemVendor selection. The reload then
            // empties the grid while keeping its columns.
            _itemVendor = this.fromVendorComboBox.ComboBox.SelectedItem as ItemVendor;
            LoadPartyBreakOutDataGridData();
        }

        #endregion

    }

    #endregion
}

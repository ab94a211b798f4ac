/*
 * Edits one RouterWorkCenter record, a material line of a router, in a maintenance dialog.
 * Initialize gets the managers. CreateData builds a new record from the current item, or GetData
 * reloads an existing one. LoadControlsData fills the sequence, supplier and unit-of-measure
 * lists, and SetBinding ties the controls to the record. SaveData writes the record inside a
 * transaction and then logs the activity. The IsProcessing flag is shared by the loaders, the
 * selection handler and Recalculate, so that handlers do nothing while another step holds it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Collections.ObjectModel;

using Lorrania.Controls;
using Lorrania.Client.Controls;
using Lorrania.BusinessObjects;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.WorkOrders.Service;
using Lorrania.Resources;
using Lorrania.Persistence;
using Lorrania.Client.UIManager;
using Lorrania.Services.Cache;
using Lorrania.Services;
using Lorrania.Client.Log;
using Lorrania.Client.Util;
using Lorrania.BusinessObjects.Enums;

namespace Lorrania.WorkOrders
{
    /// <summary>
    /// Interaction logic for RouterBOMMaterialDetail.xaml
    /// </summary>
    public partial class RouterBOMMaterialDetail : LorraniaMaintenanceDialogUserControl
    {
        #region Manager
        /// <summary>
        /// The managers stay null until Initialize runs; GetData and SaveData check them before
        /// use.
        /// </summary>
        private IItemManager _itemManager;
        private IPartyManager _partyManager;
        private IRouterWorkCenterManager _routerWorkCenterManager;
        private IRouterManager _routerManager;
        #endregion

        #region Open Data
        /// <summary>
        /// Open router
        /// </summary>
        private Router _router;

        /// <summary>
        /// Open item
        /// </summary>
        private Item _item;
        #endregion

        #region Properties
        /// <summary>
        /// RouterWorkCenter
        /// </summary>
        private RouterWorkCenter RouterWorkCenter
        {
            // The cast gives null when WorkingData is unset or of another type. Most methods below
            // dereference it without a check, so they depend on it having been set by CreateData
            // or GetData.
            get { return this.WorkingData as RouterWorkCenter; }
            set { this.WorkingData = value; }
        }
        #endregion

        #region Constructor
        public RouterBOMMaterialDetail()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The record goes into EditData before InitializeComponent. The router and item are only
        /// stored here. The item may be null, in which case CorrectOpenData fills it from the
        /// record.
        /// </summary>
        public RouterBOMMaterialDetail(RouterWorkCenter routerWorkCenter, Router router, Item currentItem)
        {
            this.EditData = routerWorkCenter;
            _router = router;
            _item = currentItem;

            InitializeComponent();
        }
        #endregion

        #region Override Method

        /// <summary>
        /// The module and permission codes are assigned before base.Initialize runs, so they are
        /// already in place while it executes.
        /// </summary>
        public override void Initialize()
        {
            _itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();
            _partyManager = ManagerFactory.GetInstance().GetManager<IPartyManager>();
            _routerWorkCenterManager = ManagerFactory.GetInstance().GetManager<IRouterWorkCenterManager>();
            _routerManager = ManagerFactory.GetInstance().GetManager<IRouterManager>();

            this.MaintenanceModuleCode = "500";
            this.MaintenanceModulePermissionCode = "500001";
            base.Initialize();
        }

        protected override void CorrectOpenData()
        {
            // The item is reloaded by id only when none was passed in and the record has one. If
            // both are null, _item stays null, and CreateData would then fail on _item.Id.
            if (_item == null && this.RouterWorkCenter.Item != null)
            {
                _item = _itemManager.FindById(this.RouterWorkCenter.Item.Id);
            }
        }

        protected override void LoadControlsData()
        {
            LoadSequenceNumberComboBoxData();
            LoadSupplierComboBoxData();
            LoadUnitOfMeasureSetComboBoxData();

            base.LoadControlsData();
        }

        #region Load Sequence Number
        /// <summary>
        /// Raising IsProcessing makes SequenceNumberComboBox_SelectionChanged ignore the selection
        /// changes caused by replacing ItemsSource.
        /// </summary>
        private void LoadSequenceNumberComboBoxData()
        {
            this.IsProcessing = true;

            // Clearing first means a missing router, or a null result, leaves an empty list
            // instead of rows from an earlier load.
            sequenceNumberComboBox.ItemsSource = null;

            if (_router != null)
            {
                List<RouterWorkCenter> routerWorkCenters = _routerWorkCenterManager.FindByRouterId(_router.Id, FindByRouterTypeId.Details);

                if (routerWorkCenters != null)
                {
                    sequenceNumberComboBox.ItemsSource = new ObservableCollection<RouterWorkCenter>(routerWorkCenters);
                }
            }

            SetupSequenceNumberComboBox();

            this.IsProcessing = false;
        }

        /// <summary>
        /// The closed box shows WorkCenterName, while the drop-down grid shows SequenceNumber and
        /// WorkCenter.Description. The columns are cleared before being rebuilt, so repeated loads
        /// do not add duplicate columns.
        /// </summary>
        private void SetupSequenceNumberComboBox()
        {
            sequenceNumberComboBox.DisplayMemberPath = "WorkCenterName";

            sequenceNumberComboBox.Columns.Clear();

            int columnCount = 0;

            LorraniaDataGridTextColumn workCenterSequenceColumn = new LorraniaDataGridTextColumn();
            workCenterSequenceColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "SequenceNumber"));
            workCenterSequenceColumn.ColumnMode = ColumnMode.FillCell;
            workCenterSequenceColumn.Binding = new System.Windows.Data.Binding("SequenceNumber");
            workCenterSequenceColumn.Width = DataGridLength.Auto;
            sequenceNumberComboBox.Columns.Insert(columnCount, workCenterSequenceColumn);
            columnCount++;

            LorraniaDataGridTextColumn workCenterColumn = new LorraniaDataGridTextColumn();
            workCenterColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "WorkCenter"));
            workCenterColumn.ColumnMode = ColumnMode.FillCell;
            workCenterColumn.Binding = new System.Windows.Data.Binding("WorkCenter.Description");
            workCenterColumn.Width = DataGridLength.Auto;
            sequenceNumberComboBox.Columns.Insert(columnCount, workCenterColumn);
            columnCount++;
        }

        /// <summary>
        /// Only the SequenceNumber of the chosen row is copied into the edited record. The record
        /// keeps its own identity and its other fields.
        /// </summary>
        private void SequenceNumberComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.IsProcessing) return;

            RouterWorkCenter routerWorkCenter = sequenceNumberComboBox.SelectedItem as RouterWorkCenter;

            this.RouterWorkCenter.SequenceNumber = routerWorkCenter.SequenceNumber;

            ChangeEditStatus();
        }
        #endregion
        
        #region Load Other Data
        /// <summary>
        /// Suppliers come from the cached party list for the current division, are shown by Name,
        /// and are sorted by Name in ascending order.
        /// </summary>
        private void LoadSupplierComboBoxData()
        {
            this.IsProcessing = true;

            GenericUtil<Party>.LoadSupplierComboBoxCachedData(CachedData.PartyFromCurrentDivisionList, new ComboBox[] { supplierComboBox.ComboBox });

            supplierComboBox.ComboBox.DisplayMemberPath = "Name";

            supplierComboBox.ComboBox.Sort(
                                        "Name",
                                        System.ComponentModel.ListSortDirection.Ascending);

            this.IsProcessing = false;
        }

        /// <summary>
        /// Unit-of-measure sets come from their cached list, shown and sorted by Name.
        /// ValidateSaveData later requires one to be selected.
        /// </summary>
        private void LoadUnitOfMeasureSetComboBoxData()
        {
            this.IsProcessing = true;

            GenericUtil<UnitOfMeasureSet>.LoadComboBoxCachedData(CachedData.UnitOfMeasureSetList, new ComboBox[] { unitOfMeasureSetComboBox.ComboBox });

            unitOfMeasureSetComboBox.ComboBox.DisplayMemberPath = "Name";

            unitOfMeasureSetComboBox.ComboBox.Sort(
                                        "Name",
                                        System.ComponentModel.ListSortDirection.Ascending);

            this.IsProcessing = false;
        }
        #endregion

        /// <summary>
        /// Create data
        /// </summary>
        protected override void CreateData()
        {
            // A fresh copy of the item is fetched by id before being copied into the new record.
            // The defaults below are set after CopyFromItem, so they take effect whatever
            // CopyFromItem put into those same fields.
            this.RouterWorkCenter = new RouterWorkCenter();

            Item currentItem = _itemManager.FindById(_item.Id);
            this.RouterWorkCenter.Item = currentItem;
            this.RouterWorkCenter.CopyFromItem(currentItem);

            this.RouterWorkCenter.AgainstGrain = false;
            this.RouterWorkCenter.CertificationsRequired = false;
            this.RouterWorkCenter.MinutesPerPart = 0;
            this.RouterWorkCenter.Nestable = false;
            // A null Pull on the item becomes false, so the pull checkbox always starts as true or
            // false, never null.
            if (currentItem.Pull.HasValue)
            {
                this.RouterWorkCenter.SetStatusToPullFromInventory = currentItem.Pull;
            }
            else
            {
                this.RouterWorkCenter.SetStatusToPullFromInventory = false;
            }
            this.RouterWorkCenter.UseExactMaterialCalculation = false;
            // A new line starts as one part per blank, one part required and a quantity of one,
            // with zero setup time.
            this.RouterWorkCenter.PartsPerBlank = 1;
            this.RouterWorkCenter.PartsRequired = 1;
            this.RouterWorkCenter.QuantityRequired = 1;
            this.RouterWorkCenter.SetupTime = 0;

            // The supplier is loaded by the item's party id only when the item has a party;
            // otherwise it is left unset.
            if (currentItem.Party != null)
            {
                this.RouterWorkCenter.Supplier = _partyManager.FindById(currentItem.Party.Id);
            }
        }

        protected override void LoadControlsDataForCreateNew()
        {

        }

        protected override void SetBinding()
        {
            // This binding is one-way, so the extended part number is shown from the item but
            // never written back from the text box.
            Binding partNumberExtendBinding = new Binding("Item.PartNumberExtend");
            partNumberExtendBinding.Mode = BindingMode.OneWay;


            againstGrainCheckBox.SetBinding(LorraniaCheckBox.IsCheckedProperty, "AgainstGrain");
            blankLengthTextBox.SetBinding(LorraniaMeasureTextBox.ValueProperty, "BlankLength");
            blankWidthTextBox.SetBinding(LorraniaMeasureTextBox.ValueProperty, "BlankWidth");
            certificationsRequiredCheckBox.SetBinding(LorraniaCheckBox.IsCheckedProperty, "CertificationsRequired");
            colorTextBox.SetBinding(LorraniaTextBox.TextProperty, "Color");
            commentTextBox.SetBinding(LorraniaTextBox.TextProperty, "Comment");
            daysOutTextBox.SetBinding(LorraniaIntegerQuantityTextBox.ValueProperty, "DaysOut");
            descriptionTextBox.SetBinding(LorraniaTextBox.TextProperty, "Item.Description");
            drawingNumberTextBox.SetBinding(LorraniaTextBox.TextProperty, "DrawingNumber");
            leadTimeTextBox.SetBinding(LorraniaIntegerQuantityTextBox.ValueProperty, "LeadTime");
            markNumberTextBox.SetBinding(LorraniaTextBox.TextProperty, "MarkNumber");
            nestableGrainCheckBox.SetBinding(LorraniaCheckBox.IsCheckedProperty, "Nestable");
            overagePercentageTextBox.SetBinding(LorraniaFactorTextBox.ValueProperty, "OveragePercentage");
            partLengthTextBox.SetBinding(LorraniaMeasureTextBox.ValueProperty, "PartLength");
            partNumberExtendTextBox.SetBinding(LorraniaTextBox.TextProperty, partNumberExtendBinding);
            partsPerBlankTextBox.SetBinding(LorraniaQuantityTextBox.ValueProperty, "PartsPerBlank");
            partsRequiredTextBox.SetBinding(LorraniaQuantityTextBox.ValueProperty, "PartsRequired");
            partWidthTextBox.SetBinding(LorraniaMeasureTextBox.ValueProperty, "PartWidth");
            pullCheckBox.SetBinding(LorraniaCheckBox.IsCheckedProperty, "SetStatusToPullFromInventory");
            safetyStockLengthTextBox.SetBinding(LorraniaMeasureTextBox.ValueProperty, "SafetyStockLength");
            safetyStockWidthTextBox.SetBinding(LorraniaMeasureTextBox.ValueProperty, "SafetyStockWidth");
            stockLengthTextBox.SetBinding(LorraniaMeasureTextBox.ValueProperty, "StockLength");
            stockWidthTextBox.SetBinding(LorraniaMeasureTextBox.ValueProperty, "StockWidth");
            supplierComboBox.ComboBox.SetBinding(LorraniaMultiColumnComboBox.SelectedItemProperty, "Party");
            thicknessTextBox.SetBinding(LorraniaMeasureTextBox.ValueProperty, "Thickness");
            toleranceTextBox.SetBinding(LorraniaMeasureTextBox.ValueProperty, "Tolerance");
            unitOfMeasureSetComboBox.ComboBox.SetBinding(ComboBox.SelectedItemProperty, "UnitOfMeasureSet");
            useExactMaterialCalculationCheckBox.SetBinding(LorraniaCheckBox.IsCheckedProperty, "UseExactMaterialCalculation");
            weightFactorTextBox.SetBinding(LorraniaFactorTextBox.ValueProperty, "WeightFactor");
            // This box binds to PartsPerBlank, the same property as partsPerBlankTextBox, so both
            // boxes show and edit one value.
            calculationPartsPerBlankTextBox.SetBinding(LorraniaQuantityTextBox.ValueProperty, "PartsPerBlank");
            partsPerBlankScarpPercentageTextBox.SetBinding(LorraniaPercentTextBox.ValueProperty, "PartsPerBlankScrapPercentage");
            stockPiecesTextBox.SetBinding(LorraniaIntegerQuantityTextBox.ValueProperty, "StockPieces");
            stockPiecesScrapPercentageTextBox.SetBinding(LorraniaPercentTextBox.ValueProperty, "StockPiecesScrapPercentage");

            // The item summary control is filled only when an item is known.
            if (_item != null)
            {
                this.itemBasicControl.CurrentItem = _item;
                this.itemBasicControl.RefreshContent();
            }

            // This selects the first list row whose SequenceNumber equals the record's. If no row
            // matches, the box is left without a selection. For example, with record sequence 20
            // and rows 10, 20, 30, index 1 is selected.
            for (int i = 0; i < sequenceNumberComboBox.Items.Count; i++)
            {
                RouterWorkCenter currentRouterWorkCenter = sequenceNumberComboBox.Items[i] as RouterWorkCenter;

                if (currentRouterWorkCenter.SequenceNumber == this.RouterWorkCenter.SequenceNumber)
                {
                    sequenceNumberComboBox.SelectedIndex = i;

                    break;
                }
            }
        }

        protected override void SetupControlsForCreateNew()
        {
            
        }

        /// <summary>
        /// Outside edit mode, Save and Reset are disabled. In edit mode they follow
        /// ModifyPrivilege, and any value other than true disables them.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            if (this.IsEdit == false)
            {
                this.saveButton.IsEnabled = false;
                this.resetButton.IsEnabled = false;
            }
            else
            {
                this.saveButton.IsEnabled = this.MaintenancePermission.ModifyPrivilege == true ? true : false;
                this.resetButton.IsEnabled = this.MaintenancePermission.ModifyPrivilege == true ? true : false;
            }
        }

        /// <summary>
        /// Only existing records are reloaded from the manager by id. A new record, a record of
        /// another type or null gives a null result.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase returnData = null;

            RouterWorkCenter openData = existData as RouterWorkCenter;

            if (openData != null && openData.IsNew == false && _routerWorkCenterManager != null)
            {
                returnData = _routerWorkCenterManager.FindById(openData.Id);
            }

            return returnData;
        }

        protected override void LoadControlsDataForOpenExist()
        {
            
        }

        protected override void SetupControlsForOpenExist()
        {
            
        }



        /// <summary>
        /// The save goes ahead only if the user confirms the message box.
        /// </summary>
        protected override bool ConfirmSave()
        {
            return UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("Common", "SaveConfirmationDialogMessage"));
        }

        #region Save
        /// <summary>
        /// Saving runs in two stages: the record is written inside a transaction, then an activity
        /// log entry is written. A failure in the first stage returns false. A failure in the
        /// second stage is only reported.
        /// </summary>
        protected override bool SaveData()
        {
            if (this.RouterWorkCenter != null && _routerManager != null && _routerWorkCenterManager != null)
            {
                this.IsProcessing = true;

                // The part number is captured before saving so that it can be written to the
                // activity log; it is empty when the record has no item.
                string tempPartNumber = string.Empty;
                if (this.RouterWorkCenter.Item != null)
                {
                    tempPartNumber = this.RouterWorkCenter.Item.PartNumber;
                }

                try
                {
                    // New records are attached to a freshly loaded copy of the open router before
                    // being saved.
                    if (this.RouterWorkCenter.IsNew == true)
                    {
                        this.RouterWorkCenter.MasterRouter = _routerManager.FindById(_router.Id);
                    }

                    // transaction.Complete runs only after Save returns. An exception skips it,
                    // shows the error and returns false, and the finally block resets IsProcessing
                    // on both paths.
                    using (LorraniaTransaction transaction = new LorraniaTransaction())
                    {
                        _routerWorkCenterManager.Save(this.RouterWorkCenter);

                        transaction.Complete();
                    }
                }
                catch (Exception exception)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", exception.ToString()));
                    this.IsProcessing = false;
                    return false;
                }
                finally
                {
                    this.IsProcessing = false;
                }

                // Save Activity Log
                ActivityLog activityLog = LogActivity.CreatedBasicLog("049", string.Empty, string.Empty, tempPartNumber);
                // The log entry is linked to the open router by its id.
                activityLog.RouterFK = _router.Id;

                try
                {
                    // If the log cannot be saved, an error is shown but the method still goes on
                    // to return true, because the record itself has already been saved.
                    LogActivity.SaveActivityLog(activityLog);
                }
                catch (Exception exception)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveActivityLogsErrorDialogMessage", exception.ToString()));
                }
            }

            // Leaving edit mode here makes SetMainButtonsStatus disable Save and Reset.
            this.IsEdit = false;

            return true;
        }

        /// <summary>
        /// The only check before saving is that a unit-of-measure set is selected; if none is, a
        /// warning is shown and focus moves to that box.
        /// </summary>
        protected override bool ValidateSaveData()
        {
            if (unitOfMeasureSetComboBox.ComboBox.SelectedItem == null)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnitOfMeasureSetBlankValidationDialogMessage"));
                unitOfMeasureSetComboBox.Focus();

                return false;
            }

            return true;
        }
        #endregion

        /// <summary>
        /// The record is reloaded by the id of WorkingData rather than the workingData argument, so
        /// the caller receives the saved state. If no record is open, the result is null.
        /// </summary>
        protected override BusinessEntityBase GetReturnData(BusinessEntityBase workingData)
        {
            RouterWorkCenter returnData = null;

            if (_routerManager != null)
            {
                RouterWorkCenter openData = this.WorkingData as RouterWorkCenter;

                if (openData != null)
                {
                    returnData = _routerWorkCenterManager.FindById(openData.Id);
                }
            }

            return returnData;
        }
        #endregion

        #region Click Event
        private void CalculateBlankSizeButton_Click(object sender, RoutedEventArgs e)
        {
            CalculateBlankSize();
        }

        /// <summary>
        /// Calculate Blank Size
        /// </summary>
        private void CalculateBlankSize()
        {
            // This needs both part width and part length. The dialog receives them and fills the
            // three ref values. The record changes only when all three come back non-null;
            // otherwise it stays as it was.
            if (this.RouterWorkCenter.PartWidth != null && this.RouterWorkCenter.PartLength != null)
            {
                decimal? blankWidth = null;
                decimal? blankLength = null;
                int? partsPerBlank = null;

                UIManager.UIManager.ShowBlankSizeSearchDialog(this.RouterWorkCenter.PartWidth.Value, this.RouterWorkCenter.PartLength.Value, ref blankWidth, ref blankLength, ref partsPerBlank);

                if (blankWidth != null && blankLength != null && partsPerBlank != null)
                {
                    this.RouterWorkCenter.BlankWidth = blankWidth;
                    this.RouterWorkCenter.BlankLength = blankLength;
                    // The whole-number parts-per-blank becomes a decimal for the record; for
                    // example, 4 is stored as 4m.
                    this.RouterWorkCenter.PartsPerBlank = partsPerBlank == null ? (decimal?)null : (decimal)partsPerBlank;

                    ChangeEditStatus();
                }
            }
        }

        private void SearchStockSizeButton_Click(object sender, RoutedEventArgs e)
        {
            SearchStockSize();
        }

        /// <summary>
        /// Search Stock Size
        /// </summary>
        private void SearchStockSize()
        {
            // Without a part number on the record's item, the stock-size search is not opened at
            // all.
            string partNumber = string.Empty;
            if (this.RouterWorkCenter.Item != null)
            {
                partNumber = this.RouterWorkCenter.Item.PartNumber;
            }

            if (partNumber == string.Empty)
            {
                return;
            }

            // The dialog receives the part number, blank size, safety-stock size and parts per
            // blank. If it returns an item, that item replaces the record's item, and its fields
            // are copied in.
            Item returnItem = UIManager.UIManager.ShowStockSizeSearchDialog(partNumber, this.RouterWorkCenter.BlankWidth, this.RouterWorkCenter.BlankLength, this.RouterWorkCenter.SafetyStockWidth, this.RouterWorkCenter.SafetyStockLength, this.RouterWorkCenter.PartsPerBlank);
            if (returnItem != null)
            {
                this.RouterWorkCenter.Item = returnItem;
                this.RouterWorkCenter.CopyFromItem(returnItem);

                ChangeEditStatus();
            }
        }
        #endregion

        #region Textbox Event
        /// <summary>
        /// Every value change in a bound calculation box recalculates the derived figures and then
        /// marks the dialog as edited.
        /// </summary>
        private void CalculateTextBox_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            Recalculate(true);

            ChangeEditStatus();
        }

        /// <summary>
        /// Recalculate
        /// </summary>
        private void Recalculate(bool needValidation)
        {
            // Returning while IsProcessing is set means value changes raised during a load, or
            // during a recalculation already in progress, start no nested recalculation.
            if (this.IsProcessing == true)
            {
                return;
            }

            this.IsProcessing = true;

            // QuantityRequired mirrors PartsRequired, with null treated as 0. For example, 12
            // parts required gives QuantityRequired 12, and an empty box gives 0.
            decimal quantityRequired = 0;

            if (this.RouterWorkCenter.PartsRequired != null)
            {
                quantityRequired = this.RouterWorkCenter.PartsRequired.Value;
            }

            this.RouterWorkCenter.QuantityRequired = quantityRequired;

            // The derived values are computed in this order, and each result is stored on the
            // record before the next Calculate method is called.
            this.RouterWorkCenter.StockPieces = this.RouterWorkCenter.CalculateStockPieces();
            this.RouterWorkCenter.PartsPerBlankScrapPercentage = this.RouterWorkCenter.CalculatePartsPerBlankScrapPercentage();
            this.RouterWorkCenter.PieceWeight = this.RouterWorkCenter.CalculateStockPiecesWeight();
            this.RouterWorkCenter.StockPiecesScrapPercentage = this.RouterWorkCenter.CalculateStockPiecesScrapPercentage();

            this.IsProcessing = false;
        }
        #endregion

        /// <summary>
        /// Add part number into inventory and update stock size
        /// </summary>
        private void AddItemButton_Click(object sender, RoutedEventArgs e)
        {
            // The quick-add dialog starts from the open item. A returned item replaces the
            // record's item, and its fields are copied into the record just as a stock-size search
            // does.
            Item returnItem = UIManager.UIManager.ShowItemStockSizeQuickAddDialog(_item);

            if (returnItem != null)
            {
                this.RouterWorkCenter.Item = returnItem;
                this.RouterWorkCenter.CopyFromItem(returnItem);

                ChangeEditStatus();
            }
        }

        /// <summary>
        /// View Inventory
        /// </summary>
        private void ViewInventoryButton_Click(object sender, RoutedEventArgs e)
        {
            // The inventory screen opens in view mode with a freshly loaded copy of the open item;
            // nothing happens when no item is open.
            if (_item != null)
            {
                UIManager.UIManager.ShowInventoryAdjustment(new InventoryParameter() { Item = _itemManager.FindById(_item.Id) }, FileMode.View);
            }
        }
    }
}

/*
 * A WPF maintenance dialog for creating or editing one outside-processing step (a
 * RouterWorkCenter) in a router's bill of materials. Initialize gets the managers and sets the
 * module and permission codes. LoadControlsData fills the sequence, supplier and unit-of-measure
 * combo boxes. CreateData builds a new entry from the current item's defaults, and SetBinding ties
 * the controls to that entry. SaveData writes it in a transaction and logs the activity, and
 * GetReturnData reloads it by Id. The shared IsProcessing flag is raised while combo boxes are
 * filled in code, so the selection handler ignores those changes.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.Log;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Persistence;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.WorkOrders.Service;

namespace Lorrania.WorkOrders
{
    /// <summary>
    /// RouterBOMOutsideProcessingDetail.xaml 的互動邏輯
    /// </summary>
    public partial class RouterBOMOutsideProcessingDetail : LorraniaMaintenanceDialogUserControl
    {
        /// <summary>
        /// Resolved from ManagerFactory in Initialize, so they stay null until that runs.
        /// </summary>
        private IItemManager _itemManager;
        private IPartyManager _partyManager;
        private IRouterManager _routerManager;
        private IRouterWorkCenterManager _routerWorkCenterManager;

        /// <summary>
        /// Set only by the five-argument constructor. CreateData reads _item.Id and SaveData reads
        /// _router.Id, so creating and saving depend on that constructor.
        /// </summary>
        private Item _item;
        private Router _router;

        /// <summary>
        /// Typed view over the base WorkingData. The getter yields null when WorkingData holds
        /// another type, and the setter writes through, so assigning it in CreateData replaces the
        /// working data.
        /// </summary>
        private RouterWorkCenter RouterWorkCenter
        {
            get { return this.WorkingData as RouterWorkCenter; }
            set { this.WorkingData = value; }
        }

        #region Private Members

        /// <summary>
        /// Optional part size supplied by the caller; CreateData copies each one only when it has a
        /// value.
        /// </summary>
        private decimal? _partLength = null;
        private decimal? _partWidth = null;

        #endregion

        #region Init

        public RouterBOMOutsideProcessingDetail()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The given routerWorkCenter becomes the base EditData, and the router, item and part
        /// sizes are kept for the later load, create and save steps.
        /// </summary>
        public RouterBOMOutsideProcessingDetail(RouterWorkCenter routerWorkCenter, Router router, Item currentItem, decimal? partLength, decimal? partWidth)
        {
            this.EditData = routerWorkCenter;
            _router = router;
            _item = currentItem;
            _partLength = partLength;
            _partWidth = partWidth;
            this.InitializeComponent();
        }

        public override void Initialize()
        {
            // Managers and both codes are assigned before base.Initialize is called, so they are
            // already set when the base implementation runs.
            _itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();
            _partyManager = ManagerFactory.GetInstance().GetManager<IPartyManager>();
            _routerWorkCenterManager = ManagerFactory.GetInstance().GetManager<IRouterWorkCenterManager>();
            _routerManager = ManagerFactory.GetInstance().GetManager<IRouterManager>();

            this.MaintenanceModuleCode = "500";
            this.MaintenanceModulePermissionCode = "500001";

            base.Initialize();
        }

        #endregion

        #region Load Data

        protected override void LoadControlsData()
        {
            this.LoadSequenceNumberComboBoxData();
            this.LoadSupplierComboBoxData();
            this.LoadUnitOfMeasureSetComboBoxData();

            base.LoadControlsData();
        }

        /// <summary>
        /// IsProcessing is true while ItemsSource is replaced, so
        /// SequenceNumberComboBox_SelectionChanged ignores the change. The list holds only the
        /// router's outside-processing work centers. When _router is null or the lookup returns
        /// null, the box stays empty, but its columns are still set up.
        /// </summary>
        private void LoadSequenceNumberComboBoxData()
        {
            this.IsProcessing = true;

            this.sequenceNumberComboBox.ItemsSource = null;

            if (_router != null)
            {
                var routerWorkCenters = _routerWorkCenterManager.FindByRouterId(_router.Id, Lorrania.BusinessObjects.Enums.FindByRouterTypeId.OnlyOutSideProcessing);

                if (routerWorkCenters != null)
                {
                    this.sequenceNumberComboBox.ItemsSource = new ObservableCollection<RouterWorkCenter>(routerWorkCenters);
                }
            }

            this.SetupSequenceNumberComboBox();

            this.IsProcessing = false;
        }

        /// <summary>
        /// The drop-down shows two columns, SequenceNumber and WorkCenter.Description, while the
        /// closed box shows WorkCenterName. The counter i places the columns at index 0, then 1.
        /// </summary>
        private void SetupSequenceNumberComboBox()
        {
            this.sequenceNumberComboBox.DisplayMemberPath = "WorkCenterName";

            this.sequenceNumberComboBox.Columns.Clear();

            int i = 0;

            var lorraniaDataGridSequenceNumberTextColumn = new LorraniaDataGridTextColumn();
            lorraniaDataGridSequenceNumberTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "SequenceNumber"));
            lorraniaDataGridSequenceNumberTextColumn.ColumnMode = ColumnMode.Custom;
            lorraniaDataGridSequenceNumberTextColumn.Binding = new Binding("SequenceNumber");
            lorraniaDataGridSequenceNumberTextColumn.Width = DataGridLength.Auto;
            this.sequenceNumberComboBox.Columns.Insert(i, lorraniaDataGridSequenceNumberTextColumn);
            i++;

            var lorraniaDataGridWorkCenterTextColumn = new LorraniaDataGridTextColumn();
            lorraniaDataGridWorkCenterTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "WorkCenter"));
            lorraniaDataGridWorkCenterTextColumn.ColumnMode = ColumnMode.Custom;
            lorraniaDataGridWorkCenterTextColumn.Binding = new Binding("WorkCenter.Description");
            lorraniaDataGridWorkCenterTextColumn.Width = DataGridLength.Auto;
            this.sequenceNumberComboBox.Columns.Insert(i, lorraniaDataGridWorkCenterTextColumn);
            i++;
        }

        /// <summary>
        /// Copies only the chosen entry's SequenceNumber onto the edited entity rather than
        /// replacing the entity, then marks the dialog as changed.
        /// </summary>
        private void SequenceNumberComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.IsProcessing)
                return;

            var workCenter = sequenceNumberComboBox.SelectedItem as RouterWorkCenter;
            RouterWorkCenter.SequenceNumber = workCenter.SequenceNumber;

            this.ChangeEditStatus();
        }

        private void LoadSupplierComboBoxData()
        {
            this.IsProcessing = true;

            // Suppliers come from the cached party list for the current division, sorted ascending
            // by Name.
            GenericUtil<Party>.LoadSupplierComboBoxCachedData(CachedData.PartyFromCurrentDivisionList, new ComboBox[] { supplierComboBox.ComboBox });
            supplierComboBox.ComboBox.DisplayMemberPath = "Name";
            supplierComboBox.ComboBox.Sort("Name", System.ComponentModel.ListSortDirection.Ascending);

            this.IsProcessing = false;
        }

        private void LoadUnitOfMeasureSetComboBoxData()
        {
            this.IsProcessing = true;

            GenericUtil<UnitOfMeasureSet>.LoadComboBoxCachedData(CachedData.UnitOfMeasureSetList, new ComboBox[] { unitOfMeasureSetComboBox.ComboBox });
            unitOfMeasureSetComboBox.ComboBox.DisplayMemberPath = "Name";
            unitOfMeasureSetComboBox.ComboBox.Sort("Name", System.ComponentModel.ListSortDirection.Ascending);

            this.IsProcessing = false;
        }

        #endregion

        #region Create

        /// <summary>
        /// The item is fetched again by Id rather than using _item directly, and CopyFromItem fills
        /// the entry from it. The lines after that overwrite these defaults: counts of 1, zero
        /// setup time and minutes, and false flags. Part length and width take the caller's values
        /// only when they were given; otherwise whatever CopyFromItem set remains. The supplier is
        /// fetched by the item's Party Id only when the item has a party.
        /// </summary>
        protected override void CreateData()
        {
            RouterWorkCenter = new RouterWorkCenter();
            Item routerWorkCenterItem = _itemManager.FindById(_item.Id);
            RouterWorkCenter.Item = routerWorkCenterItem;
            RouterWorkCenter.CopyFromItem(routerWorkCenterItem);
            RouterWorkCenter.AgainstGrain = false;
            RouterWorkCenter.CertificationsRequired = false;
            RouterWorkCenter.MinutesPerPart = 0;
            RouterWorkCenter.PartsPerBlank = 1;
            RouterWorkCenter.PartsRequired = 1;
            RouterWorkCenter.QuantityRequired = 1;
            if (this._partLength.HasValue)
                RouterWorkCenter.PartLength = this._partLength.Value;
            if (this._partWidth.HasValue)
                RouterWorkCenter.PartWidth = this._partWidth.Value;
            RouterWorkCenter.SetupTime = 0;
            RouterWorkCenter.SetStatusToPullFromInventory = false;

            if (routerWorkCenterItem.Party != null)
            {
                RouterWorkCenter.Supplier = _partyManager.FindById(routerWorkCenterItem.Party.Id);
            }
        }

        protected override void LoadControlsDataForCreateNew()
        {
        }

        protected override void SetBinding()
        {
            // One-way, so the extended part number is shown but never written back to the entity.
            Binding partNumberExtendBinding = new Binding("Item.PartNumberExtend");
            partNumberExtendBinding.Mode = BindingMode.OneWay;

            this.daysOutTextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "DaysOut");
            this.descriptionTextBox.SetBinding(TextBox.TextProperty, "Item.Description");
            this.doubleSidedCheckBox.SetBinding(CheckBox.IsCheckedProperty, "DoubleSided");
            this.certificationsRequiredCheckBox.SetBinding(CheckBox.IsCheckedProperty, "CertificationsRequired");
            this.commentTextBox.SetBinding(TextBox.TextProperty, "Comment");
            this.overagePercentageTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "OveragePercentage");
            this.partLengthTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "PartLength");
            this.partNumberExtendTextBox.SetBinding(TextBox.TextProperty, partNumberExtendBinding);
            this.partWidthTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "PartWidth");
            this.priceTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "Price");
            this.squareInchesOrLbsEstimateTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "SquareInchesOrLbsEstimate");
            this.supplierComboBox.ComboBox.SetBinding(ComboBox.SelectedItemProperty, "Party");
            this.unitOfMeasureSetComboBox.ComboBox.SetBinding(ComboBox.SelectedItemProperty, "UnitOfMeasureSet");

            // After binding, any control whose bound value is null gets a default. For example, if
            // PartLength is null and the item's StockLength is 48, the length box shows 48.
            if (this.doubleSidedCheckBox.IsChecked == null)
            {
                this.doubleSidedCheckBox.IsChecked = false;
            }

            if (this.partLengthTextBox.Value == null)
            {
                this.partLengthTextBox.Value = this.RouterWorkCenter.Item.StockLength;
            }

            if (this.partWidthTextBox.Value == null)
            {
                this.partWidthTextBox.Value = this.RouterWorkCenter.Item.StockWidth;
            }

            // Selects the first combo entry whose SequenceNumber matches the edited entity's; with
            // no match, nothing is selected. If IsProcessing is false at this point, the selection
            // raises SequenceNumberComboBox_SelectionChanged, which writes the same number back
            // and calls ChangeEditStatus.
            for( int i = 0; i < this.sequenceNumberComboBox.Items.Count; i++ )
            {
                RouterWorkCenter routerWorkCenter = this.sequenceNumberComboBox.Items[i] as RouterWorkCenter;
                
                if (routerWorkCenter.SequenceNumber == this.RouterWorkCenter.SequenceNumber)
                {
                    this.sequenceNumberComboBox.SelectedIndex = i;
                    return;
                }
            }
        }

        protected override void SetupControlsForCreateNew()
        {
        }

        protected override void SetMainButtonsStatus()
        {
            // ModifyPrivilege is a nullable bool, and GetValueOrDefault makes null count as false.
            // So Save is enabled only when the privilege is true. Reset is always disabled while
            // creating a new entry (IsEdit false).
            this.saveButton.IsEnabled = this.MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && this.MaintenancePermission.ModifyPrivilege != null;
            if (!this.IsEdit)
                this.resetButton.IsEnabled = false;
            else
                this.resetButton.IsEnabled = this.MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && this.MaintenancePermission.ModifyPrivilege != null;
        }

        #endregion

        #region Open Exist

        /// <summary>
        /// Only a persisted RouterWorkCenter is reloaded by Id. A new entity or any other type
        /// returns null.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase returnData = null;

            RouterWorkCenter dataToGet = existData as RouterWorkCenter;
            if (dataToGet != null && !dataToGet.IsNew)
            {
                if (this._routerWorkCenterManager != null)
                {
                    returnData = this._routerWorkCenterManager.FindById(dataToGet.Id);
                }
            }

            return returnData;
        }

        protected override void LoadControlsDataForOpenExist()
        {
        }

        protected override void SetupControlsForOpenExist()
        {
        }

        #endregion

        #region Save Data

        protected override bool ConfirmSave()
        {
            return UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("Common", "SaveConfirmationDialogMessage"));
        }

        /// <summary>
        /// The unit of measure set is the only required field checked here. When it is missing, a
        /// warning is shown and focus moves to that box.
        /// </summary>
        protected override bool ValidateSaveData()
        {
            if (this.unitOfMeasureSetComboBox.ComboBox.SelectedItem == null)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnitOfMeasureSetBlankValidationDialogMessage"));
                this.unitOfMeasureSetComboBox.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// The part number is read before saving so the activity log can name it. A new entry gets
        /// its MasterRouter fetched by the router's Id before the save.
        /// </summary>
        protected override bool SaveData()
        {
            if (this.RouterWorkCenter != null && this._routerManager != null && this._routerWorkCenterManager != null)
            {
                this.IsProcessing = true;

                string partNumber = string.Empty;

                if (this.RouterWorkCenter.Item != null)
                {
                    partNumber = this.RouterWorkCenter.Item.PartNumber;
                }

                try
                {
                    if (this.RouterWorkCenter.IsNew == true)
                    {
                        this.RouterWorkCenter.MasterRouter = this._routerManager.FindById(this._router.Id);
                    }

                    // Complete is reached only after Save returns, so an exception leaves the
                    // transaction uncompleted when the using block disposes it.
                    using (LorraniaTransaction lorraniaTransaction = new LorraniaTransaction())
                    {
                        this._routerWorkCenterManager.Save(this.RouterWorkCenter);
                        lorraniaTransaction.Complete();
                    }
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", ex.ToString()));
                    this.IsProcessing = false;
                    return false;
                }

                this.IsProcessing = false;

                // The activity log is tied to the router by RouterFK. If writing it fails, an
                // error is shown, but the save still counts as successful.
                ActivityLog activityLog = LogActivity.CreatedBasicLog("049", string.Empty, string.Empty, partNumber);
                activityLog.RouterFK = _router.Id;
                try
                {
                    LogActivity.SaveActivityLog(activityLog);
                }
                catch (Exception exx)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveActivityLogsErrorDialogMessage", exx.ToString()));
                }
            }

            this.IsEdit = false;

            return true;
        }

        /// <summary>
        /// Reloads the entry by the Id held in WorkingData, so the caller receives the stored
        /// version rather than the edited object. It returns null when WorkingData is not a
        /// RouterWorkCenter.
        /// </summary>
        protected override BusinessEntityBase GetReturnData(BusinessEntityBase workingData)
        {
            RouterWorkCenter returnData = null;

            if (this._routerManager != null)
            {
                RouterWorkCenter routerWorkCenter = this.WorkingData as RouterWorkCenter;
                if (routerWorkCenter != null)
                {
                    returnData = this._routerWorkCenterManager.FindById(routerWorkCenter.Id);
                }
            }

            return returnData;
        }


        #endregion
    }
}

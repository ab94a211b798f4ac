/*
 * The bill-of-material detail dialog of a hardware (or standard) item on a router, which
 * UIManager.ShowRouterBillOfMaterialDetailDialog opens for item types 001, 003, 004 and 006; written
 * like its material and outside-processing siblings: the line's quantity, unit, supplier, price and
 * sequence, saved with the router work center manager, the saved line handed back as ReturnData.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.Windows.Data;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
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
    public partial class RouterBomHardwareDetail : LorraniaMaintenanceDialogUserControl
    {
        /// <summary>
        /// The managers are fetched in Initialize, before base.Initialize runs, so they exist for
        /// the overrides that load, read and save data.
        /// </summary>
        private IItemManager _itemManager;
        private IPartyManager _partyManager;
        private IRouterManager _routerManager;
        private IRouterWorkCenterManager _routerWorkCenterManager;

        /// <summary>
        /// _item is the item a new line is created from, and _router is the router whose operations
        /// fill the sequence list. A new line takes _router as its MasterRouter, and its Id is
        /// written to the activity log.
        /// </summary>
        private Item _item;
        private Router _router;

        /// <summary>
        /// This is a typed view of WorkingData and is null when the working data is not a
        /// RouterWorkCenter.
        /// </summary>
        private RouterWorkCenter RouterWorkCenter
        {
            get { return this.WorkingData as RouterWorkCenter; }
            set { this.WorkingData = value; }
        }

        public RouterBomHardwareDetail(RouterWorkCenter routerWorkCenter, Router router, Item currentItem)
        {
            this.EditData = routerWorkCenter;
            _router = router;
            _item = currentItem;
            this.InitializeComponent();
        }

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

        protected override void LoadControlsData()
        {
            // IsProcessing stays set while ItemsSource is replaced, so
            // SequenceNumberComboBox_SelectionChanged ignores the selection changes this causes.
            this.IsProcessing = true;

            this.sequenceNumberComboBox.ItemsSource = null;
            // With no router, or when the manager returns null, the sequence list stays empty.
            if (_router != null)
            {
                var routerWorkCenters = _routerWorkCenterManager.FindByRouterId(_router.Id, FindByRouterTypeId.RouterWorkCenter);
                if (routerWorkCenters != null)
                {
                    this.sequenceNumberComboBox.ItemsSource = new ObservableCollection<RouterWorkCenter>(routerWorkCenters);
                }
            }
            // The closed box shows WorkCenterName, and the drop-down grid shows the sequence
            // number and the work center description.
            this.sequenceNumberComboBox.DisplayMemberPath = "WorkCenterName";
            this.sequenceNumberComboBox.Columns.Clear();
            var sequenceNumberColumn = new LorraniaDataGridTextColumn();
            sequenceNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "SequenceNumber"));
            sequenceNumberColumn.ColumnMode = ColumnMode.Custom;
            sequenceNumberColumn.Binding = new Binding("SequenceNumber");
            this.sequenceNumberComboBox.Columns.Add(sequenceNumberColumn);
            var workCenterColumn = new LorraniaDataGridTextColumn();
            workCenterColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "WorkCenter"));
            workCenterColumn.ColumnMode = ColumnMode.Custom;
            workCenterColumn.Binding = new Binding("WorkCenter.Description");
            this.sequenceNumberComboBox.Columns.Add(workCenterColumn);

            // Suppliers come from the cached parties of the current division and units from the
            // cached unit of measure sets. Both are sorted by Name.
            GenericUtil<Party>.LoadSupplierComboBoxCachedData(CachedData.PartyFromCurrentDivisionList, new ComboBox[] { supplierComboBox.ComboBox });
            supplierComboBox.ComboBox.DisplayMemberPath = "Name";
            supplierComboBox.ComboBox.Sort("Name", System.ComponentModel.ListSortDirection.Ascending);

            GenericUtil<UnitOfMeasureSet>.LoadComboBoxCachedData(CachedData.UnitOfMeasureSetList, new ComboBox[] { unitOfMeasureSetComboBox.ComboBox });
            unitOfMeasureSetComboBox.ComboBox.DisplayMemberPath = "Name";
            unitOfMeasureSetComboBox.ComboBox.Sort("Name", System.ComponentModel.ListSortDirection.Ascending);

            this.IsProcessing = false;

            base.LoadControlsData();
        }

        private void SequenceNumberComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.IsProcessing)
                return;

            // Only the chosen operation's sequence number is copied onto the edited line. The line
            // does not keep a reference to that operation.
            var workCenter = sequenceNumberComboBox.SelectedItem as RouterWorkCenter;
            if (workCenter != null)
                RouterWorkCenter.SequenceNumber = workCenter.SequenceNumber;

            this.ChangeEditStatus();
        }

        /// <summary>
        /// The item is read again by Id before its values are copied. Afterwards, quantity 1 and
        /// both flags set to false replace whatever CopyFromItem set. The supplier is read from the
        /// item's party only when the item has one.
        /// </summary>
        protected override void CreateData()
        {
            RouterWorkCenter = new RouterWorkCenter();
            Item routerWorkCenterItem = _itemManager.FindById(_item.Id);
            RouterWorkCenter.Item = routerWorkCenterItem;
            RouterWorkCenter.CopyFromItem(routerWorkCenterItem);
            RouterWorkCenter.CertificationsRequired = false;
            RouterWorkCenter.QuantityRequired = 1;
            RouterWorkCenter.SetStatusToPullFromInventory = false;

            if (routerWorkCenterItem.Party != null)
            {
                RouterWorkCenter.Supplier = _partyManager.FindById(routerWorkCenterItem.Party.Id);
            }
        }

        protected override void SetBinding()
        {
            // One-way because the extended part number is only displayed.
            Binding partNumberExtendBinding = new Binding("Item.PartNumberExtend");
            partNumberExtendBinding.Mode = BindingMode.OneWay;

            this.partNumberExtendTextBox.SetBinding(TextBox.TextProperty, partNumberExtendBinding);
            this.descriptionTextBox.SetBinding(TextBox.TextProperty, "Item.Description");
            this.quantityRequiredTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "QuantityRequired");
            this.unitOfMeasureSetComboBox.ComboBox.SetBinding(ComboBox.SelectedItemProperty, "UnitOfMeasureSet");
            this.overagePercentageTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "OveragePercentage");
            this.daysOutTextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "DaysOut");
            this.priceTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "Price");
            this.supplierComboBox.ComboBox.SetBinding(ComboBox.SelectedItemProperty, "Party");
            this.certificationsRequiredCheckBox.SetBinding(CheckBox.IsCheckedProperty, "CertificationsRequired");
            this.pullCheckBox.SetBinding(CheckBox.IsCheckedProperty, "SetStatusToPullFromInventory");
            this.commentTextBox.SetBinding(TextBox.TextProperty, "Comment");

            // This selects the first operation whose SequenceNumber equals the line's. When none
            // matches, the selection is left unchanged.
            for (int i = 0; i < this.sequenceNumberComboBox.Items.Count; i++)
            {
                RouterWorkCenter routerWorkCenter = this.sequenceNumberComboBox.Items[i] as RouterWorkCenter;
                if (routerWorkCenter.SequenceNumber == this.RouterWorkCenter.SequenceNumber)
                {
                    this.sequenceNumberComboBox.SelectedIndex = i;
                    return;
                }
            }
        }

        /// <summary>
        /// A new line, or data that is not a RouterWorkCenter, gives null. A saved line is read
        /// again by its Id.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            RouterWorkCenter dataToGet = existData as RouterWorkCenter;
            if (dataToGet != null && !dataToGet.IsNew)
            {
                return this._routerWorkCenterManager.FindById(dataToGet.Id);
            }
            return null;
        }

        protected override bool ConfirmSave()
        {
            return UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("Common", "SaveConfirmationDialogMessage"));
        }

        protected override bool ValidateSaveData()
        {
            // The unit of measure set is the only field that must be filled before a save.
            if (this.unitOfMeasureSetComboBox.ComboBox.SelectedItem == null)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnitOfMeasureSetBlankValidationDialogMessage"));
                this.unitOfMeasureSetComboBox.Focus();
                return false;
            }

            return true;
        }

        protected override bool SaveData()
        {
            this.IsProcessing = true;
            try
            {
                if (this.RouterWorkCenter.IsNew)
                {
                    // Only a new line is linked to its router, which is read again by Id.
                    this.RouterWorkCenter.MasterRouter = this._routerManager.FindById(this._router.Id);
                }

                // Complete is reached only when Save does not throw.
                using (LorraniaTransaction lorraniaTransaction = new LorraniaTransaction())
                {
                    this._routerWorkCenterManager.Save(this.RouterWorkCenter);
                    lorraniaTransaction.Complete();
                }
            }
            catch (Exception ex)
            {
                // On failure, an error message with the exception text is shown, IsProcessing is
                // cleared and false is returned. No activity log is written.
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", ex.ToString()));
                this.IsProcessing = false;
                return false;
            }
            this.IsProcessing = false;

            // The log records code "049" with the item's part number, or an empty string when the
            // line has no item, and the router's Id.
            ActivityLog activityLog = LogActivity.CreatedBasicLog("049", string.Empty, string.Empty, this.RouterWorkCenter.Item != null ? this.RouterWorkCenter.Item.PartNumber : string.Empty);
            activityLog.RouterFK = _router.Id;
            LogActivity.SaveActivityLog(activityLog);

            this.IsEdit = false;
            return true;
        }

        protected override BusinessEntityBase GetReturnData(BusinessEntityBase workingData)
        {
            // The saved line is read again by its Id, so the caller gets the stored state rather
            // than the edited object.
            return this._routerWorkCenterManager.FindById(this.RouterWorkCenter.Id);
        }
    }
}

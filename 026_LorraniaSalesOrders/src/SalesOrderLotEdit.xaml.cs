/*
 * Provides the WPF form for viewing or editing one sales order line lot, with read-only details of
 * the parent line's item, its inventory figures and its default stock location. The constructor
 * stores the passed lot as EditData, along with the order, line, mode, permissions and the
 * caller's activity log list. Initialize fetches the service managers. The base form's overrides
 * then fill the status list, bind controls to the working lot, lock controls by mode and
 * permission, and look up work order jobs. On save, the working lot (WorkingData) is compared with
 * EditData, and each change to status, due date or quantity due adds an entry to the shared log
 * list. While IsProcessing is true, the date handlers ignore value changes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client.Controls;
using Lorrania.Client.Log;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.SalesOrders.Util;
using Lorrania.SalesOrders.UIManager;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.SalesOrders.Service;
using Lorrania.Services.WorkOrders.Service;
using System.Windows.Controls;
using System.Windows.Data;
using Lorrania.Client;
namespace Lorrania.SalesOrders
{
    public partial class SalesOrderLotEdit
    {
        #region Fields

        // ReSharper disable InconsistentNaming
        private Lorrania.Services.Maintenance.Service.IItemInventoryLocationManager _itemInventoryLocationManager;
		/// <summary>
		/// Set in Initialize; GetData uses it to reload a saved lot by Id.
		/// </summary>
		private ISalesOrderLineLotManager _salesOrderLineLotManager;
        /// <summary>
        /// Set in Initialize; SetupControlsForOpenExist uses it to find jobs linked to this lot.
        /// </summary>
        private IWorkOrderJobManager _workOrderJobManager;
       
        /// <summary>
        /// The caller's list object, not a copy, so entries added in SaveData show up in the
        /// caller's list.
        /// </summary>
        private List<Lorrania.BusinessObjects.ActivityLog> _activityLogs;
        /// <summary>
        /// Filled in SetupControlsForOpenExist; only the first job is shown on screen.
        /// </summary>
        private List<Lorrania.BusinessObjects.WorkOrderJob> _workOrderJobs;
        private SalesOrder _salesOrder;
        private SalesOrderLine _salesOrderLine;
        /// <summary>
        /// View makes the form read-only and makes the date handlers revert any change; only Edit
        /// writes activity log entries in SaveData.
        /// </summary>
        private FileMode _mode;
        /// <summary>
        /// Read in SetControlsStatus to decide whether quantity due and due date can be changed.
        /// </summary>
        private SalesOrderPermissions _salesOrderPermissions;
        // ReSharper restore InconsistentNaming
        #endregion

        private BusinessObjects.SalesOrderLineLot SalesOrderLineLot
        {
            // The working copy that the controls are bound to, as opposed to EditData, which keeps
            // the lot as it was passed in; the cast gives null if WorkingData holds some other
            // entity.
            get { return WorkingData as BusinessObjects.SalesOrderLineLot; }
            set { WorkingData = value; }
        }



        #region Constructors

        /// <summary>
        /// The lot, order, line, mode and permissions are only stored here; services are fetched
        /// later in Initialize.
        /// </summary>
        public SalesOrderLotEdit(BusinessObjects.SalesOrderLineLot salesOrderLineLot, SalesOrder salesOrder, SalesOrderLine salesOrderLine, Lorrania.BusinessObjects.Enums.FileMode mode, SalesOrderPermissions permissions,ref List<ActivityLog> activityLogs)
        {
            _activityLogs = activityLogs;
            // EditData keeps the lot's state from before editing, which CorrectSaveData and
            // SaveData use as the "old" side of each comparison.
            EditData = salesOrderLineLot;
            _salesOrder = salesOrder;
            _salesOrderLine = salesOrderLine;
            _mode = mode;
            _salesOrderPermissions = permissions;

            // Runs after the fields are set, so anything it triggers can already read the mode and
            // the line.
            InitializeComponent();
        }

        #endregion



        /// <summary>
        /// The managers are fetched before base.Initialize so they are already set if the base
        /// calls the overrides below, such as SetBinding, which needs the location manager.
        /// </summary>
        public override void Initialize()
        {
            ManagerFactory factory = ManagerFactory.GetInstance();
            _itemInventoryLocationManager = factory.GetManager<IItemInventoryLocationManager>();
            _salesOrderLineLotManager = factory.GetManager<ISalesOrderLineLotManager>();
            _workOrderJobManager = factory.GetManager<IWorkOrderJobManager>();
          
            base.Initialize();
        }


        #region Overrides

        protected override void LoadControlsData()
        {
            LoadStatusComboBox();
        }

        /// <summary>
        /// IsProcessing stays true for the whole load, so the date ValueChanged handlers return
        /// early while it runs.
        /// </summary>
        private void LoadStatusComboBox()
        {
            IsProcessing = true;

            // Statuses with code "005" are left out, so the user can never pick one from this
            // list.
            List<SalesOrderLineLotStatus> salesOrderLineLotStatusList = Lorrania.Services.Cache.CachedData.SalesOrderLineLotStatusList.Where(s => s.Code != "005").ToList();
            ObservableCollection<SalesOrderLineLotStatus> observableSalesOrderLineLotStatusList =
                new ObservableCollection<SalesOrderLineLotStatus>(salesOrderLineLotStatusList);
            GenericUtil<SalesOrderLineLotStatus>.LoadComboBoxCachedData(observableSalesOrderLineLotStatusList,
                                                                        new System.Windows.Controls.ComboBox[]
                                                                            {statusComboBox});

            // Sorting and display both use Description, so the list shows the descriptions in
            // alphabetical order.
            statusComboBox.Sort("Description", System.ComponentModel.ListSortDirection.Ascending);
            (statusComboBox).DisplayMemberPath = "Description";

            IsProcessing = false;
        }

        protected override void SetBinding()
        {
            // Setting the grid's DataContext to the working lot lets the path-only bindings below
            // resolve against it, and edits go into WorkingData rather than EditData.
            mainLineEntryGrid.DataContext = SalesOrderLineLot;

            plannedFlagCheckBox.SetBinding(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty,
                                          new Binding("PlannedFlag"));
          
            statusComboBox.SetBinding(System.Windows.Controls.Primitives.Selector.SelectedItemProperty,
                                      new Binding("SalesOrderLineLotStatus"));



            lotNumberTextBox.SetBinding(System.Windows.Controls.TextBox.TextProperty,
                                        new Binding("UserDefined"));
            
            quantityDueTextBox.SetBinding(System.Windows.Controls.TextBox.TextProperty,
                                             new Binding("QuantityDue"));
            quantityShippedTextBox.SetBinding(System.Windows.Controls.TextBox.TextProperty,
                                              new Binding("QuantityShipped"));
            originalQuantityTextBox.SetBinding(System.Windows.Controls.TextBox.TextProperty,
                                             new Binding("OriginalQuantity"));
            quantityToFabricateTextBox.SetBinding(System.Windows.Controls.TextBox.TextProperty,
                                             new Binding("QuantityToFabricate"));
            quantityToPullTextBox.SetBinding(System.Windows.Controls.TextBox.TextProperty,
                                             new Binding("QuantityToPull"));
            commentsTextBox.SetBinding(System.Windows.Controls.TextBox.TextProperty,
                                             new Binding("Notes"));
            purchaseOrderTextBox.SetBinding(System.Windows.Controls.TextBox.TextProperty,
                                             new Binding("PurchaseOrderNumber"));
            dueDateDatePicker.SetBinding(LorraniaDatePicker.ValueProperty,
                                             new Binding("DueDate"));
            promiseDateDatePicker.SetBinding(LorraniaDatePicker.ValueProperty,
                                             new Binding("PromiseDate"));
            expectedReleaseDateDatePicker.SetBinding(LorraniaDatePicker.ValueProperty,
                                             new Binding("ExpectedReleaseDate"));
            // The original due date label is only filled when a value exists; otherwise it keeps
            // the content set in the markup.
            if (SalesOrderLineLot.OriginalDueDate != null)
            {
                origianlDueDateLabel1.Content = SalesOrderLineLot.OriginalDueDate.Value.ToShortDateString();
            }
            lineNumberLabel1.Content = _salesOrderLine.LineReferenceNumber;
            // Assumes the lot always has a DateStamp, because calling .Value on an empty nullable
            // throws.
            createDateLabel1.Content = SalesOrderLineLot.DateStamp.Value.ToShortDateString();

            // Item details come from the parent sales order line and are set directly rather than
            // bound. With no item, the text boxes are cleared and every numeric box is set to 0.
            if (_salesOrderLine.Item != null)
            {
                partNumberTextBox.Text = _salesOrderLine.Item.PartNumber;
                priceTextBox.Text = _salesOrderLine.Price.ToString();
                revisionTextBox.Text = _salesOrderLine.Revision;
                stockLengthTextBox.Text = _salesOrderLine.StockLength.ToString();
                stockThicknessTextBox.Text = _salesOrderLine.Thickness.ToString();
                stockWidthTextBox.Text = _salesOrderLine.StockWidth.ToString();

                //check null for unitofmeasureset relationship
                if (_salesOrderLine.UnitOfMeasureSet != null)
                {
                    unitOfMeasureTextBox.Text = _salesOrderLine.UnitOfMeasureSet.Name;
                }
                else
                {
                    unitOfMeasureTextBox.Text = string.Empty;
                }

                var item = _salesOrderLine.Item;

                //load inventory info without numeric overflow issue
                if (item != null)
                {
                    // Each nullable item figure falls back to 0 when it has no value; for example,
                    // a null ReorderPoint shows as 0 in reorderPointTextBox.
                    decimal maximumQuantityOnHandValue = 0;
                    if (item.MaximumQuantityOnHand != null)
                    {
                        maximumQuantityOnHandValue = item.MaximumQuantityOnHand.Value;
                    }
                    maximumQuantityOnHandTextBox.Value = maximumQuantityOnHandValue;

                    decimal minimumQuantityOnHandValue = 0;
                    if (item.MinimumQuantityOrder != null)
                    {
                        minimumQuantityOnHandValue = item.MinimumQuantityOrder.Value;
                    }
                    minimumQuantityOnHandTextBox.Value = minimumQuantityOnHandValue;
                    decimal reorderPointValue = 0;
                    if (item.ReorderPoint != null)
                    {
                        reorderPointValue = item.ReorderPoint.Value;
                    }
                    reorderPointTextBox.Value = reorderPointValue;



                    // Stock and cost figures come from the item's inventory record; if there is
                    // none, all eight boxes are set to 0 in the else branch.
                    ItemInventory itemInventory = item.ItemInventory;
                    if (itemInventory != null)
                    {
                        // Every field below follows the same rule: if the nullable value is empty
                        // the box shows 0, otherwise it shows the value, so no box is ever left
                        // holding an old number.
                        decimal quantityOnHandValue = 0;
                        if (itemInventory.QuantityOnHand != null)
                        {
                            quantityOnHandValue = itemInventory.QuantityOnHand.Value;
                        }
                        quantityOnHandTextBox.Value = quantityOnHandValue;

                        decimal quantityDemandValue = 0;
                        if (itemInventory.QuantityDemand != null)
                        {
                            quantityDemandValue = itemInventory.QuantityDemand.Value;
                        }
                        quantityDemandTextBox.Value = quantityDemandValue;

                        decimal quantityOrderedValue = 0;
                        if (itemInventory.QuantityOrdered != null)
                        {
                            quantityOrderedValue = itemInventory.QuantityOrdered.Value;
                        }
                        quantityOrderedTextBox.Value = quantityOrderedValue;

                        decimal quantityWorkInProcessValue = 0;
                        if (itemInventory.QuantityWorkInProcess != null)
                        {
                            quantityWorkInProcessValue = itemInventory.QuantityWorkInProcess.Value;
                        }
                        quantityWorkInProcessTextBox.Value = quantityWorkInProcessValue;

                        decimal quantityPullValue = 0;
                        if (itemInventory.QuantityPull != null)
                        {
                            quantityPullValue = itemInventory.QuantityPull.Value;
                        }
                        quantityPullTextBox.Value = quantityPullValue;

                        decimal standardCostValue = 0;
                        if (itemInventory.StandardCost != null)
                        {
                            standardCostValue = itemInventory.StandardCost.Value;
                        }
                        standardCostTextBox.Value = standardCostValue;

                        decimal averageCostValue = 0;
                        if (itemInventory.AverageCost != null)
                        {
                            averageCostValue = itemInventory.AverageCost.Value;
                        }
                        averageCostTextBox.Value = averageCostValue;

                        decimal lastCostValue = 0;
                        if (itemInventory.LastCost != null)
                        {
                            lastCostValue = itemInventory.LastCost.Value;
                        }
                        lastCostTextBox.Value = lastCostValue;
                    }
                    else
                    {
                        quantityOnHandTextBox.Value = 0;
                        quantityDemandTextBox.Value = 0;
                        quantityOrderedTextBox.Value = 0;
                        quantityWorkInProcessTextBox.Value = 0;
                        quantityPullTextBox.Value = 0;
                        standardCostTextBox.Value = 0;
                        averageCostTextBox.Value = 0;
                        lastCostTextBox.Value = 0;
                    }
                }
                else
                {
                    quantityOnHandTextBox.Value = 0;
                    quantityDemandTextBox.Value = 0;
                    quantityOrderedTextBox.Value = 0;
                    quantityWorkInProcessTextBox.Value = 0;
                    quantityPullTextBox.Value = 0;
                    standardCostTextBox.Value = 0;
                    averageCostTextBox.Value = 0;
                    lastCostTextBox.Value = 0;
                }
            }
            else
            {
                partNumberTextBox.Text = string.Empty;
                priceTextBox.Text = string.Empty;
                revisionTextBox.Text = string.Empty;
                stockLengthTextBox.Text = string.Empty;
                stockWidthTextBox.Text = string.Empty;
                unitOfMeasureTextBox.Text = string.Empty;

                maximumQuantityOnHandTextBox.Value =0;
                minimumQuantityOnHandTextBox.Value = 0;
                reorderPointTextBox.Value = 0;

                quantityOnHandTextBox.Value = 0;
                quantityDemandTextBox.Value = 0;
                quantityOrderedTextBox.Value = 0;
                quantityWorkInProcessTextBox.Value = 0;
                quantityPullTextBox.Value = 0;
                standardCostTextBox.Value = 0;
                averageCostTextBox.Value = 0;
                lastCostTextBox.Value = 0;
            }

            if (_salesOrderLine.Item != null)
            {
                // Only the item's default inventory location is looked up; with no default, the
                // location box is cleared. With no item at all, the box is left untouched.
                Lorrania.BusinessObjects.ItemInventoryLocation itemInventoryLocation = _itemInventoryLocationManager.FindDefaultByItemId(_salesOrderLine.Item.Id);
                if (itemInventoryLocation != null)
                {
                    locationTextBox.Text = itemInventoryLocation.Location.Description;
                }
                else
                {
                    locationTextBox.Text = string.Empty;
                }
            }
        }

        /// <summary>
        /// In View mode every editable control is made read-only or disabled, including OK and
        /// reset; in any other mode they are all enabled, apart from the two permission checks at
        /// the end.
        /// </summary>
        protected override void SetControlsStatus()
        {
            commentsTextBox.IsReadOnly = _mode == FileMode.View ? true : false;
            lotNumberTextBox.IsReadOnly = _mode == FileMode.View ? true : false;
            quantityToFabricateTextBox.IsReadOnly = _mode == FileMode.View ? true : false;
            quantityToPullTextBox.IsReadOnly = _mode == FileMode.View ? true : false;

            expectedReleaseDateDatePicker.IsEnabled = _mode == FileMode.View ? false : true;
            OkButton.IsEnabled = _mode == FileMode.View ? false : true;
            plannedFlagCheckBox.IsEnabled = _mode == FileMode.View ? false : true;
            purchaseOrderTextBox.IsEnabled = _mode == FileMode.View ? false : true;
            promiseDateDatePicker.IsEnabled = _mode == FileMode.View ? false : true;
            resetButton.IsEnabled = _mode == FileMode.View ? false : true;
            statusComboBox.IsEnabled = _mode == FileMode.View ? false : true;

            // Quantity can be changed only if the user has the change-quantity privilege and the
            // line has no parent line; for example, in Edit mode with the privilege granted but
            // ParentSalesOrderLineFK set, quantity due stays read-only.
            bool changeQuantityAccessible =
                _salesOrderPermissions.SalesOrderChangeQuantity.AccessPrivilege.Value &&
                !_salesOrderLine.ParentSalesOrderLineFK.HasValue;
            // Both privilege checks call .Value, so the permission objects must carry a non-null
            // AccessPrivilege.
            bool changeDueDateAccessible =
                _salesOrderPermissions.SalesOrderChangeDueDate.AccessPrivilege.Value;
            quantityDueTextBox.IsReadOnly = _mode == FileMode.View ? true : !changeQuantityAccessible;
            dueDateDatePicker.IsEnabled = _mode == FileMode.View ? false : changeDueDateAccessible;
        }

        /// <summary>
        /// Runs for lots that are already saved: it finds the work order jobs linked to this lot
        /// and shows the work order key of the first one, then lets the base setup continue.
        /// </summary>
        protected override void SetupControlsForOpenExist()
        {
            _workOrderJobs = _workOrderJobManager.FindBySalesOrderLineLotId(SalesOrderLineLot.Id);
            // With no jobs, or a null result, the work order label keeps its default content.
            if (_workOrderJobs != null && _workOrderJobs.Count > 0)
            {
                workOrderLabel1.Content = _workOrderJobs[0].WorkOrderFK.ToString();
            }
            base.SetupControlsForOpenExist();
        }


        /// <summary>
        /// Builds the object that will be edited. A new lot is copied, children included, into a
        /// fresh instance so edits don't touch the caller's object; a saved lot is re-read by Id
        /// from the service. Input that is not a lot gives null.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase businessEntity = null;
            BusinessObjects.SalesOrderLineLot salesOrderLineLot = existData as BusinessObjects.SalesOrderLineLot;
            if (salesOrderLineLot != null)
            {
                if (salesOrderLineLot.IsNew)
                {
                    BusinessObjects.SalesOrderLineLot salesOrderLineLot1 = new BusinessObjects.SalesOrderLineLot();
                    salesOrderLineLot1.CopyIncludeChildrenFrom(salesOrderLineLot);
                    businessEntity = salesOrderLineLot1;

                }
                else
                {
                    BusinessObjects.SalesOrderLineLot salesOrderLineLot1 = _salesOrderLineLotManager.FindById(salesOrderLineLot.Id);
                    businessEntity = salesOrderLineLot1;
                }
            }
            return businessEntity;
        }

        /// <summary>
        /// In View mode every key press on a date picker is marked handled, so typing cannot change
        /// the date.
        /// </summary>
        private void DatePicker_KeyDown(object sender, KeyEventArgs e)
        {
            if (_mode == FileMode.View)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Skipped while IsProcessing is true, so loading the form doesn't trigger it. In View mode
        /// the picker is reset to the lot's stored due date, which must then have a value because
        /// .Value is read.
        /// </summary>
        private void DueDateDatePicker_ValueChanged(object sender, RoutedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            if (_mode == FileMode.View)
            {
                dueDateDatePicker.Value = SalesOrderLineLot.DueDate.Value;
            }
            else
            {
                if (dueDateDatePicker.Value != null)
                {
                    // For a new due date, the change-dates window may also set the expected
                    // release date and promise date; each one is applied only if its flag is set,
                    // and a null result leaves both pickers as they are.
                    ChangeDates changeDatesResult = UIManager.UIManager.ShowChangeDatesWindow(dueDateDatePicker.Value.Value, UserContext);

                    if (changeDatesResult != null)
                    {
                        if (changeDatesResult.ChangeExpectedReleaseDate)
                        {
                            expectedReleaseDateDatePicker.Value = changeDatesResult.ExpectedReleaseDate;
                        }
                        if (changeDatesResult.ChangePromiseDate)
                        {
                            promiseDateDatePicker.Value = changeDatesResult.PromiseDate;
                        }
                    }
                }
                // Marks the form as changed even when the due date was cleared and no dialog was
                // shown.
                ChangeEditStatus();
            }
        }

        /// <summary>
        /// Same pattern as the due date handler: View mode puts the stored promise date back, other
        /// modes mark the form as changed.
        /// </summary>
        private void PromiseDateDatePicker_ValueChanged(object sender, RoutedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            if (_mode == FileMode.View)
            {
                promiseDateDatePicker.Value = SalesOrderLineLot.PromiseDate;
            }
            else
            {
                ChangeEditStatus();
            }
        }

        /// <summary>
        /// View mode puts the stored expected release date back; other modes mark the form as
        /// changed.
        /// </summary>
        private void ExpectedReleaseDateDatePicker_ValueChanged(object sender, RoutedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            if (_mode == FileMode.View)
            {
                expectedReleaseDateDatePicker.Value = SalesOrderLineLot.ExpectedReleaseDate;
            }
            else
            {
                ChangeEditStatus();
            }
        }

        /// <summary>
        /// Sets OriginalDueDate only when the lot had no due date before editing and the working
        /// copy now has one. For example, a lot passed in without a due date and given a date in
        /// the form records that date as its original. Once a lot has a due date, later changes
        /// leave OriginalDueDate alone.
        /// </summary>
        protected override void CorrectSaveData()
        {
            SalesOrderLineLot salesOrderLineLot = EditData as SalesOrderLineLot;
            if (salesOrderLineLot.DueDate == null)
            {
                if (SalesOrderLineLot.DueDate != null)
                {
                    SalesOrderLineLot.OriginalDueDate = SalesOrderLineLot.DueDate;
                }
            }

            base.CorrectSaveData();
        }

        /// <summary>
        /// Does not save anything itself. In Edit mode it compares the lot before editing
        /// (EditData) with the working copy and adds one log entry per changed field, passing the
        /// new value before the old one. It then clears IsEdit and always returns true.
        /// </summary>
        protected override bool SaveData()
        {
            if (_mode == FileMode.Edit)
            {
                //log activity
                SalesOrderLineLot salesOrderLineLot = EditData as SalesOrderLineLot;

                // Statuses are compared by Id, not by reference, so a reloaded instance of the
                // same status doesn't count as a change; both lots must have a status, because Id
                // is read from each.
                if (salesOrderLineLot.SalesOrderLineLotStatus.Id != SalesOrderLineLot.SalesOrderLineLotStatus.Id)
                {
                    _activityLogs.Add(Lorrania.Client.Log.LogActivity.CreatedBasicLog("020", SalesOrderLineLot.SalesOrderLineLotStatus.Description, salesOrderLineLot.SalesOrderLineLotStatus.Description, string.Empty));
                }
                // Nullable dates are compared by value, so going from no date to a date counts as
                // a change; an empty side is logged as an empty string.
                if (salesOrderLineLot.DueDate != SalesOrderLineLot.DueDate)
                {
                    var oldDate = salesOrderLineLot.DueDate == null ? string.Empty : salesOrderLineLot.DueDate.Value.ToShortDateString();
                    var newDate = SalesOrderLineLot.DueDate == null ? string.Empty : SalesOrderLineLot.DueDate.Value.ToShortDateString();
                    _activityLogs.Add(Lorrania.Client.Log.LogActivity.CreatedBasicLog("022", newDate, oldDate, string.Empty));

                }
                // For example, changing quantity due from 10 to 12 logs "12" as the new value and
                // "10" as the old one; equal values add no entry.
                if (salesOrderLineLot.QuantityDue != SalesOrderLineLot.QuantityDue)
                {
                    _activityLogs.Add(Lorrania.Client.Log.LogActivity.CreatedBasicLog("021", SalesOrderLineLot.QuantityDue.ToString(), salesOrderLineLot.QuantityDue.ToString(), string.Empty));
                }
            }
            // Clears the edited flag after the comparisons, whether or not any log entries were
            // added.
            IsEdit = false;
            return true;
        }
        #endregion

    }
}

/*
 * Drives a dialog that turns sales order job lines into work orders, or adds more job lines to an
 * existing work order. Search builds criteria from the form, asks the sales order line lot manager
 * for matching rows and shows them in a grid. The grid's column layout follows the first row's add
 * type. Ticking rows recalculates the quantity to fabricate and the due date for each item, and
 * those values are kept in _addWorkOrderUtil by item id so they survive switching rows. SaveData
 * then puts every ticked job into one work order, or groups the ticked jobs by item and saves one
 * work order per item inside a transaction. IsProcessing is raised around changes made in code,
 * and the change handlers here return early while it is set.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client.Util;
using Lorrania.Controls;
using CysaVio;
using Lorrania.Persistence;
using Lorrania.Persistence.QueryParameters;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.SalesOrders.Service;
using Lorrania.Services.WorkOrders.Service;
using Lorrania.Services.Cache;
using Lorrania.Client.UIManager;
using Lorrania.Client.Log;

namespace Lorrania.Client.AddWorkOrder
{
    public partial class WorkOrderNewAdd : Lorrania.Client.Controls.LorraniaMaintenanceDialogUserControl
    {
        #region Fields

        /// <summary>
        /// Managers are fetched from ManagerFactory in Initialize and stay null until then. Both
        /// save paths return false if any of them is still missing.
        /// </summary>
        private IActivityLogManager _activityLogManager = null;
        private IItemManager _itemManager = null;
        private IPartyManager _partyManager = null;
        private IRouterManager _routerManager = null;        
        private ISalesOrderLineLotManager _salesOrderLineLotManager = null;
        private ISalesOrderLineManager _salesOrderLineManager = null;
        private ISalesOrderManager _salesOrderManager = null;
        private IWorkOrderJobManager _workOrderJobManager = null;
        private IWorkOrderManager _workOrderManager = null;

        /// <summary>
        /// Filled by the save paths. After a single new work order is saved it holds that one
        /// order; after a multiple save it holds every order the user confirmed in the check
        /// dialog.
        /// </summary>
        private List<WorkOrder> _workOrderList = null;
        /// <summary>
        /// Item shown in the item panel. Item, router, job number and grid selection all set it; a
        /// reset or an emptied part number box clears it. ValidateSaveData refuses to save while it
        /// is null.
        /// </summary>
        private Item _item = null;
        /// <summary>
        /// Set only by the sales order constructor. When present, SetupControlsForCreateNew
        /// prefills and locks the form from it.
        /// </summary>
        private SalesOrder _salesOrder = null;

        /// <summary>
        /// The rows whose Selected flag is set, copied from the grid by SaveData just before
        /// saving. SaveSingleWorkOrder and CreateWorkOrders both read it.
        /// </summary>
        private List<JobNumberQuery> _selectedJobNumberQueryList = null;
        /// <summary>
        /// Job rows passed to the edit constructor. When it is non-null the dialog works on that
        /// fixed set: GetData keeps the passed work order as it is, and SetMainButtonsStatus
        /// disables the search and item groups.
        /// </summary>
        private List<JobNumberQuery> _jobOriginalNumberQueryList = null;
        /// <summary>
        /// Per-item memory of the quantity to fabricate and the due date, one entry per item id. It
        /// is written when rows are ticked and when the quantity box or due date picker changes. It
        /// is read back on grid selection and applied per item in CreateWorkOrders. It is created
        /// in Initialize, so the handlers that use it rely on Initialize having run.
        /// </summary>
        private List<AddWorkOrderUtil> _addWorkOrderUtil = null;

        /// <summary>
        /// One criteria object reused by every search. Search calls ResetAll first so that values
        /// from an earlier search do not carry into the next one.
        /// </summary>
        private NewWorkOrderSearchCriteria _newWorkOrderSearchCriteria = new NewWorkOrderSearchCriteria();
        private ActivityLog _activityLog = null;

        /// <summary>
        /// Party search dialog settings kept between calls. They are written back only after an
        /// active customer that is not on hold is picked.
        /// </summary>
        int _partySearchType = 1;
        int _partySearchAt;
        int _partySearchBy;

        /// <summary>
        /// Router search dialog settings. The text changed handlers switch the mode between item
        /// and default router, and SearchRouter stores the dialog's final choices when a router is
        /// picked.
        /// </summary>
        RouterDictionary.RouterSearchByEnum _routerSearchBy;
        SearchDictionary.SearchAtEnumAdv _routerSearchAt = SearchDictionary.SearchAtEnumAdv.CONTAINS;
        string _routerSearchValue = string.Empty;

        #endregion

        #region Properties
        #region Work Order
        /// <summary>
        /// Work orders produced by the last successful save; see _workOrderList for when it is
        /// filled.
        /// </summary>
        public List<WorkOrder> WorkOrderList
        {
            get { return _workOrderList; }
            set { _workOrderList = value; }
        }

        /// <summary>
        /// Typed view over the base class WorkingData. It returns null whenever the working data is
        /// not a WorkOrder.
        /// </summary>
        public WorkOrder WorkOrder
        {
            get { return WorkingData as WorkOrder; }
            set { WorkingData = value; }
        }
        #endregion
        #endregion

        #region Constructors
        /// <summary>
        /// Opens an existing work order together with a preset list of job rows. Those rows are
        /// shown as given instead of being searched, and the work order is handed to the base class
        /// as EditData.
        /// </summary>
        public WorkOrderNewAdd(WorkOrder workOrder, List<JobNumberQuery> jobNumberQueryList)
        {
            EditData = workOrder;
            _jobOriginalNumberQueryList = jobNumberQueryList;

            //Init UI component.
            InitializeComponent();
        }

        /// <summary>
        /// Starts a new work order from a sales order. The order's lines fill the job number combo,
        /// and its customer locks the customer search in SetupControlsForCreateNew.
        /// </summary>
        public WorkOrderNewAdd(SalesOrder salesOrder)
        {
            _salesOrder = salesOrder;

            //Init UI component.
            InitializeComponent();
        }
        #endregion

        #region Initialize methods
        /// <summary>
        /// Resolves every manager and creates the per-item cache before handing over to the base
        /// class. The flag passed to the base Initialize is true only when the dialog was built
        /// without a preset job list, which is the sales order constructor.
        /// </summary>
        public override void Initialize()
        {
            _activityLogManager = ManagerFactory.GetInstance().GetManager<IActivityLogManager>();
            _itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();
            _partyManager = ManagerFactory.GetInstance().GetManager<IPartyManager>();
            _routerManager = ManagerFactory.GetInstance().GetManager<IRouterManager>();
            _salesOrderLineLotManager = ManagerFactory.GetInstance().GetManager<ISalesOrderLineLotManager>();
            _salesOrderLineManager = ManagerFactory.GetInstance().GetManager<ISalesOrderLineManager>();
            _salesOrderManager = ManagerFactory.GetInstance().GetManager<ISalesOrderManager>();
            _workOrderJobManager = ManagerFactory.GetInstance().GetManager<IWorkOrderJobManager>();
            _workOrderManager = ManagerFactory.GetInstance().GetManager<IWorkOrderManager>();

            this._addWorkOrderUtil = new List<AddWorkOrderUtil>();

            base.Initialize(_jobOriginalNumberQueryList == null);
        }
       
        #endregion

        #region Load data   
        /// <summary>
        /// The combo starts empty and the grid shows the preset rows. With the sales order
        /// constructor the preset list is null, so the grid is only cleared here.
        /// </summary>
        protected override void LoadControlsData()
        {
            LoadJobNumberComboBox(null);

            LoadJobNumberResultDataGrid(_jobOriginalNumberQueryList);
        }

        /// <summary>
        /// IsProcessing is raised while the items are swapped so that
        /// JobNumberComboBox_SelectionChanged ignores the selection change this causes. A null list
        /// leaves the combo empty.
        /// </summary>
        private void LoadJobNumberComboBox(List<SalesOrderLine> salesOrderLineList)
        {
            IsProcessing = true;
            jobNumberComboBox.ItemsSource = null;
            if (salesOrderLineList != null)
            {
                jobNumberComboBox.ItemsSource = new ObservableCollection<SalesOrderLine>(salesOrderLineList);
            }
            SetupJobNumberComboBox();
            IsProcessing = false;
        }

        /// <summary>
        /// Builds a two-column drop-down of job number and part number, and uses JobNumber as the
        /// text of the closed combo. Columns are cleared first so that repeated loads do not stack
        /// duplicate columns.
        /// </summary>
        private void SetupJobNumberComboBox()
        {
            jobNumberComboBox.DisplayMemberPath = "JobNumber";

            jobNumberComboBox.Columns.Clear();

            int columnIndex = 0;

            //JobNumber.
            LorraniaDataGridTextColumn jobNumberColumn = new LorraniaDataGridTextColumn();
            // Column headers come from the GUI text resources, looked up by section and key.
            jobNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "JobNumber"));
            jobNumberColumn.ColumnMode = ColumnMode.READ_ONLY;
            jobNumberColumn.Binding = new System.Windows.Data.Binding("JobNumber");
            jobNumberColumn.Width = new DataGridLength(1, DataGridLengthUnitType.Auto);
            this.jobNumberComboBox.Columns.Insert(columnIndex, jobNumberColumn);
            columnIndex++;

            //Part Number.
            LorraniaDataGridTextColumn partNumberColumn = new LorraniaDataGridTextColumn();
            partNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PartNumber"));
            partNumberColumn.ColumnMode = ColumnMode.READ_ONLY;
            partNumberColumn.Binding = new System.Windows.Data.Binding("PartNumber");
            partNumberColumn.Width = new DataGridLength(1, DataGridLengthUnitType.Auto);
            this.jobNumberComboBox.Columns.Insert(columnIndex, partNumberColumn);
            columnIndex++;
        }
        #endregion

        #region Methods

        #region IMaintenanceDialogUserControl Members

        /// <summary>
        /// Creates a fresh work order from the settings in the user context. SaveSingleWorkOrder
        /// also calls this when no working order exists.
        /// </summary>
        protected override void CreateData()
        {
            WorkOrder = WorkOrderParameter.CreateWorkOrder(this.UserContext);
        }

        /// <summary>
        /// The no-job-number check box is reset under IsProcessing so its handler does nothing. For
        /// a start from a sales order, the lines come from the order itself when it carries any,
        /// and are otherwise fetched by order id. The customer box and the item group are then
        /// locked, and a search runs so the grid shows this order's jobs straight away.
        /// </summary>
        protected override void SetupControlsForCreateNew()
        {
            IsProcessing = true;
            createWOWithOutJobNumberCheckBox.IsChecked = false;
            IsProcessing = false;

            if (_salesOrder != null)
            {
                salesOrderTextBox.Text = _salesOrder.SalesOrderNumber.ToString();
                List<SalesOrderLine> salesOrderLineList = null;
                if (_salesOrder.SalesOrderLineList != null && _salesOrder.SalesOrderLineList.Count > 0)
                {
                    salesOrderLineList = _salesOrder.SalesOrderLineList.ToList();
                }
                else
                {
                    salesOrderLineList = _salesOrderLineManager.FindBySalesOrderId(_salesOrder.Id);
                }

                if (salesOrderLineList != null)
                {
                    LoadJobNumberComboBox(salesOrderLineList);
                }

                if (_salesOrder.Customer != null)
                {
                    searchCustomerTextBox.Text = _salesOrder.Customer.Name;
                    searchCustomerTextBox.IsReadOnly = true;
                    searchCustomerButton.IsEnabled = false;                    
                }

                singleItemGroupBox.IsEnabled = false;
                salesOrderTextBox.IsReadOnly = true;
                searchCustomerButton.IsEnabled = false;

                Search();
            }
        }

        /// <summary>
        /// A new or missing work order lets the user change job number, quantity and due date. An
        /// existing one keeps them read-only and hides the sales order box.
        /// </summary>
        protected override void SetControlsStatus()
        {
            IsProcessing = true;

            if (WorkOrder == null || WorkOrder.IsNew)
            {
                salesOrderTextBox.Visibility = Visibility.Visible;
                jobNumberTextBox.IsEnabled = true;
                qtyToFabTextBox.IsEnabled = true;
                dueDatePicker.IsEnabled = true;
            }
            else
            {
                salesOrderTextBox.Visibility = Visibility.Hidden;
                jobNumberTextBox.IsEnabled = false;
                qtyToFabTextBox.IsEnabled = false;
                dueDatePicker.IsEnabled = false;
            }

            IsProcessing = false;
        }

        /// <summary>
        /// The select buttons are usable only when the grid has rows. With a preset job list the
        /// search and item groups are also disabled, so the preset rows cannot be replaced.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            SetButtons(jobNumberResultLorraniaDataGrid.ItemsSource != null && jobNumberResultLorraniaDataGrid.Items.Count > 0);

            if (_jobOriginalNumberQueryList != null)
            {
                multipleItemGroupBox.IsEnabled = false;
                searchOptionsGroupBox.IsEnabled = false;
                singleItemGroupBox.IsEnabled = false;
            }
        }

        private void SetButtons(bool status)
        {
            selectAllButton.IsEnabled = status;
            selectNonWorkOrderButton.IsEnabled = status;
            unselectAllButton.IsEnabled = status;
        }

        /// <summary>
        /// Without a preset list the work order is reloaded by id and its jobs are attached as a
        /// new collection, which is empty when the job manager returns null. With a preset list the
        /// passed entity is used unchanged. A null input, or one that is not a WorkOrder, gives
        /// null.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase workingEntity = null;

            if (_jobOriginalNumberQueryList == null)
            {
                WorkOrder data = existData as WorkOrder;
                if (data != null)
                {
                    if (_workOrderManager != null)
                    {
                        WorkOrder newWO = _workOrderManager.FindById(data.Id);
                        //Get List of WO Jobs.
                        if (newWO != null)
                        {
                            newWO.WorkOrderJobList = new ObservableCollection<WorkOrderJob>();
                            List<WorkOrderJob> woJobTemp = _workOrderJobManager.FindByWorkOrderId(newWO.Id);
                            if (woJobTemp != null)
                            {
                                newWO.WorkOrderJobList = new ObservableCollection<WorkOrderJob>(woJobTemp);
                            }
                        }
                        workingEntity = newWO;
                    }
                }
            }
            else
            {
                workingEntity = existData;
            }

            return workingEntity;
        }

        /// <summary>
        /// Fills the form from the loaded work order. The router box shows the router key value,
        /// not a router number. The item is copied so that the item panel does not share
        /// WorkOrder.Item. Search then lists only the jobs not yet on this order. A missing due
        /// date shows today.
        /// </summary>
        protected override void SetupControlsForOpenExist()
        {
            searchCustomerTextBox.Text = string.Empty;

            if (WorkOrder.RouterFK != null)
            {
                searchRouterTextBox.Text = WorkOrder.RouterFK.ToString();
            }
            else
            {
                searchRouterTextBox.Text = string.Empty;
            }

            includeJobsWithWO.IsEnabled = false;

            multipleItemGroupBox.IsEnabled = false;
            singleItemGroupBox.IsEnabled = false;

            if (WorkOrder.Item != null)
            {
                _item = new Item();
                _item.CopyFrom(WorkOrder.Item);
            }

            SetupItemInformation();

            Search();

            if (WorkOrder.DueDate != null)
            {
                dueDatePicker.Value = WorkOrder.DueDate;
            }
            else
            {
                dueDatePicker.Value = DateTime.Today;
            }

            if (WorkOrder.CustomerOnDockDate != null)
            {
                customerOnDockDateTextBox.Value = WorkOrder.CustomerOnDockDate;
            }
        }

        /// <summary>
        /// Shows the current item's part number and inventory quantities. A missing quantity, a
        /// missing inventory record or a missing item each show 0, and a missing item also blanks
        /// both part number fields.
        /// </summary>
        private void SetupItemInformation()
        {
            if (_item != null)
            {
                searchItemTextBox.Text = _item.PartNumber;
                partNumberLabel1.Content = _item.PartNumber;
                if (_item.ItemInventory != null)
                {
                    if (_item.ItemInventory.QuantityOnHand != null)
                    {
                        quantityOnHandTextBox.Value = _item.ItemInventory.QuantityOnHand;
                    }
                    else
                    {
                        quantityOnHandTextBox.Value = 0;
                    }

                    if (_item.ItemInventory.QuantityDemand != null)
                    {
                        quantityDemandTextBox.Value = _item.ItemInventory.QuantityDemand;
                    }
                    else
                    {
                        quantityDemandTextBox.Value = 0;
                    }

                    if (_item.ItemInventory.QuantityOrdered != null)
                    {
                        quantityOrderedTextBox.Value = _item.ItemInventory.QuantityOrdered;
                    }
                    else
                    {
                        quantityOrderedTextBox.Value = 0;
                    }

                    if (_item.ItemInventory.QuantityWorkInProcess != null)
                    {
                        quantityWorkInProcessTextBox.Value = _item.ItemInventory.QuantityWorkInProcess;
                    }
                    else
                    {
                        quantityWorkInProcessTextBox.Value = 0;
                    }
                }
                else
                {
                    quantityOnHandTextBox.Value = 0;
                    quantityDemandTextBox.Value = 0;
                    quantityOrderedTextBox.Value = 0;
                    quantityWorkInProcessTextBox.Value = 0;
                }
            }
            else
            {
                searchItemTextBox.Text = string.Empty;
                partNumberLabel1.Content = string.Empty;
                quantityOnHandTextBox.Value = 0;
                quantityDemandTextBox.Value = 0;
                quantityOrderedTextBox.Value = 0;
                quantityWorkInProcessTextBox.Value = 0;
            }
        }
        #endregion

        #region Events Handler

        /// <summary>
        /// Ignored while IsProcessing is set, so that SelectAll and other changes made in code do
        /// not recompute a second time. The grid's selected row is treated as the row that was
        /// toggled, so the clicked row is expected to be the current selection.
        /// </summary>
        private void PickedListViewCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            ObservableCollection<JobNumberQuery> resultCollection = jobNumberResultLorraniaDataGrid.ItemsSource as ObservableCollection<JobNumberQuery>;
            JobNumberQuery selectedJobNumberQuery = jobNumberResultLorraniaDataGrid.SelectedItem as JobNumberQuery;

            CaculateQtyToFabricate(resultCollection, selectedJobNumberQuery);
        }

        /// <summary>
        /// Unticking runs the same recalculation as ticking: the sum and the due date are rebuilt
        /// from the rows of that item that are still ticked.
        /// </summary>
        private void PickedListViewCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            ObservableCollection<JobNumberQuery> resultCollection = jobNumberResultLorraniaDataGrid.ItemsSource as ObservableCollection<JobNumberQuery>;
            JobNumberQuery selectedJobNumberQuery = jobNumberResultLorraniaDataGrid.SelectedItem as JobNumberQuery;

            CaculateQtyToFabricate(resultCollection, selectedJobNumberQuery);
        }

        /// <summary>
        /// ValidateSearch returns true, so every click runs Search.
        /// </summary>
        private void SearchButton_Click(object sender, RoutedEventArgs e)
        {
            if (ValidateSearch())
            {
                Search();
            }
        }        

        private bool ValidateSearch()
        {
            return true;
        }

        /// <summary>
        /// Customer and item are used only when their text boxes are non-empty, and the customer is
        /// taken from WorkOrder.Customer rather than from the typed text. Job and sales order
        /// numbers are used when their boxes hold a value. Date ranges and the three include flags
        /// are always copied. Rows already linked to the current work order's jobs are then
        /// removed, so only jobs that can still be added are listed.
        /// </summary>
        private void Search()
        {
            _newWorkOrderSearchCriteria.ResetAll();

            if (searchCustomerTextBox.Text != string.Empty)
            {
                _newWorkOrderSearchCriteria.Party = WorkOrder.Customer;
            }

            if (searchItemTextBox.Text != string.Empty && _item != null)
            {
                _newWorkOrderSearchCriteria.Item = _item;
            }

            if (jobNumberTextBox.Value != null)
            {
                _newWorkOrderSearchCriteria.JobNumber = (int)jobNumberTextBox.Value;
            }

            if (salesOrderTextBox.Value != null)
            {
                _newWorkOrderSearchCriteria.SalesOrderNumber = (int)salesOrderTextBox.Value;
            }

            _newWorkOrderSearchCriteria.DueDateRangeFrom = dueDateRangeDateRangePicker.StartDate;
            _newWorkOrderSearchCriteria.DueDateRangeTo = dueDateRangeDateRangePicker.EndDate;

            _newWorkOrderSearchCriteria.ExpectedReleaseDateRangeFrom = expectedReleaseDueDateRangeDateRangePicker.StartDate;
            _newWorkOrderSearchCriteria.ExpectedReleaseDateRangeTo = expectedReleaseDueDateRangeDateRangePicker.EndDate;

            _newWorkOrderSearchCriteria.IncludeForecast = includeForecastCheckBox.IsChecked.Value;
            _newWorkOrderSearchCriteria.IncludePlanned = includePlannedCheckBox.IsChecked.Value;

            _newWorkOrderSearchCriteria.IncludeJobsWithWO = includeJobsWithWO.IsChecked.Value;

            List<JobNumberQuery> resultList = _salesOrderLineLotManager.FindByCondition(_newWorkOrderSearchCriteria);

            if (WorkOrder != null)
            {
                if (WorkOrder.WorkOrderJobList != null)
                {
                    int woJobListCount = WorkOrder.WorkOrderJobList.Count;
                    for (int i = 0; i < woJobListCount; i++)
                    {
                        WorkOrderJob currentWorkOrderJob = WorkOrder.WorkOrderJobList[i];
                        // A row is dropped only when both the sales order line id and the lot id
                        // match a job. A row for the same line but a different lot stays listed.
                        JobNumberQuery jobNumberQuery = resultList.Where(j => j.SalesOrderLineId == currentWorkOrderJob.SalesOrderLine.Id && j.SalesOrderLineLotId == currentWorkOrderJob.SalesOrderLineLot.Id).FirstOrDefault();
                        if (jobNumberQuery != null)
                        {
                            resultList.Remove(jobNumberQuery);
                        }
                    }
                }
            }

            LoadJobNumberResultDataGrid(resultList);
        }

        /// <summary>
        /// A null list clears the grid. The column layout is rebuilt from the first row only when
        /// rows exist, so an empty result keeps the previous columns.
        /// </summary>
        private void LoadJobNumberResultDataGrid(List<JobNumberQuery> jobNumberQueryList)
        {
            jobNumberResultLorraniaDataGrid.ItemsSource = null;
            if (jobNumberQueryList != null)
            {
                ObservableCollection<JobNumberQuery> jobNumberQueryObs = new ObservableCollection<JobNumberQuery>(jobNumberQueryList);
                if (jobNumberQueryObs == null)
                {
                    jobNumberQueryObs = new ObservableCollection<JobNumberQuery>();
                }

                jobNumberResultLorraniaDataGrid.ItemsSource = jobNumberQueryObs;

                
            }

            SetButtons(jobNumberResultLorraniaDataGrid.Items.Count != 0);

            if (jobNumberQueryList != null && jobNumberQueryList.Count > 0)
            {
                JobNumberQuery jobQuery = jobNumberQueryList[0];
                SetupJobNumberResulDataGrid(jobQuery);
            }
        }

        /// <summary>
        /// Picks the column layout from the row's add type. Inventory report and MRP schedule
        /// report each get their own layout; any other value uses the sales order layout.
        /// </summary>
        private void SetupJobNumberResulDataGrid(JobNumberQuery jobQuery)
        {
            if (jobQuery == null || jobQuery.WorkOrderAddType == null)
            {
                SetupForSalesOrderReport();
            }

            switch (jobQuery.WorkOrderAddType)
            {
                case WorkOrderAddTypeEnum.InventoryReport:
                    {
                        SetupForInventoryReport();
                        break;
                    }
                case WorkOrderAddTypeEnum.MRPScheduleReport:
                    {
                        SetupForMRP();
                        break;
                    }
                default:
                    {
                        SetupForSalesOrderReport();
                        break;
                    }
            }
        }

        /// <summary>
        /// Inventory layout: the picked box, item details, due date, quantity to fabricate,
        /// customer, and the demand, on hand and WIP figures. Only the picked column is editable,
        /// and its check events drive CaculateQtyToFabricate. The grid's saved user preferences are
        /// applied once the columns exist.
        /// </summary>
        private void SetupForInventoryReport()
        {
            jobNumberResultLorraniaDataGrid.Columns.Clear();

            int columnIndex = 0;

            //Picked.
            LorraniaDataGridCheckBoxColumn pickedCheckboxColumn = new LorraniaDataGridCheckBoxColumn();
            pickedCheckboxColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Picked"));
            pickedCheckboxColumn.ColumnMode = ColumnMode.EDITABLE;
            pickedCheckboxColumn.Checked += PickedListViewCheckBox_Checked;
            pickedCheckboxColumn.Unchecked += PickedListViewCheckBox_Unchecked;
            // Binding to Selected is what SaveData, ValidateSaveData and CaculateQtyToFabricate
            // read to know which rows are chosen.
            pickedCheckboxColumn.Binding = new System.Windows.Data.Binding("Selected");
            pickedCheckboxColumn.Width = new DataGridLength(1, DataGridLengthUnitType.Auto);
            this.jobNumberResultLorraniaDataGrid.Columns.Insert(columnIndex, pickedCheckboxColumn);
            columnIndex++;

            //Part Number.
            LorraniaDataGridTextColumn partNumberColumn = new LorraniaDataGridTextColumn();
            partNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PartNumber"));
            partNumberColumn.ColumnMode = ColumnMode.READ_ONLY;
            partNumberColumn.Binding = new System.Windows.Data.Binding("PartNumber");
            partNumberColumn.Width = new DataGridLength(1, DataGridLengthUnitType.Auto);
            this.jobNumberResultLorraniaDataGrid.Columns.Insert(columnIndex, partNumberColumn);
            columnIndex++;

            //Revision.
            LorraniaDataGridTextColumn revisioneColumn = new LorraniaDataGridTextColumn();
            revisioneColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Revision"));
            revisioneColumn.ColumnMode = ColumnMode.READ_ONLY;
            revisioneColumn.Binding = new System.Windows.Data.Binding("Revision");
            revisioneColumn.Width = new DataGridLength(1, DataGridLengthUnitType.Auto);
            this.jobNumberResultLorraniaDataGrid.Columns.Insert(columnIndex, revisioneColumn);
            columnIndex++;

            //Description.
            LorraniaDataGridTextColumn descriptionColumn = new LorraniaDataGridTextColumn();
            descriptionColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description"));
            descriptionColumn.ColumnMode = ColumnMode.READ_ONLY;
            descriptionColumn.Binding = new System.Windows.Data.Binding("ItemDescription");
            descriptionColumn.Width = new DataGridLength(1, DataGridLengthUnitType.Auto);
            this.jobNumberResultLorraniaDataGrid.Columns.Insert(columnIndex, descriptionColumn);
            columnIndex++;

            //Item Type.
            LorraniaDataGridTextColumn itemTypeColumn = new LorraniaDataGridTextColumn();
            itemTypeColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Type"));
            itemTypeColumn.ColumnMode = ColumnMode.READ_ONLY;
            itemTypeColumn.Binding = new System.Windows.Data.Binding("ItemType");
            itemTypeColumn.Width = new DataGridLength(1, DataGridLengthUnitType.Auto);
            this.jobNumberResultLorraniaDataGrid.Columns.Insert(columnIndex, itemTypeColumn);
            columnIndex++;

            //Due Date.
            LorraniaDataGridDateColumn dueDateColumn = new LorraniaDataGridDateColumn();
            dueDateColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "DueDate"));
            dueDateColumn.ColumnMode = ColumnMode.READ_ONLY;
            dueDateColumn.Binding = new System.Windows.Data.Binding("DueDate");
            dueDateColumn.Width = new DataGridLength(1, DataGridLengthUnitType.Auto);
            this.jobNumberResultLorraniaDataGrid.Columns.Insert(columnIndex, dueDateColumn);
            columnIndex++;

            //Quantity To Fabricate.
            LorraniaDataGridDecimalColumn qtyToFabColumn = new LorraniaDataGridDecimalColumn();
            qtyToFabColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityToFabricateShort"));
            qtyToFabColumn.ColumnMode = ColumnMode.READ_ONLY;
            qtyToFabColumn.Binding = new System.Windows.Data.Binding("QuantityToFabricate");
            qtyToFabColumn.Width = new DataGridLength(1, DataGridLengthUnitType.Auto);
            this.jobNumberResultLorraniaDataGrid.Columns.Insert(columnIndex, qtyToFabColumn);
            columnIndex++;

            //Customer
            LorraniaDataGridTextColumn customerColumn = new LorraniaDataGridTextColumn();
            customerColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Customer"));
            customerColumn.ColumnMode = ColumnMode.READ_ONLY;
            customerColumn.Binding = new System.Windows.Data.Binding("Customer");
            customerColumn.Width = new DataGridLength(1, DataGridLengthUnitType.Auto);
            this.jobNumberResultLorraniaDataGrid.Columns.Insert(columnIndex, customerColumn);
            columnIndex++;

            //Quantity Demand.
            LorraniaDataGridDecimalColumn qtyDemandColumn = new LorraniaDataGridDecimalColumn();
            qtyDemandColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityDemandShort"));
            qtyDemandColumn.ColumnMode = ColumnMode.READ_ONLY;
            qtyDemandColumn.Binding = new System.Windows.Data.Binding("QuantityDemand");
            qtyDemandColumn.Width = new DataGridLength(1, DataGridLengthUnitType.Auto);
            this.jobNumberResultLorraniaDataGrid.Columns.Insert(columnIndex, qtyDemandColumn);
            columnIndex++;
            
            //Quantity On Hand
            LorraniaDataGridDecimalColumn qtyOnHandColumn = new LorraniaDataGridDecimalColumn();
            qtyOnHandColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityOnHandShort"));
            qtyOnHandColumn.ColumnMode = ColumnMode.READ_ONLY;
            qtyOnHandColumn.Binding = new System.Windows.Data.Binding("QuantityOnHand");
            qtyOnHandColumn.Width = new DataGridLength(1, DataGridLengthUnitType.Auto);
            this.jobNumberResultLorraniaDataGrid.Columns.Insert(columnIndex, qtyOnHandColumn);
            columnIndex++;

            //Quantity WIP
            LorraniaDataGridDecimalColumn qtyWIPColumn = new LorraniaDataGridDecimalColumn();
            qtyWIPColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityWIP"));
            qtyWIPColumn.ColumnMode = ColumnMode.READ_ONLY;
            qtyWIPColumn.Binding = new System.Windows.Data.Binding("QuantityWIP");
            qtyWIPColumn.Width = new DataGridLength(1, DataGridLengthUnitType.Auto);
            this.jobNumberResultLorraniaDataGrid.Columns.Insert(columnIndex, qtyWIPColumn);
            columnIndex++;

            jobNumberResultLorraniaDataGrid.LoadUserPreferences();
        }

        /// <summary>
        /// Sales order layout: job number, due date, existing work order number, quantities due,
        /// shipped and to fabricate, lot status, customer and purchase order.
        /// SelectNonWorkOrderButton_Click tests the value behind the work order number column.
        /// </summary>
        private void SetupForSalesOrderReport()
        {
            jobNumberResultLorraniaDataGrid.Columns.Clear();

            int columnIndex = 0;

            //Picked.
            LorraniaDataGridCheckBoxColumn pickedCheckboxColumn = new LorraniaDataGridCheckBoxColumn();
            pickedCheckboxColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Picked"));
            pickedCheckboxColumn.ColumnMode = ColumnMode.EDITABLE;
            pickedCheckboxColumn.Checked += PickedListViewCheckBox_Checked;
            pickedCheckboxColumn.Unchecked += PickedListViewCheckBox_Unchecked;
            pickedCheckboxColumn.Binding = new System.Windows.Data.Binding("Selected");
            pickedCheckboxColumn.Width = new DataGridLength(1, DataGridLengthUnitType.Auto);
            this.jobNumberResultLorraniaDataGrid.Columns.Insert(columnIndex, pickedCheckboxColumn);
            columnIndex++;

            //Job Number.
            LorraniaDataGridIntegerColumn jobNumberColumn = new LorraniaDataGridIntegerColumn();
            jobNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "JobNumberShort"));
            jobNumberColumn.ColumnMode = ColumnMode.READ_ONLY;
            jobNumberColumn.Binding = new System.Windows.Data.Binding("JobNumber");
            jobNumberColumn.Width = new DataGridLength(1, DataGridLengthUnitType.Auto);
            this.jobNumberResultLorraniaDataGrid.Columns.Insert(columnIndex, jobNumberColumn);
            columnIndex++;

            //Part Number.
            LorraniaDataGridTextColumn partNumberColumn = new LorraniaDataGridTextColumn();
            partNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PartNumber"));
            partNumberColumn.ColumnMode = ColumnMode.READ_ONLY;
            partNumberColumn.Binding = new System.Windows.Data.Binding("PartNumber");
            partNumberColumn.Width = new DataGridLength(1, DataGridLengthUnitType.Auto);
            this.jobNumberResultLorraniaDataGrid.Columns.Insert(columnIndex, partNumberColumn);
            columnIndex++;

            //Due Date.
            LorraniaDataGridDateColumn dueDateColumn = new LorraniaDataGridDateColumn();
            dueDateColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "DueDate"));
            dueDateColumn.ColumnMode = ColumnMode.READ_ONLY;
            dueDateColumn.Binding = new System.Windows.Data.Binding("DueDate");
            dueDateColumn.Width = new DataGridLength(1, DataGridLengthUnitType.Auto);
            this.jobNumberResultLorraniaDataGrid.Columns.Insert(columnIndex, dueDateColumn);
            columnIndex++;

            //Work Order Number.
            LorraniaDataGridTextColumn woNumberColumn = new LorraniaDataGridTextColumn();
            woNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "WorkOrderNumberShort1"));
            woNumberColumn.ColumnMode = ColumnMode.READ_ONLY;
            woNumberColumn.Binding = new System.Windows.Data.Binding("WorkOrderNumber");
            woNumberColumn.Width = new DataGridLength(1, DataGridLengthUnitType.Auto);
            this.jobNumberResultLorraniaDataGrid.Columns.Insert(columnIndex, woNumberColumn);
            columnIndex++;

            //Quantity Due.
            LorraniaDataGridDecimalColumn qtyDueColumn = new LorraniaDataGridDecimalColumn();
            qtyDueColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityDueShort"));
            qtyDueColumn.ColumnMode = ColumnMode.READ_ONLY;
            qtyDueColumn.Binding = new System.Windows.Data.Binding("QuantityDue");
            qtyDueColumn.Width = new DataGridLength(1, DataGridLengthUnitType.Auto);
            this.jobNumberResultLorraniaDataGrid.Columns.Insert(columnIndex, qtyDueColumn);
            columnIndex++;

            //Quantity Shipped.
            LorraniaDataGridDecimalColumn qtyShippedColumn = new LorraniaDataGridDecimalColumn();
            qtyShippedColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityShipped"));
            qtyShippedColumn.ColumnMode = ColumnMode.READ_ONLY;
            qtyShippedColumn.Binding = new System.Windows.Data.Binding("QuantityShipped");
            qtyShippedColumn.Width = new DataGridLength(1, DataGridLengthUnitType.Auto);
            this.jobNumberResultLorraniaDataGrid.Columns.Insert(columnIndex, qtyShippedColumn);
            columnIndex++;

            //Quantity To Fabricate.
            LorraniaDataGridDecimalColumn qtyToFabColumn = new LorraniaDataGridDecimalColumn();
            qtyToFabColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityToFabricateShort"));
            qtyToFabColumn.ColumnMode = ColumnMode.READ_ONLY;
            qtyToFabColumn.Binding = new System.Windows.Data.Binding("QuantityToFabricate");
            qtyToFabColumn.Width = new DataGridLength(1, DataGridLengthUnitType.Auto);
            this.jobNumberResultLorraniaDataGrid.Columns.Insert(columnIndex, qtyToFabColumn);
            columnIndex++;

            //Status.
            LorraniaDataGridTextColumn statusColumn = new LorraniaDataGridTextColumn();
            statusColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Status"));
            statusColumn.ColumnMode = ColumnMode.READ_ONLY;
            statusColumn.Binding = new System.Windows.Data.Binding("SalesOrderLineLotStatus");
            statusColumn.Width = new DataGridLength(1, DataGridLengthUnitType.Auto);
            this.jobNumberResultLorraniaDataGrid.Columns.Insert(columnIndex, statusColumn);
            columnIndex++;

            //Customer.
            LorraniaDataGridTextColumn customerColumn = new LorraniaDataGridTextColumn();
            customerColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Customer"));
            customerColumn.ColumnMode = ColumnMode.READ_ONLY;
            customerColumn.Binding = new System.Windows.Data.Binding("Customer");
            customerColumn.Width = new DataGridLength(1, DataGridLengthUnitType.Auto);
            this.jobNumberResultLorraniaDataGrid.Columns.Insert(columnIndex, customerColumn);
            columnIndex++;

            //Purchase Order Number.
            LorraniaDataGridTextColumn purchaseOrderSuffixColumn = new LorraniaDataGridTextColumn();
            purchaseOrderSuffixColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PurchaseOrderNumber"));
            purchaseOrderSuffixColumn.ColumnMode = ColumnMode.READ_ONLY;
            purchaseOrderSuffixColumn.Binding = new System.Windows.Data.Binding("PurchaseOrderNumber");
            purchaseOrderSuffixColumn.Width = new DataGridLength(1, DataGridLengthUnitType.Auto);
            this.jobNumberResultLorraniaDataGrid.Columns.Insert(columnIndex, purchaseOrderSuffixColumn);
            columnIndex++;

            jobNumberResultLorraniaDataGrid.LoadUserPreferences();
        }

        /// <summary>
        /// MRP layout: the same fields as the inventory layout, except that customer comes right
        /// after the picked column. User preferences are applied after the columns are built, as in
        /// the other layouts.
        /// </summary>
        private void SetupForMRP()
        {
            jobNumberResultLorraniaDataGrid.Columns.Clear();

            int columnIndex = 0;

            //Picked.
            LorraniaDataGridCheckBoxColumn pickedCheckboxColumn = new LorraniaDataGridCheckBoxColumn();
            pickedCheckboxColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Picked"));
            pickedCheckboxColumn.ColumnMode = ColumnMode.EDITABLE;
            pickedCheckboxColumn.Checked += PickedListViewCheckBox_Checked;
            pickedCheckboxColumn.Unchecked += PickedListViewCheckBox_Unchecked;
            pickedCheckboxColumn.Binding = new System.Windows.Data.Binding("Selected");
            pickedCheckboxColumn.Width = new DataGridLength(1, DataGridLengthUnitType.Auto);
            this.jobNumberResultLorraniaDataGrid.Columns.Insert(columnIndex, pickedCheckboxColumn);
            columnIndex++;

            //Customer
            LorraniaDataGridTextColumn customerColumn = new LorraniaDataGridTextColumn();
            customerColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Customer"));
            customerColumn.ColumnMode = ColumnMode.READ_ONLY;
            customerColumn.Binding = new System.Windows.Data.Binding("Customer");
            customerColumn.Width = new DataGridLength(1, DataGridLengthUnitType.Auto);
            this.jobNumberResultLorraniaDataGrid.Columns.Insert(columnIndex, customerColumn);
            columnIndex++;

            //Part Number.
            LorraniaDataGridTextColumn partNumberColumn = new LorraniaDataGridTextColumn();
            partNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PartNumber"));
            partNumberColumn.ColumnMode = ColumnMode.READ_ONLY;
            partNumberColumn.Binding = new System.Windows.Data.Binding("PartNumber");
            partNumberColumn.Width = new DataGridLength(1, DataGridLengthUnitType.Auto);
            this.jobNumberResultLorraniaDataGrid.Columns.Insert(columnIndex, partNumberColumn);
            columnIndex++;

            //Revision.
            LorraniaDataGridTextColumn revisionColumn = new LorraniaDataGridTextColumn();
            revisionColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Revision"));
            revisionColumn.ColumnMode = ColumnMode.READ_ONLY;
            revisionColumn.Binding = new System.Windows.Data.Binding("Revision");
            revisionColumn.Width = new DataGridLength(1, DataGridLengthUnitType.Auto);
            this.jobNumberResultLorraniaDataGrid.Columns.Insert(columnIndex, revisionColumn);
            columnIndex++;

            //Description.
            LorraniaDataGridTextColumn descriptionColumn = new LorraniaDataGridTextColumn();
            descriptionColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description"));
            descriptionColumn.ColumnMode = ColumnMode.READ_ONLY;
            descriptionColumn.Binding = new System.Windows.Data.Binding("ItemDescription");
            descriptionColumn.Width = new DataGridLength(1, DataGridLengthUnitType.Auto);
            this.jobNumberResultLorraniaDataGrid.Columns.Insert(columnIndex, descriptionColumn);
            columnIndex++;

            //Item Type.
            LorraniaDataGridTextColumn itemTypeColumn = new LorraniaDataGridTextColumn();
            itemTypeColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Type"));
            itemTypeColumn.ColumnMode = ColumnMode.READ_ONLY;
            itemTypeColumn.Binding = new System.Windows.Data.Binding("ItemType");
            itemTypeColumn.Width = new DataGridLength(1, DataGridLengthUnitType.Auto);
            this.jobNumberResultLorraniaDataGrid.Columns.Insert(columnIndex, itemTypeColumn);
            columnIndex++;

            //Due Date.
            LorraniaDataGridDateColumn dueDateColumn = new LorraniaDataGridDateColumn();
            dueDateColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "DueDate"));
            dueDateColumn.ColumnMode = ColumnMode.READ_ONLY;
            dueDateColumn.Binding = new System.Windows.Data.Binding("DueDate");
            dueDateColumn.Width = new DataGridLength(1, DataGridLengthUnitType.Auto);
            this.jobNumberResultLorraniaDataGrid.Columns.Insert(columnIndex, dueDateColumn);
            columnIndex++;

            //Quantity To Fabricate.
            LorraniaDataGridDecimalColumn qtyToFabColumn = new LorraniaDataGridDecimalColumn();
            qtyToFabColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityToFabricateShort"));
            qtyToFabColumn.ColumnMode = ColumnMode.READ_ONLY;
            qtyToFabColumn.Binding = new System.Windows.Data.Binding("QuantityToFabricate");
            qtyToFabColumn.Width = new DataGridLength(1, DataGridLengthUnitType.Auto);
            this.jobNumberResultLorraniaDataGrid.Columns.Insert(columnIndex, qtyToFabColumn);
            columnIndex++;

            //Quantity Demand.
            LorraniaDataGridDecimalColumn qtyDemandColumn = new LorraniaDataGridDecimalColumn();
            qtyDemandColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityDemandShort"));
            qtyDemandColumn.ColumnMode = ColumnMode.READ_ONLY;
            qtyDemandColumn.Binding = new System.Windows.Data.Binding("QuantityDemand");
            qtyDemandColumn.Width = new DataGridLength(1, DataGridLengthUnitType.Auto);
            this.jobNumberResultLorraniaDataGrid.Columns.Insert(columnIndex, qtyDemandColumn);
            columnIndex++;

            //Quantity On Hand
            LorraniaDataGridDecimalColumn qtyOnHandColumn = new LorraniaDataGridDecimalColumn();
            qtyOnHandColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityOnHandShort"));
            qtyOnHandColumn.ColumnMode = ColumnMode.READ_ONLY;
            qtyOnHandColumn.Binding = new System.Windows.Data.Binding("QuantityOnHand");
            qtyOnHandColumn.Width = new DataGridLength(1, DataGridLengthUnitType.Auto);
            this.jobNumberResultLorraniaDataGrid.Columns.Insert(columnIndex, qtyOnHandColumn);
            columnIndex++;

            //Quantity WIP
            LorraniaDataGridDecimalColumn qtyWIPColumn = new LorraniaDataGridDecimalColumn();
            qtyWIPColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityWIP"));
            qtyWIPColumn.ColumnMode = ColumnMode.READ_ONLY;
            qtyWIPColumn.Binding = new System.Windows.Data.Binding("QuantityWIP");
            qtyWIPColumn.Width = new DataGridLength(1, DataGridLengthUnitType.Auto);
            this.jobNumberResultLorraniaDataGrid.Columns.Insert(columnIndex, qtyWIPColumn);
            columnIndex++;

            jobNumberResultLorraniaDataGrid.LoadUserPreferences();
        }

        /// <summary>
        /// Loads the row's item by id and refreshes the item panel, then restores the quantity and
        /// due date remembered for that item, or clears both. Setting the picker to the cached date
        /// does not change the cache, because DueDatePicker_ValueChanged writes only when the date
        /// differs. Clearing the picker returns early in that handler.
        /// </summary>
        private void JobNumberResultLorraniaDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            JobNumberQuery jobNumberQuery = jobNumberResultLorraniaDataGrid.SelectedItem as JobNumberQuery;
            if (jobNumberQuery == null)
            {
                return;
            }

            _item = _itemManager.FindById(jobNumberQuery.ItemId.Value);
            
            SetupItemInformation();

            AddWorkOrderUtil temp = _addWorkOrderUtil.Where(a => a.ItemId == _item.Id).FirstOrDefault();
            if (temp != null)
            {
                qtyToFabTextBox.Value = temp.QtyToFab;
                dueDatePicker.Value = temp.DueDate;
            }
            else
            {
                qtyToFabTextBox.Value = null;
                dueDatePicker.Value = null;
            }
        }

        /// <summary>
        /// Sums QuantityToFabricate over the ticked rows of the toggled row's item; for example,
        /// ticked rows of one item at 10 and 15 give 25. Null quantities are skipped by Sum. When
        /// no ticked rows remain for that item, nothing is updated, so the text box and the cache
        /// entry keep their last values.
        /// </summary>
        private void CaculateQtyToFabricate(ObservableCollection<JobNumberQuery> resultCollection, JobNumberQuery selectedJobNumberQuery)
        {
            List<JobNumberQuery> jobNumberQueries = resultCollection.Where(r => r.Selected && r.ItemId == selectedJobNumberQuery.ItemId).ToList();

            if (jobNumberQueries != null && jobNumberQueries.Count > 0)
            {
                decimal qtyToFab = jobNumberQueries.Sum(r => r.QuantityToFabricate).Value;
                qtyToFabTextBox.Value = qtyToFab;

                // A new work order takes the earliest working-day due date of the ticked rows. An
                // existing one only moves its due date and on-dock date earlier, to the toggled
                // row's due date, and never later.
                if (WorkOrder == null || WorkOrder.IsNew)
                {
                    CaculateDueDate(jobNumberQueries);
                }
                else
                {
                    if (WorkOrder.DueDate != null && selectedJobNumberQuery.DueDate != null
                        && WorkOrder.DueDate > selectedJobNumberQuery.DueDate)
                    {
                        WorkOrder.DueDate = selectedJobNumberQuery.DueDate;
                        WorkOrder.CustomerOnDockDate = selectedJobNumberQuery.DueDate;
                    }
                    customerOnDockDateTextBox.Text = WorkOrder.CustomerOnDockDate != null ? WorkOrder.CustomerOnDockDate.Value.ToShortDateString() : string.Empty;
                    dueDatePicker.Value = WorkOrder.DueDate;
                }

                // The cache entry for this item is created on first use or updated in place. It
                // stores the new sum and the due date now shown in the picker, and the entry keeps
                // its position in the list.
                AddWorkOrderUtil objTemp = _addWorkOrderUtil.Where(a => a.ItemId == selectedJobNumberQuery.ItemId).FirstOrDefault();
                if (objTemp == null)
                {
                    objTemp = new AddWorkOrderUtil();
                    if (selectedJobNumberQuery.ItemId != null)
                    {
                        objTemp.ItemId = selectedJobNumberQuery.ItemId.Value;
                    }
                    if (dueDatePicker.Value != null && dueDatePicker.Value != null)
                    {
                        objTemp.DueDate = dueDatePicker.Value.Value;
                    }
                    objTemp.QtyToFab = qtyToFab;
                    _addWorkOrderUtil.Add(objTemp);
                }
                else
                {
                    if (dueDatePicker.Value != null && dueDatePicker.Value != null)
                    {
                        objTemp.DueDate = dueDatePicker.Value.Value;
                    }
                    objTemp.QtyToFab = qtyToFab;
                    int index = _addWorkOrderUtil.IndexOf(objTemp);
                    _addWorkOrderUtil.RemoveAt(index);
                    _addWorkOrderUtil.Insert(index, objTemp);
                }
            }
        }

        /// <summary>
        /// Walks the ticked rows of one item and keeps the earliest due date, after SetDueDate
        /// pulls each date back to a working day. It also keeps that row's sales order and
        /// customer. Once a date exists, rows without a due date are passed over. While no date has
        /// been found yet, each row replaces the kept sales order and customer.
        /// </summary>
        private void CaculateDueDate(List<JobNumberQuery> results)
        {
            DateTime? date;

            
            SalesOrder so = null;
            Party cust = null;

            {
                date = null;
                int salesOrderId = 0;
                int customerId = 0; 
                for (int i=0; i<results.Count;i++)
                {
                    JobNumberQuery jobNumberQuery = results[i];
                    if (date == null)
                    {
                        date = jobNumberQuery.DueDate != null ? SetDueDate(jobNumberQuery.DueDate.Value) : null;
                        if (jobNumberQuery.SalesOrderId != null)
                        {
                            salesOrderId = jobNumberQuery.SalesOrderId.Value;
                        }

                        if (jobNumberQuery.CustomerId != null)
                        {
                            customerId = jobNumberQuery.CustomerId.Value;
                        }
                    }
                    else
                    {
                        // The raw due date is compared against the date that was already adjusted.
                        // With weekends off, a first row due on a Sunday is kept as the Friday
                        // before it. A later row due on the Saturday in between is not earlier
                        // than that Friday, so it is ignored.
                        if (jobNumberQuery.DueDate != null && date != null && jobNumberQuery.DueDate < date)
                        {
                            date = SetDueDate(jobNumberQuery.DueDate.Value);
                            if (jobNumberQuery.SalesOrderId != null)
                            {
                                salesOrderId = jobNumberQuery.SalesOrderId.Value;
                            }

                            if (jobNumberQuery.CustomerId != null)
                            {
                                customerId = jobNumberQuery.CustomerId.Value;
                            }
                        }
                    }
                }

                // The picker shows the working-day date. The on-dock box instead gets that date
                // shifted by the customer's ship days.
                if (date != null)
                {
                    dueDatePicker.Value = date;
                }

                // The customer id from the row takes priority; only when it is absent is the sales
                // order loaded to reach its customer key. Both lookups go to the cached party
                // list, so a customer missing from the cache leaves the on-dock box empty.
                if (customerId != 0)
                {
                    cust = CachedData.PartyList.Where(p => p.Id == customerId).FirstOrDefault();
                }
                else  if (salesOrderId != 0)
                {
                    so = _salesOrderManager.FindById(salesOrderId);
                    if (so.CustomerFK != null)
                    {
                        cust = CachedData.PartyList.Where(p => p.Id == so.CustomerFK.Value).FirstOrDefault();
                    }
                }
            }
            

            if (cust != null)
            {
                date = SetWorkOrderDueDate(date, cust);

                if (date != null)
                {
                    customerOnDockDateTextBox.Text = date.Value.ToShortDateString();
                }
                else
                {
                    customerOnDockDateTextBox.Text = string.Empty;
                }
            }
            else
            {
                customerOnDockDateTextBox.Text = string.Empty;
            }
        }

        /// <summary>
        /// Steps a date back to the nearest working day of the current division. With no division
        /// settings, any work day flag unset, or every day marked off, the date is returned
        /// unchanged.
        /// </summary>
        private DateTime? SetDueDate(DateTime dateTime)
        {
            if (this.UserContext.CurrentDivision == null || this.UserContext.CurrentDivision.DivisionParameter == null)
            {
                return dateTime;
            }

            if (this.UserContext.CurrentDivision.DivisionParameter.WorkDayMonday == null || this.UserContext.CurrentDivision.DivisionParameter.WorkDayTuesday == null
                || this.UserContext.CurrentDivision.DivisionParameter.WorkDayWednesday == null || this.UserContext.CurrentDivision.DivisionParameter.WorkDayThursday == null
                || this.UserContext.CurrentDivision.DivisionParameter.WorkDayFriday == null || this.UserContext.CurrentDivision.DivisionParameter.WorkDaySaturday == null
                || this.UserContext.CurrentDivision.DivisionParameter.WorkDaySunday == null
                || (this.UserContext.CurrentDivision.DivisionParameter.WorkDayMonday == false
                && this.UserContext.CurrentDivision.DivisionParameter.WorkDayTuesday == false
                && this.UserContext.CurrentDivision.DivisionParameter.WorkDayWednesday == false
                && this.UserContext.CurrentDivision.DivisionParameter.WorkDayThursday == false
                && this.UserContext.CurrentDivision.DivisionParameter.WorkDayFriday == false
                && this.UserContext.CurrentDivision.DivisionParameter.WorkDaySaturday == false
                && this.UserContext.CurrentDivision.DivisionParameter.WorkDaySunday == false))
            {
                return dateTime;
            }

            // Each pass returns when the current weekday is a working day, and otherwise moves
            // back one day. With Saturday and Sunday off, a Sunday becomes Saturday and then
            // Friday, which is returned. After five non-working days the date reached is returned
            // as it is.
            for (int i = 0; i < 5; i++)
            {
                switch (dateTime.DayOfWeek)
                {
                    case DayOfWeek.Sunday:
                        if (this.UserContext.CurrentDivision.DivisionParameter.WorkDaySunday == true)
                        {
                            return dateTime;
                        }
                        dateTime = dateTime.AddDays(-1);
                        break;
                    case DayOfWeek.Monday:
                        if (this.UserContext.CurrentDivision.DivisionParameter.WorkDayMonday == true)
                        {
                            return dateTime;
                        }
                        dateTime = dateTime.AddDays(-1);
                        break;
                    case DayOfWeek.Tuesday:
                        if (this.UserContext.CurrentDivision.DivisionParameter.WorkDayTuesday == true)
                        {
                            return dateTime;
                        }
                        dateTime = dateTime.AddDays(-1);
                        break;
                    case DayOfWeek.Wednesday:
                        if (this.UserContext.CurrentDivision.DivisionParameter.WorkDayWednesday == true)
                        {
                            return dateTime;
                        }
                        dateTime = dateTime.AddDays(-1);
                        break;
                    case DayOfWeek.Thursday:
                        if (this.UserContext.CurrentDivision.DivisionParameter.WorkDayThursday == true)
                        {
                            return dateTime;
                        }
                        dateTime = dateTime.AddDays(-1);
                        break;
                    case DayOfWeek.Friday:
                        if (this.UserContext.CurrentDivision.DivisionParameter.WorkDayFriday == true)
                        {
                            return dateTime;
                        }
                        dateTime = dateTime.AddDays(-1);
                        break;
                    case DayOfWeek.Saturday:
                        if (this.UserContext.CurrentDivision.DivisionParameter.WorkDaySaturday == true)
                        {
                            return dateTime;
                        }
                        dateTime = dateTime.AddDays(-1);
                        break;
                }
            }

            return dateTime;
        }

        /// <summary>
        /// Applies the customer's work order ship days through CalculateDate when the date and the
        /// party are both present and ship days are set. Otherwise the date comes back unchanged,
        /// including null.
        /// </summary>
        private DateTime? SetWorkOrderDueDate(DateTime? date, Party party)
        {
            if (date != null && party != null)
            {
                if (party.WorkOrderShipDays != null)
                {
                    return CalculateDate.ConvertWorkOrderSchedulingDates(date.Value, party.WorkOrderShipDays.Value, this.UserContext);
                }
            }

            return date;
        }

        /// <summary>
        /// On Enter, loads the lines of the typed sales order into the combo and clears its
        /// selection under IsProcessing, so the combo handler stays quiet. It then takes the item
        /// and customer from the first line and searches. An empty box only refreshes the item
        /// panel. The grid selection handler is called directly; it reads the grid's own selection,
        /// so the null arguments are not used.
        /// </summary>
        private void SalesOrderNumberTextBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return || e.Key == System.Windows.Input.Key.Return)
            {
                LorraniaIntegerTextBox inTextBox = (LorraniaIntegerTextBox)sender;
                if (inTextBox.Value == null)
                {
                    SetupItemInformation();
                    return;
                }

                int salesOrderNumber = (int)inTextBox.Value;
                List<SalesOrderLine> salesOrderLine = _salesOrderLineManager.FindBySalesOrderNumber(salesOrderNumber);

                if (salesOrderLine != null && salesOrderLine.Count > 0)
                {
                    LoadJobNumberComboBox(salesOrderLine);
                    IsProcessing = true;
                    jobNumberComboBox.SelectedIndex = -1;
                    IsProcessing = false;

                    SetWOItemInformation(salesOrderLine[0]);
                    SetupItemInformation();

                    Search();

                    JobNumberResultLorraniaDataGrid_SelectionChanged(null, null);
                }
                else
                {
                    Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("WorkOrderNewAdd", "SalesOrderNumberDoesNotExistDialogBox"));
                    salesOrderTextBox.Focus();
                }
            }
        }

        /// <summary>
        /// On Enter, finds the line with this job number and selects it in the combo under
        /// IsProcessing. That stops JobNumberComboBox_SelectionChanged from running the setup a
        /// second time, so item, customer and search are set up once here. An empty box does
        /// nothing.
        /// </summary>
        private void JobNumberTextBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return || e.Key == System.Windows.Input.Key.Return)
            {
                LorraniaIntegerTextBox inTextBox = sender as LorraniaIntegerTextBox;
                if (inTextBox.Value == null)
                {
                    return;
                }

                int jobNumberValue = (int)inTextBox.Value;
                SalesOrderLine salesOrderLine = _salesOrderLineManager.FindByJobNumber(jobNumberValue);
                if (salesOrderLine != null)
                {

                    IsProcessing = true;
                    jobNumberComboBox.SelectedItem = salesOrderLine;
                    IsProcessing = false;
                    
                    SetUpJobNumberInformation(salesOrderLine);
                }
                else
                {
                    Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("WorkOrderNewAdd", "JobNumberDoesNotExistDialogBox"));
                    jobNumberTextBox.Focus();
                }
            }
        }

        /// <summary>
        /// Copies the picked line's job number into the job number box under IsProcessing. It then
        /// loads the item and customer from the line and searches.
        /// </summary>
        private void JobNumberComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }
            
            SalesOrderLine salesOrderLine = jobNumberComboBox.SelectedItem as SalesOrderLine;
            if (salesOrderLine == null)
            {
                return;
            }

            IsProcessing = true;
            jobNumberTextBox.Value = salesOrderLine.JobNumber;
            IsProcessing = false;

            SetUpJobNumberInformation(salesOrderLine);
        }

        /// <summary>
        /// The item panel uses a copy of the line's item, or the item fetched by key when the line
        /// carries none; with neither, an empty Item is shown. The work order itself takes the
        /// line's item and the customer of the line's sales order.
        /// </summary>
        private void SetUpJobNumberInformation(SalesOrderLine salesOrderLine)
        {

            _item = new Item();

            if (salesOrderLine.Item != null)
            {
                _item.CopyFrom(salesOrderLine.Item);
            }
            else if(salesOrderLine.ItemFK != null)
            {
                _item = _itemManager.FindById(salesOrderLine.ItemFK.Value);
            }

            SetWOItemInformation(salesOrderLine);
            SetupItemInformation();

            Search();
        }

        /// <summary>
        /// Clearing the box drops the current item and empties the grid. Any edit typed here
        /// switches the router search to look up by item.
        /// </summary>
        private void SearchPartNumberTextBox_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            if (searchItemTextBox.Text == string.Empty)
            {
                _item = null;
                jobNumberResultLorraniaDataGrid.ItemsSource = null;
            }

            _routerSearchBy = RouterDictionary.RouterSearchByEnum.ITEM;
            _routerSearchAt = SearchDictionary.SearchAtEnumAdv.CONTAINS;
        }

        /// <summary>
        /// Enter or Tab tries an exact part number match first and falls back to the advanced
        /// search dialog. An empty box resets the whole form through ResetData.
        /// </summary>
        private void SearchPartNumberTextBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return || e.Key == System.Windows.Input.Key.Tab)
            {
                string itemText = searchItemTextBox.Text.Trim();

                _routerSearchBy = RouterDictionary.RouterSearchByEnum.ITEM;
                _routerSearchAt = SearchDictionary.SearchAtEnumAdv.CONTAINS;

                if (itemText.Length > 0)
                {
                    Item item = _itemManager.FindByPartNumber(itemText);
                    if (item == null)
                    {
                        SearchItem();
                    }
                    else
                    {
                        SetUpItem(item);
                    }
                }
                else
                {
                    ResetData();
                }
            }
        }

        private void SearchItemButton_Click(object sender, RoutedEventArgs e)
        {
            SearchItem();
        }

        /// <summary>
        /// The advanced item search dialog edits the passed settings by reference. The settings are
        /// kept, and the item used, only when an active item with no inactive date comes back. That
        /// item is reloaded by id so the full record is used.
        /// </summary>
        private void SearchItem()
        {
            int partSearchType = this.ItemSearchType;
            int partSearchBy = this.ItemSearchBy;
            int partSearchAt = this.ItemSearchAt;
            string searchValue = searchItemTextBox.Text.Trim();
            bool isIncludedArchive = this.ItemIncludeArchive;
            bool isIncludedAllDivision = this.ItemIncludeAllDivisions;
            Item resultItem = null;

            Lorrania.Client.UIManager.UIManager.ShowItemAdvanceSearchDialog(ref partSearchType, ref partSearchBy, ref partSearchAt,
                ref searchValue, ref isIncludedArchive, ref resultItem, ref isIncludedAllDivision, false);

            if (resultItem != null)
            {
                if (resultItem.InactiveDate == null)
                {
                    this.ItemSearchType = partSearchType;
                    this.ItemSearchBy = partSearchBy;
                    this.ItemSearchAt = partSearchAt;
                    this.ItemIncludeArchive = isIncludedArchive;
                    this.ItemIncludeAllDivisions = isIncludedAllDivision;

                    resultItem = _itemManager.FindById(resultItem.Id);

                    SetUpItem(resultItem);
                }
                else
                {
                    Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("WorkOrderNewAdd", "ItemInactiveDialogMessage"));
                }
            }
        }

        /// <summary>
        /// The text is set under IsProcessing so SearchPartNumberTextBox_TextChanged ignores it.
        /// The work order takes the item's values and its default router; the router box changes
        /// only when a default router exists. The item panel and the grid are then refreshed.
        /// </summary>
        private void SetUpItem(Item resultItem)
        {
            IsProcessing = true;

            searchItemTextBox.Text = resultItem.PartNumber;

            WorkOrderParameter.CopyFromItem(WorkOrder, resultItem);

            WorkOrder.Router = _routerManager.FindDefaultByItemId(resultItem.Id);

            if (WorkOrder.Router != null)
            {
                searchRouterTextBox.Text = WorkOrder.Router.RouterNumber;
            }

            IsProcessing = false;

            _item = resultItem;
            SetupItemInformation();

            Search();
        }

        /// <summary>
        /// Typing a router number switches the router search to default router mode, unless the
        /// change comes from code under IsProcessing.
        /// </summary>
        private void SearchRouterNumberTextBox_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }
            _routerSearchBy = RouterDictionary.RouterSearchByEnum.DEFAULT_ROUTER;
            _routerSearchAt = SearchDictionary.SearchAtEnumAdv.CONTAINS;
        }

        /// <summary>
        /// Enter or Tab tries an exact router number match and otherwise opens the search dialog.
        /// The status message box is closed afterwards either way.
        /// </summary>
        private void SearchRouterNumberTextBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return || e.Key == System.Windows.Input.Key.Tab)
            {
                string routerText = searchRouterTextBox.Text.Trim();
                if (routerText.Length > 0)
                {
                    Router router = _routerManager.FindByRouterNumber(routerText);
                    if (router == null)
                    {
                        SearchRouter();
                    }
                    else
                    {
                        SetupRouter(router);
                    }
                }

                StatusMessageBox.CloseDialog();
            }
        }

        private void SearchRouterButton_Click(object sender, RoutedEventArgs e)
        {
            SearchRouter();
        }

        /// <summary>
        /// When the part number box has text, the dialog opens searching routers by that item.
        /// Otherwise it reuses the last search mode, match position and value. These are stored
        /// back only when a router is picked.
        /// </summary>
        private void SearchRouter()
        {
            RouterDictionary.RouterSearchByEnum routerSearchBy = _routerSearchBy;
            string searchValue = string.Empty;
            SearchDictionary.SearchAtEnumAdv routerSearchAt = _routerSearchAt;

            if (searchItemTextBox.Text != string.Empty)
            {
                routerSearchBy = RouterDictionary.RouterSearchByEnum.ITEM;
                routerSearchAt = SearchDictionary.SearchAtEnumAdv.CONTAINS;
                searchValue = searchItemTextBox.Text.Trim();
            }
            else
            {
                routerSearchAt = _routerSearchAt;
                searchValue = _routerSearchValue;
            }

            Router resultRouter = null;

            Lorrania.Client.UIManager.UIManager.ShowRouterAdvanceSearchDialog(ref routerSearchBy, ref routerSearchAt, ref searchValue, ref resultRouter, null, true); ;

            if (resultRouter != null)
            {
                _routerSearchBy = routerSearchBy;
                _routerSearchAt = routerSearchAt;
                _routerSearchValue = searchValue;

                SetupRouter(resultRouter);
            }
        }

        /// <summary>
        /// A picked router becomes the work order's router. Its item is loaded into the work order
        /// and the item panel, and its customer is copied when it has one. The boxes are filled
        /// under IsProcessing so their text handlers do not reset the search modes, and one search
        /// runs at the end.
        /// </summary>
        private void SetupRouter(Router resultRouter)
        {
            IsProcessing = true;

            searchRouterTextBox.Text = resultRouter.RouterNumber;

            WorkOrder.Router = resultRouter;
            _item = _itemManager.FindById(resultRouter.Item.Id);
            WorkOrderParameter.CopyFromItem(WorkOrder, _item);
            SetupItemInformation();

            searchItemTextBox.Text = _item.PartNumber;

            Party cust = null;
            if (resultRouter.Customer != null)
            {
                cust = _partyManager.FindById(resultRouter.Customer.Id);

                if (cust != null)
                {
                    searchCustomerTextBox.Text = cust.Name;
                }

                WorkOrderParameter.CopyFromCustomer(WorkOrder, cust);
            }

            IsProcessing = false;

            Search();
        }

        private void SearchCustomerButton_Click(object sender, RoutedEventArgs e)
        {
            SearchCustomer();
        }

        /// <summary>
        /// The party search dialog edits the passed settings by reference. Inactive or on-hold
        /// customers are refused with a warning and nothing changes. Otherwise the settings are
        /// kept, the customer is copied into the work order, and the grid is searched again unless
        /// the form is in no-job-number mode.
        /// </summary>
        private void SearchCustomer()
        {
            int partySearchAt = this._partySearchAt;
            int partySearchBy = this._partySearchBy;
            int partySearchType = this._partySearchType;
            string searchValue = searchCustomerTextBox.Text;
            Party resultParty = null;

            Lorrania.Client.UIManager.UIManager.ShowPartyAdvanceSearchDialog(ref partySearchType, ref partySearchBy, ref partySearchAt,
                ref searchValue, null, true, ref resultParty, default(PartySearchEnum), false);

            if (resultParty != null)
            {
                if (resultParty.InactiveDate != null)
                {
                    Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("WorkOrderNewAdd", "CustomerInactiveDialogMessage"));
                    return;
                }

                if (resultParty.OnHoldDate != null)
                {
                    Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("WorkOrderNewAdd", "CustomerOnHoldDialogMessage"));
                    return;
                }

                this._partySearchAt = partySearchAt;
                this._partySearchBy = partySearchBy;
                this._partySearchType = partySearchType;
                
                searchCustomerTextBox.Text = resultParty.Name;
                WorkOrderParameter.CopyFromCustomer(WorkOrder, resultParty);

                if (createWOWithOutJobNumberCheckBox.IsChecked != true)
                {
                    Search();
                }
            }
        }

        /// <summary>
        /// Enters no-job-number mode: the grid is emptied and the search and multiple-item controls
        /// are disabled. Saving then takes the single order path, with quantity and due date read
        /// from the form.
        /// </summary>
        private void CreateWOWithOutJobNumberCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            jobNumberResultLorraniaDataGrid.ItemsSource = null;
            SetNoJobNumberCheckBox(false);
            SetButtons(false);
        }

        private void SetNoJobNumberCheckBox(bool status)
        {
            multipleItemGroupBox.IsEnabled = status;
            searchButton.IsEnabled = status;
            searchOptionsGroupBox.IsEnabled = status;
        }

        /// <summary>
        /// Re-enables the search controls. The grid stays empty until the next search.
        /// </summary>
        private void CreateWOWithOutJobNumberCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            SetNoJobNumberCheckBox(true);
        }

        /// <summary>
        /// A negative quantity is refused and the box is cleared. A valid value goes into the cache
        /// entry of the selected row's item only when that entry already exists and holds a
        /// different value. CreateWorkOrders uses this value for that item.
        /// </summary>
        private void QtyToFabTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            if (qtyToFabTextBox.Value == null)
            {
                return;
            }

            decimal quantity = (decimal)qtyToFabTextBox.Value;
            if (quantity < 0)
            {
                Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("WorkOrderNewAdd", "QtyToFabNegativeDialogBox"));
                qtyToFabTextBox.Value = null;
                qtyToFabTextBox.Focus();
            }
            else
            {
                JobNumberQuery query = jobNumberResultLorraniaDataGrid.SelectedItem as JobNumberQuery;
                if (query != null)
                {
                    AddWorkOrderUtil temp = _addWorkOrderUtil.Where(a => a.ItemId == query.ItemId).FirstOrDefault();
                    if (temp != null && temp.QtyToFab != quantity)
                    {
                        int index = _addWorkOrderUtil.IndexOf(temp);
                        temp.QtyToFab = quantity;
                        _addWorkOrderUtil.RemoveAt(index);
                        _addWorkOrderUtil.Insert(index, temp);
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same rule as the quantity box: the selected row's cache entry takes the new
        /// date only when the entry exists and its date differs. A cleared picker or no selected
        /// row changes nothing.
        /// </summary>
        private void DueDatePicker_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (dueDatePicker.Value == null)
            {
                return;
            }

            DateTime dueDate = dueDatePicker.Value.Value;
            JobNumberQuery query = jobNumberResultLorraniaDataGrid.SelectedItem as JobNumberQuery;
            if (query == null)
            {
                return;
            }

            AddWorkOrderUtil temp = _addWorkOrderUtil.Where(a => a.ItemId == query.ItemId).FirstOrDefault();
            if (temp != null && temp.DueDate != dueDate)
            {
                int index = _addWorkOrderUtil.IndexOf(temp);
                temp.DueDate = dueDate;
                _addWorkOrderUtil.RemoveAt(index);
                _addWorkOrderUtil.Insert(index, temp);
            }
        }

        /// <summary>
        /// In no-job-number mode a quantity and a due date must be filled; otherwise at least one
        /// grid row must be ticked. In both modes an item must be chosen. The first failing check
        /// shows a warning, moves focus to the related control and returns false.
        /// </summary>
        protected override bool ValidateSaveData()
        {
            if (createWOWithOutJobNumberCheckBox.IsChecked == true)
            {
                if (qtyToFabTextBox.Value == null)
                {
                    Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("WorkOrderNewAdd", "NoQtyToFabDialogMessage"));
                    qtyToFabTextBox.Focus();

                    return false;
                }
                else if (dueDatePicker.Value == null)
                {
                    Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "NoDueDateSelectedDialogMessage"));
                    dueDatePicker.Focus();

                    return false;
                }
            }
            else
            {
                ObservableCollection<JobNumberQuery> resultCollection = jobNumberResultLorraniaDataGrid.ItemsSource as ObservableCollection<JobNumberQuery>;

                JobNumberQuery selectedResult = null;
                if (resultCollection != null)
                {
                    selectedResult = resultCollection.Where(c => c.Selected == true).FirstOrDefault();
                }

                if (resultCollection == null || selectedResult == null)
                {
                    Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("WorkOrderNewAdd", "NOJobNumberSelectedDialogBox"));
                    qtyToFabTextBox.Focus();

                    return false;
                }
            }

            if (_item == null)
            {
                Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("WorkOrderNewAdd", "NOItemDialogBox"));
                searchItemTextBox.Focus();

                return false;
            }

            return true;
        }

        /// <summary>
        /// Chooses the save path. No-job-number mode and a single ticked row go to
        /// SaveSingleWorkOrder. Several ticked rows that all share one item also go into one work
        /// order when WorkOrder is set; mixed items, or a null WorkOrder, go to
        /// SaveMultipleWorkOrders. An empty grid or no ticked row returns false.
        /// </summary>
        protected override bool SaveData()
        {
            if (createWOWithOutJobNumberCheckBox.IsChecked.Value)
            {
                return SaveSingleWorkOrder();
            }

            ObservableCollection<JobNumberQuery> resultCollection = jobNumberResultLorraniaDataGrid.ItemsSource as ObservableCollection<JobNumberQuery>;
            if (resultCollection == null || resultCollection.Count == 0)
            {
                return false;
            }

            _selectedJobNumberQueryList = resultCollection.Where(c => c.Selected == true).ToList();

            if (_selectedJobNumberQueryList == null || _selectedJobNumberQueryList.Count == 0)
            {
                return false;
            }

            if (_selectedJobNumberQueryList.Count == 1)
            {
                return SaveSingleWorkOrder();
            }
            else
            {
                JobNumberQuery jobQ = _selectedJobNumberQueryList[0];
                // Counts the rows that have the first row's item; a count equal to the total means
                // every ticked row shares that item. Three rows of one item give 3 of 3, while
                // rows of two items give fewer.
                List<JobNumberQuery> jobList = _selectedJobNumberQueryList.Where(c => c.ItemId == jobQ.ItemId).ToList();

                if (WorkOrder != null && jobList.Count == _selectedJobNumberQueryList.Count)
                {
                    return SaveSingleWorkOrder();
                }

                return SaveMultipleWorkOrders();
            }
        }

        /// <summary>
        /// Builds and saves one work order. Each ticked row becomes a WorkOrderJob, and its
        /// quantity due is added to QuantityRequired. Item, router and customer are filled from the
        /// first ticked row and from the item's defaults. The order is then saved, reloaded by id
        /// and, when new, logged. Returns false if a manager is missing or the save or the log
        /// fails.
        /// </summary>
        private bool SaveSingleWorkOrder()
        {
            if (_workOrderManager == null || _routerManager == null ||
                _salesOrderLineManager == null || _itemManager == null ||
                _partyManager == null || _activityLogManager == null)
            {
                return false;
            }

            // Reached when no working order exists. Item and router are then taken from the first
            // ticked row, which needs _selectedJobNumberQueryList to be filled.
            if (WorkOrder == null)
            {
                CreateData();
                WorkOrder.WorkOrderJobList = new ObservableCollection<WorkOrderJob>();

                JobNumberQuery jobQ = _selectedJobNumberQueryList[0];
                if (jobQ.ItemId != null)
                {
                    WorkOrder.Item = _itemManager.FindById(jobQ.ItemId.Value);
                    WorkOrder.PartNumber = WorkOrder.Item.PartNumber;
                    WorkOrder.Revision = WorkOrder.Item.Revision;
                }

                if (jobQ.RouterId != null)
                {
                    WorkOrder.Router = _routerManager.FindById(jobQ.RouterId.Value);
                }
            }

            IsProcessing = true;

            if (_selectedJobNumberQueryList != null && _selectedJobNumberQueryList.Count > 0)
            {
                int jobCount = _selectedJobNumberQueryList.Count;

                for (int i = 0; i < jobCount; i++)
                {
                    JobNumberQuery job = _selectedJobNumberQueryList[i];

                    WorkOrderJob wo = new WorkOrderJob();
                    wo.SalesOrderNumber = job.SalesOrderId.ToString();
                    wo.PurchaseOrderNumber = job.PurchaseOrderNumber;
                    wo.Quantity = job.QuantityDue;
                    wo.SalesOrderFK = job.SalesOrderId;
                    wo.SalesOrderLineFK = job.SalesOrderLineId;
                    wo.SalesOrderLineLotFK = job.SalesOrderLineLotId;

                    // A new order has no stored id yet, so the job refers to the order object; an
                    // existing order is referenced by its key.
                    if (WorkOrder.IsNew)
                    {
                        wo.WorkOrder = WorkOrder;
                    }
                    else
                    {
                        wo.WorkOrderFK = WorkOrder.Id;
                    }

                    wo.IsChanged = true;

                    // Lifted nullable addition: if QuantityRequired or QuantityDue is null, the
                    // result is null.
                    WorkOrder.QuantityRequired += job.QuantityDue;

                    WorkOrder.AddWorkOrderJob(wo);
                }
            }
            else
            {
                // With no ticked rows, the required quantity is taken from the quantity box.
                WorkOrder.QuantityRequired = (decimal?)qtyToFabTextBox.Value;
            }

            if (WorkOrder.IsNew)
            {
                WorkOrder.QuantityFab = (decimal?)qtyToFabTextBox.Value;
                WorkOrder.DueDate = dueDatePicker.Value;
            }
            else
            {
                // An existing order grows by the quantities of its jobs still marked new. For
                // example, QuantityFab 100 with new jobs of 20 and 30 becomes 150.
                decimal q = WorkOrder.WorkOrderJobList.Where(j => j.IsNew).Sum(j => j.Quantity).Value;
                WorkOrder.QuantityFab += q;
            }

            // With job numbers, the on-dock date comes from the on-dock box, which CaculateDueDate
            // fills using the customer's ship days. Without job numbers it equals the due date.
            if (createWOWithOutJobNumberCheckBox.IsChecked == false)
            {
                WorkOrder.CustomerOnDockDate = customerOnDockDateTextBox.Value;
            }
            else
            {
                WorkOrder.CustomerOnDockDate = dueDatePicker.Value;
            }

            if (searchRouterTextBox.Text != string.Empty && WorkOrder.Router == null)
            {
                WorkOrder.Router = _routerManager.FindByRouterNumber(searchRouterTextBox.Text.Trim());
            }

            // The first ticked row's sales order line decides the item: it is set when the order
            // has none and replaced by a copy when it differs. The row's customer, looked up in
            // the cached active party list, is copied onto the order.
            if (_selectedJobNumberQueryList != null && _selectedJobNumberQueryList.Count > 0)
            {
                JobNumberQuery currentJobNumberQuery = _selectedJobNumberQueryList[0];
                if (currentJobNumberQuery != null && currentJobNumberQuery.SalesOrderLineId != null)
                {
                    SalesOrderLine salesOrderLine = _salesOrderLineManager.FindById(currentJobNumberQuery.SalesOrderLineId.Value);

                    if (salesOrderLine != null && salesOrderLine.ItemFK != null)
                    {
                        Item item = _itemManager.FindById(salesOrderLine.ItemFK.Value);

                        if (this.WorkOrder.Item == null)
                        {
                            this.WorkOrder.Item = _itemManager.FindById(salesOrderLine.ItemFK.Value);

                            WorkOrder.PartNumber = WorkOrder.Item.PartNumber;
                            WorkOrder.Revision = WorkOrder.Item.Revision;
                        }

                        if (item != null && item.Id != WorkOrder.Item.Id)
                        {
                            Item itemTemp = new Item();
                            itemTemp.CopyFrom(item);

                            WorkOrder.Item = itemTemp;

                            WorkOrder.PartNumber = itemTemp.PartNumber;
                            WorkOrder.Revision = itemTemp.Revision;
                        }
                    }

                    if (currentJobNumberQuery.CustomerId != null)
                    {
                        Party customer = CachedData.PartyActiveList.Where(p => p.Id == currentJobNumberQuery.CustomerId.Value).FirstOrDefault();
                        WorkOrderParameter.CopyFromCustomer(WorkOrder, customer);
                    }
                }
            }

            // Fallbacks for an order still missing a router or a customer: the item's default
            // router, then the item's customer. The on-dock date is then derived from the due date
            // and that customer's ship days if it is still empty.
            if (WorkOrder.Router == null && WorkOrder.Item != null)
            {
                WorkOrder.Router = _routerManager.FindDefaultByItemId(WorkOrder.Item.Id);
            }

            if (WorkOrder.Customer == null && WorkOrder.Item != null)
            {
                Party cust = _partyManager.FindCustomerByItemId(WorkOrder.Item.Id);
                WorkOrderParameter.CopyFromCustomer(WorkOrder, cust);

                //Set CustomerOnDockDate.
                if (WorkOrder.CustomerOnDockDate == null)
                {
                    WorkOrder.CustomerOnDockDate = SetWorkOrderDueDate(WorkOrder.DueDate, cust);
                }
            }

            // Whether the order is new is read just below, before Save. That lets the activity log
            // be written only for orders that were new before this save.
            WorkOrder.IsChanged = true;

            //# Intit variable for activity log.
            bool isNew = WorkOrder.IsNew;

            try
            {
                _workOrderManager.Save(WorkOrder);
                // Reloading replaces WorkingData with the stored order, so later reads of
                // WorkOrder see the saved values and the new id.
                WorkOrder = _workOrderManager.FindById(WorkOrder.Id);
            }
            catch (Exception ex)
            {
                Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", ex.ToString()));
                IsProcessing = false;
                return false;
            }

            //SaveActivityLog after save work order.
            if (isNew)
            {
                // A new order is recorded as the only entry in WorkOrderList, and a basic activity
                // log entry linked to its id is saved. A failure here returns false even though
                // the order itself is already stored.
                _workOrderList = new List<WorkOrder>();
                _workOrderList.Add(WorkOrder);

                try
                {
                    _activityLog = LogActivity.CreatedBasicLog("027",
                       string.Empty, string.Empty, string.Empty);

                    if (_activityLog != null)
                    {
                        _activityLog.WorkOrderFK = WorkOrder.Id;

                        _activityLogManager.Save(_activityLog);
                    }
                }
                catch (Exception ex)
                {
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveActivityLogsErrorDialogMessage", ex.ToString()));

                    IsProcessing = false;
                    return false;
                }
            }

            // Clears IsEdit and IsProcessing only after the save and, for a new order, the log
            // have both succeeded.
            IsEdit = false;
            IsProcessing = false;

            return true;
        }

        /// <summary>
        /// Builds one work order per item from the ticked rows and lets the user review them in the
        /// check dialog. A null result from the dialog cancels with false. The returned list is
        /// saved inside one LorraniaTransaction, which is completed only after every save succeeds.
        /// Activity logs are then written together, outside the transaction.
        /// </summary>
        private bool SaveMultipleWorkOrders()
        {
            if (_workOrderManager == null || _routerManager == null ||
                _salesOrderLineManager == null || _itemManager == null ||
                _partyManager == null || _activityLogManager == null)
            {
                return false;
            }

            IsProcessing = true;

            List<ActivityLog> activityLogs = new List<ActivityLog>();

            CreateWorkOrders();

            // The dialog works on a copy. The list it returns replaces _workOrderList and is what
            // gets saved.
            List<WorkOrder> workOrderListTemp = new List<WorkOrder>();
            workOrderListTemp.AddRange(_workOrderList);
            workOrderListTemp = Lorrania.Client.UIManager.UIManager.ShowCheckMultipleWorkOrders(workOrderListTemp);

            if (workOrderListTemp == null)
            {
                IsProcessing = false;
                return false;
            }

            _workOrderList = new List<WorkOrder>();
            _workOrderList.AddRange(workOrderListTemp);

            int workOrderListCount = _workOrderList.Count;

            try
            {
                // Complete is reached only when no Save in the loop throws. An exception skips it
                // and is reported by the catch below.
                using (LorraniaTransaction trans = new LorraniaTransaction())
                {
                    //Save Work Orders.
                    for (int i = 0; i < workOrderListCount; i++)
                    {
                        WorkOrder wo = _workOrderList[i];
                        _workOrderManager.Save(wo);
                    }

                    //Save transaction here.
                    trans.Complete();
                }
            }
            catch (Exception ex)
            {
                Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", ex.ToString()));
                IsProcessing = false;
                return false;
            }

            //Save Activity Logs.
            try
            {
                // Log entries are built only after all orders are saved, so each one can be linked
                // to an order id.
                for (int i = 0; i < workOrderListCount; i++)
                {
                    WorkOrder wo = _workOrderList[i];

                    ActivityLog al = LogActivity.CreatedBasicLog("027",
                       string.Empty, string.Empty, string.Empty);

                    al.WorkOrderFK = wo.Id;

                    activityLogs.Add(al);
                }

                LogActivity.SaveActivityLogs(activityLogs);
            }
            catch (Exception ex)
            {
                Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveActivityLogsErrorDialogMessage", ex.ToString()));

                IsProcessing = false;
                return false;
            }

            IsEdit = false;
            IsProcessing = false;

            return true;
        }

        /// <summary>
        /// Groups the ticked rows by item, keeping the order in which items first appear. Items A,
        /// B, A, C give groups A, B, C, and A's order gets the first and third rows. Each group
        /// becomes a new work order with one job per row that has a sales order id. Customer, item
        /// and router come from the group's first row; quantity and due date come from the per-item
        /// cache, or otherwise from the rows.
        /// </summary>
        private void CreateWorkOrders()
        {
            int count = _selectedJobNumberQueryList.Count;

            List<JobNumberQuery> jobNumberQueryGroupByItemList = new List<JobNumberQuery>();
            _workOrderList = new List<WorkOrder>();
            //Group By ItemId.
            for (int i = 0; i < count; i++)
            {
                JobNumberQuery jobNumberQuery = _selectedJobNumberQueryList[i];

                if (jobNumberQueryGroupByItemList.Count == 0)
                {
                    jobNumberQueryGroupByItemList.Add(jobNumberQuery);
                }
                else
                {
                    JobNumberQuery jobNumberQueryTemp = jobNumberQueryGroupByItemList.Where(r => r.ItemId == jobNumberQuery.ItemId).FirstOrDefault();
                    if (jobNumberQueryTemp == null)
                    {
                        jobNumberQueryGroupByItemList.Add(jobNumberQuery);
                    }
                }
            }

            count = jobNumberQueryGroupByItemList.Count;

            for (int i = 0; i < count; i++)
            {
                JobNumberQuery jobNumberQuery = jobNumberQueryGroupByItemList[i];

                List<JobNumberQuery> jobNumberQueriesList = _selectedJobNumberQueryList.Where(r => r.ItemId == jobNumberQuery.ItemId).ToList();
                if (jobNumberQueriesList != null && jobNumberQueriesList.Count > 0)
                {
                    WorkOrder workOrder = WorkOrderParameter.CreateWorkOrder(this.UserContext);

                    for (int j = 0; j < jobNumberQueriesList.Count; j++)
                    {
                        JobNumberQuery jobQ = jobNumberQueriesList[j];

                        // A row without a sales order id adds no job, but it still counts toward
                        // the fallback quantity and due date further down.
                        if(jobQ.SalesOrderId != null)
                        {
                            WorkOrderJob wo = new WorkOrderJob();

                            wo.SalesOrderNumber = jobQ.SalesOrderId.ToString();
                            wo.PurchaseOrderNumber = jobQ.PurchaseOrderNumber;
                            wo.Quantity = jobQ.QuantityDue;
                            wo.SalesOrderFK = jobQ.SalesOrderId;
                            wo.SalesOrderLineFK = jobQ.SalesOrderLineId;
                            wo.SalesOrderLineLotFK = jobQ.SalesOrderLineLotId;
                            wo.WorkOrder = workOrder;
                            wo.IsChanged = true;

                            workOrder.AddWorkOrderJob(wo);
                        }
                    }

                    JobNumberQuery jobQ0 = jobNumberQueriesList[0];

                    //Get details information from SalesOrderLine.
                    if (jobQ0.CustomerId != null)
                    {
                        Party cust = _partyManager.FindById(jobQ0.CustomerId.Value);
                        WorkOrderParameter.CopyFromCustomer(workOrder, cust);
                    }

                    // The item comes from the first row's sales order line first, and from the
                    // row's own item id only when that gives none.
                    if (jobQ0.SalesOrderLineId != null)
                    {
                        SalesOrderLine sol0 = _salesOrderLineManager.FindById(jobQ0.SalesOrderLineId.Value);

                        if (sol0 != null && sol0.ItemFK != null)
                        {
                            Item item = _itemManager.FindById(sol0.ItemFK.Value);

                            if (item != null)
                            {
                                WorkOrderParameter.CopyFromItem(workOrder, item);
                            }
                        }
                    }

                    if (workOrder.Item == null)
                    {
                        if (jobQ0.ItemId != null)
                        {
                            Item i0 = _itemManager.FindById(jobQ0.ItemId.Value);
                            if (i0 != null)
                            {
                                WorkOrderParameter.CopyFromItem(workOrder, i0);
                            }
                        }
                    }

                    // The router is the row's router when set, and otherwise the item's default
                    // router. Cached values for the item are then applied: a cached 40 adds 40 to
                    // both the required and the fabricate quantity. The cached due date, passed
                    // through SetWorkOrderDueDate with the order's party, becomes both the due
                    // date and the on-dock date.
                    if (workOrder.Item != null)
                    {
                        if (jobQ0.RouterId == null)
                        {
                            workOrder.Router = _routerManager.FindDefaultByItemId(workOrder.Item.Id);
                        }
                        else
                        {
                            workOrder.Router = _routerManager.FindById(jobQ0.RouterId.Value);
                        }

                        AddWorkOrderUtil temp = _addWorkOrderUtil.Where(a => a.ItemId == workOrder.Item.Id).FirstOrDefault();
                        if (temp != null)
                        {
                            workOrder.QuantityRequired += temp.QtyToFab;
                            workOrder.QuantityFab += temp.QtyToFab;
                            workOrder.DueDate = SetWorkOrderDueDate(temp.DueDate, workOrder.Party);
                            workOrder.CustomerOnDockDate = workOrder.DueDate;
                        }
                    }

                    // With no cached quantity, the rows' QuantityToFabricate values are summed.
                    // Rows of 5 and 7 give 12 required, and QuantityFab gets 12 added to its
                    // current value, or to zero when it is null.
                    if (workOrder.QuantityRequired == null || workOrder.QuantityRequired == 0)
                    {
                        decimal quantity = jobNumberQueriesList.Sum(r => r.QuantityToFabricate).Value;
                        workOrder.QuantityRequired = quantity;
                        workOrder.QuantityFab = (workOrder.QuantityFab ?? 0) + quantity;
                    }

                    // With no cached date, a single row's due date is used as it is. Several rows
                    // give their earliest non-null due date, shifted by the party's ship days. The
                    // result is used for both the due date and the on-dock date.
                    if (workOrder.DueDate == null)
                    {
                        if (jobNumberQueriesList.Count == 1)
                        {
                            workOrder.DueDate = jobQ0.DueDate;
                            workOrder.CustomerOnDockDate = jobQ0.DueDate;
                        }
                        else
                        {
                            DateTime? dateTime = null;
                            for (int j = 0; j < jobNumberQueriesList.Count; j++)
                            {
                                JobNumberQuery jobQ = jobNumberQueriesList[j];
                                if (dateTime == null)
                                {
                                    dateTime = jobQ.DueDate;
                                }
                                else
                                {
                                    if (jobQ.DueDate != null && dateTime != null && jobQ.DueDate < dateTime)
                                    {
                                        dateTime = jobQ.DueDate;
                                    }
                                }
                            }

                            workOrder.DueDate = SetWorkOrderDueDate(dateTime, workOrder.Party);
                            workOrder.CustomerOnDockDate = workOrder.DueDate;
                        }
                    }

                    this._workOrderList.Add(workOrder);
                }
            }
        }

        /// <summary>
        /// Clears every search field, check box, date range, quantity box and grid, drops the
        /// current item, starts a fresh work order and disables the select buttons.
        /// </summary>
        protected override void ResetData()
        {
            searchItemTextBox.Text = string.Empty;
            searchRouterTextBox.Text = string.Empty;
            salesOrderTextBox.Text = string.Empty;
            createWOWithOutJobNumberCheckBox.IsChecked = false;
            includeJobsWithWO.IsChecked = false;
            includeForecastCheckBox.IsChecked = false;
            includePlannedCheckBox.IsChecked = false;
            dueDateRangeDateRangePicker.StartDate = null;
            dueDateRangeDateRangePicker.EndDate = null;
            expectedReleaseDueDateRangeDateRangePicker.StartDate = null;
            expectedReleaseDueDateRangeDateRangePicker.EndDate = null;
            qtyToFabTextBox.Value = null;
            dueDatePicker.Value = null;
            searchCustomerTextBox.Text = string.Empty;
            quantityOnHandTextBox.Value = null;
            quantityDemandTextBox.Value = null;
            quantityOrderedTextBox.Value = null;
            quantityWorkInProcessTextBox.Value = null;
            salesOrderTextBox.Value = null;
            jobNumberComboBox.ItemsSource = null;
            jobNumberTextBox.Value = null;
            jobNumberResultLorraniaDataGrid.ItemsSource = null;
            _item = null;
            WorkOrder = WorkOrderParameter.CreateWorkOrder(this.UserContext);
            SetButtons(false);
        }

        /// <summary>
        /// The work order takes the line's item and part data. Party is first replaced by an empty
        /// Party, then by the sales order's customer from the cached party list when the order has
        /// a customer key. The customer box changes only when that cached party is found. The line
        /// must have a sales order key.
        /// </summary>
        private void SetWOItemInformation(SalesOrderLine salesOrderLine)
        {
            if (salesOrderLine != null)
            {
                WorkOrder.Item = salesOrderLine.Item;
                WorkOrder.PartNumber = salesOrderLine.Item != null ? salesOrderLine.Item.PartNumber : null;
                WorkOrder.Revision = salesOrderLine.Item != null ? salesOrderLine.Item.Revision : null;
                SalesOrder salesOrder = _salesOrderManager.FindById(salesOrderLine.SalesOrderFK.Value);

                WorkOrder.Party = new Party();

                if (salesOrder.CustomerFK != null)
                {
                    WorkOrder.Party = CachedData.PartyList.Where(p => p.Id == salesOrder.CustomerFK.Value).FirstOrDefault();
                    if (WorkOrder.Party != null)
                    {
                        searchCustomerTextBox.Text = WorkOrder.Party.Name;
                    }
                }
            }
        }

        private void SelectAllButton_Click(object sender, RoutedEventArgs e)
        {
            SelectAll(true);
        }

        private void UnselectAllButton_Click(object sender, RoutedEventArgs e)
        {
            SelectAll(false);
        }

        /// <summary>
        /// Sets Selected on every row under IsProcessing so the checkbox handlers stay quiet. Each
        /// row is removed and re-inserted at its own index so the collection raises a change and
        /// the grid redraws the row. Ticking recomputes the per-item sums row by row; unticking
        /// empties the per-item cache.
        /// </summary>
        private void SelectAll(bool p)
        {
            ObservableCollection<JobNumberQuery> results = jobNumberResultLorraniaDataGrid.ItemsSource as ObservableCollection<JobNumberQuery>;
            if (results == null)
            {
                return;
            }

            int selectedIndex = jobNumberResultLorraniaDataGrid.SelectedIndex;
            if (selectedIndex == -1)
            {
                selectedIndex = 0;
            }

            IsProcessing = true;

            int resultsCount = results.Count;
            for (int i = 0; i < resultsCount; i++)
            {
                JobNumberQuery jobNumberQuery = results[i];
                jobNumberQuery.Selected = p;
                results.RemoveAt(i);
                results.Insert(i, jobNumberQuery);

                if (p)
                {
                    CaculateQtyToFabricate(results, jobNumberQuery);
                }
                else
                {
                    _addWorkOrderUtil = new List<AddWorkOrderUtil>();
                }
            }

            // Setting the index to -1 and then to 0 after IsProcessing is cleared forces a
            // selection change on the first row. That reloads the item panel and the cached values
            // even when the first row was already selected.
            jobNumberResultLorraniaDataGrid.SelectedIndex = -1;
            IsProcessing = false;
            jobNumberResultLorraniaDataGrid.SelectedIndex = 0;
        }

        /// <summary>
        /// Ticks only the rows with no work order number, re-inserting each so the grid redraws it,
        /// then restores the previous selection. Unlike SelectAll, it does not recalculate quantity
        /// sums or cached values.
        /// </summary>
        private void SelectNonWorkOrderButton_Click(object sender, RoutedEventArgs e)
        {
            ObservableCollection<JobNumberQuery> results = jobNumberResultLorraniaDataGrid.ItemsSource as ObservableCollection<JobNumberQuery>;
            if (results == null)
            {
                return;
            }

            int selectedIndex = jobNumberResultLorraniaDataGrid.SelectedIndex;

            IsProcessing = true;

            int resultsCount = results.Count;
            for (int i = 0; i < resultsCount; i++)
            {
                JobNumberQuery jobNumberQuery = results[i];
                if (jobNumberQuery.WorkOrderNumber == null || jobNumberQuery.WorkOrderNumber == string.Empty)
                {
                    jobNumberQuery.Selected = true;
                    results.RemoveAt(i);
                    results.Insert(i, jobNumberQuery);
                }
            }

            IsProcessing = false;
            jobNumberResultLorraniaDataGrid.SelectedIndex = selectedIndex;
        }

        #endregion

        #endregion

        public RoutedEventHandler checkBoxColumn_Checked { get; set; }
    }
}

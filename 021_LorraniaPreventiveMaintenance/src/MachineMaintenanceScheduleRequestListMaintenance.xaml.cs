using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using Lorrania.Client.Controls;
using Lorrania.Client.Security;
using Lorrania.Client.Setup;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.BusinessObjects;
using Lorrania.PreventiveMaintenance.Reports.Design;
using Lorrania.PreventiveMaintenance.UIManager;
using Lorrania.PreventiveMaintenance.WorkFlow;
using Lorrania.Persistence;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.PreventiveMaintenance
{
    public partial class MachineMaintenanceScheduleRequestListMaintenance : LorraniaListMaintenanceWindowUserControl
    {
        #region Service Manager Variables

        private IMachineMaintenanceScheduleRequestManager _machineMaintenanceScheduleRequestManager;
        private IMachineMaintenanceRequiredItemManager _machineMaintenanceRequiredItemManager;
        private IMachineMaintenanceScheduleWorkOrderManager _machineMaintenanceScheduleWorkOrderManager;
        private IMachineMaintenanceScheduleRequestStatusManager _machineMaintenanceScheduleRequestStatusManager;

        #endregion

        #region Data Listing Variables

        private ObservableCollection<MachineMaintenanceScheduleRequest> _machineMaintenanceScheduleRequest;

        #endregion

        #region Search Condition Variables

        private WorkCenter _workCenter;
        private Machine _machine;
        private User _requester;
        private MachineMaintenanceScheduleRequestStatus _machineMaintenanceScheduleRequestStatus;
        private DateTime? _fromDate = new DateTime?();
        private DateTime? _toDate = new DateTime?();

        #endregion

        #region Other Variables

        private MachineMaintenanceScheduleRequest MachineMaintenanceScheduleRequest
        {
            get
            {
                return WorkingData as MachineMaintenanceScheduleRequest;
            }
            set
            {
                WorkingData = value;
            }
        }

        private SecurityGroupModulePermission _approveRequestPermission;
        private SecurityGroupModulePermission _declineRequestPermission;
        private SecurityGroupModulePermission _editWorkOrderPermission;

        #endregion

        #region Initialization

        public MachineMaintenanceScheduleRequestListMaintenance(MachineMaintenanceScheduleRequest machineMaintenanceScheduleRequest)
        {
            EditData = machineMaintenanceScheduleRequest;
            ReportGroupCode = "012";

            InitializeComponent();
        }

        public override void Initialize()
        {
            _machineMaintenanceScheduleRequestManager = ManagerFactory.GetInstance().GetManager<IMachineMaintenanceScheduleRequestManager>();
            _machineMaintenanceRequiredItemManager = ManagerFactory.GetInstance().GetManager<IMachineMaintenanceRequiredItemManager>();
            _machineMaintenanceScheduleWorkOrderManager = ManagerFactory.GetInstance().GetManager<IMachineMaintenanceScheduleWorkOrderManager>();
            _machineMaintenanceScheduleRequestStatusManager = ManagerFactory.GetInstance().GetManager<IMachineMaintenanceScheduleRequestStatusManager>();

            MaintenanceModuleCode = "806";
            MaintenanceModulePermissionCode = "806001";

            MainListControl = machineMaintenanceScheduleRequestListDataGrid;

            base.Initialize();
        }

        #endregion

        #region Security

        protected override void LoadSecurityPermissions()
        {
            _approveRequestPermission = Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision, "806", "806002");
            _declineRequestPermission = Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision, "806", "806003");
            _editWorkOrderPermission = Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision, "806", "806004");

            base.LoadSecurityPermissions();
        }

        #endregion

        #region Load Controls Data

        protected override void LoadControlsData()
        {
            LoadWorkCenterComboBoxData();

            IsProcessing = true;

            int workCenterComboBoxSelectedIndex = -1;

            if (workCenterComboBox.ComboBox.Items.Count > 0)
            {
                workCenterComboBoxSelectedIndex = 0;
            }

            workCenterComboBox.ComboBox.SelectedIndex = workCenterComboBoxSelectedIndex;

            if (workCenterComboBoxSelectedIndex != -1)
            {
                _workCenter = workCenterComboBox.ComboBox.Items.GetItemAt(workCenterComboBoxSelectedIndex) as WorkCenter;
            }
            else
            {
                _workCenter = null;
            }

            IsProcessing = false;

            LoadMachineListListViewData();

            IsProcessing = true;

            forAllMachinesRadioButton.IsChecked = true;
            machineListListView.SelectedIndex = -1;
            _machine = null;
            machineListListView.IsEnabled = false;

            IsProcessing = false;

            LoadRequesterComboBoxData();
            LoadMachineMaintenanceScheduleRequestStatusComboBoxData();
            
            IsProcessing = true;

            requesterComboBox.ComboBox.SelectedIndex = -1;
            _requester = null;
            _machineMaintenanceScheduleRequestStatus = _machineMaintenanceScheduleRequestStatusManager.FindByCode("001");
            machineMaintenanceScheduleRequestStatusComboBox.ComboBox.SelectedItem = _machineMaintenanceScheduleRequestStatus;
            dateRangePicker.StartDate = new DateTime?();
            _fromDate = new DateTime?();
            dateRangePicker.EndDate = new DateTime?();
            _toDate = new DateTime?();

            IsProcessing = false;

            base.LoadControlsData();
        }

        private void LoadWorkCenterComboBoxData()
        {
            IsProcessing = true;

            GenericUtil<WorkCenter>.LoadComboBoxCachedData(CachedData.WorkCenterFromCurrentDivisionList, workCenterComboBox.ComboBox);
            workCenterComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));
            workCenterComboBox.ComboBox.DisplayMemberPath = "Description";

            IsProcessing = false;
        }

        private void LoadMachineListListViewData()
        {
            IsProcessing = true;

            machineListListView.ItemsSource = null;

            IMachineManager machineManager = ManagerFactory.GetInstance().GetManager<IMachineManager>();

            if (machineManager != null)
            {
                if (_workCenter != null)
                {
                    ObservableCollection<Machine> machineByWorkCenterList = new ObservableCollection<Machine>(CachedData.MachineFromCurrentDivisionList.Where(m => m.WorkCenterFK == _workCenter.Id).ToList());
                    GenericUtil<Machine>.LoadListViewCachedData(machineByWorkCenterList, machineListListView);
                }
                else
                {
                    GenericUtil<Machine>.LoadListViewCachedData(CachedData.MachineFromCurrentDivisionList, machineListListView);
                }
            }

            SetupMachineListListView();

            IsProcessing = false;
        }

        private void SetupMachineListListView()
        {
            GridView machineGridView = new GridView();

            machineGridView.AllowsColumnReorder = true;
            machineGridView.Columns.Clear();

            GridViewColumn descriptionGridViewColumn = Lorrania.Client.Setup.Setup.AddListViewTextColumn(ColumnMode.ColumnMode0, LorraniaGUILanguage.GetGUIText("Common", "Description"),
                TextAlignment.Center, "MachineDescription", TextAlignment.Left, null, double.NaN);
            machineGridView.Columns.Insert(0, descriptionGridViewColumn);

            machineListListView.View = machineGridView;
        }

        private void LoadRequesterComboBoxData()
        {
            IsProcessing = true;

            GenericUtil<User>.LoadComboBoxCachedData(CachedData.UserFromCurrentDivisionList, requesterComboBox.ComboBox);
            requesterComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("FullName", ListSortDirection.Ascending));
            requesterComboBox.DisplayMemberPath = "FullName";

            IsProcessing = false;
        }

        private void LoadMachineMaintenanceScheduleRequestStatusComboBoxData()
        {
            IsProcessing = true;

            GenericUtil<MachineMaintenanceScheduleRequestStatus>.LoadComboBoxCachedData(CachedData.MachineMaintenanceScheduleRequestStatusList,
                machineMaintenanceScheduleRequestStatusComboBox.ComboBox);
            machineMaintenanceScheduleRequestStatusComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));
            machineMaintenanceScheduleRequestStatusComboBox.DisplayMemberPath = "Description";

            IsProcessing = false;
        }

        #endregion

        #region Load Main List Control Data

        protected override void LoadMainListControlData()
        {
            IsProcessing = true;
            machineMaintenanceScheduleRequestListDataGrid.ItemsSource = null;

            if (_machineMaintenanceScheduleRequestManager != null && MainListControl != null)
            {
                List<MachineMaintenanceScheduleRequest> machineMaintenanceScheduleRequestList = _machineMaintenanceScheduleRequestManager.FindByCondition(UserContext.CurrentDivision, 
                    _workCenter, _machine, _requester, _machineMaintenanceScheduleRequestStatus, _fromDate, _toDate);

                if (machineMaintenanceScheduleRequestList != null)
                {
                    _machineMaintenanceScheduleRequest = new ObservableCollection<MachineMaintenanceScheduleRequest>(machineMaintenanceScheduleRequestList);
                    machineMaintenanceScheduleRequestListDataGrid.ItemsSource = _machineMaintenanceScheduleRequest;
                    machineMaintenanceScheduleRequestListDataGrid.SelectedIndex = -1;
                }
            }

            IsProcessing = false;

            base.LoadMainListControlData();
        }

        #endregion

        #region Setup Main List Control

        protected override void SetupMainListControl()
        {
            machineMaintenanceScheduleRequestListDataGrid.Columns.Clear();

            int insertionIndex = 0;

            LorraniaDataGridTextColumn workCenterColumn = new LorraniaDataGridTextColumn();
            workCenterColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "WorkCenter"));
            workCenterColumn.ColumnMode = ColumnMode.ColumnMode0;
            workCenterColumn.Binding = new System.Windows.Data.Binding("Machine.WorkCenter.Description");
            workCenterColumn.Width = System.Windows.Controls.DataGridLength.Auto;
            machineMaintenanceScheduleRequestListDataGrid.Columns.Insert(insertionIndex, workCenterColumn);
            insertionIndex++;

            LorraniaDataGridTextColumn machineNumberColumn = new LorraniaDataGridTextColumn();
            machineNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Machine"));
            machineNumberColumn.ColumnMode = ColumnMode.ColumnMode0;
            machineNumberColumn.Binding = new System.Windows.Data.Binding("Machine.MachineNumber");
            machineNumberColumn.Width = System.Windows.Controls.DataGridLength.Auto;
            machineMaintenanceScheduleRequestListDataGrid.Columns.Insert(insertionIndex, machineNumberColumn);
            insertionIndex++;

            LorraniaDataGridTextColumn machineDescriptionColumn = new LorraniaDataGridTextColumn();
            machineDescriptionColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "MachineName"));
            machineDescriptionColumn.ColumnMode = ColumnMode.ColumnMode0;
            machineDescriptionColumn.Binding = new System.Windows.Data.Binding("Machine.MachineDescription");
            machineDescriptionColumn.Width = System.Windows.Controls.DataGridLength.Auto;
            machineMaintenanceScheduleRequestListDataGrid.Columns.Insert(insertionIndex, machineDescriptionColumn);
            insertionIndex++;

            LorraniaDataGridTextColumn requesterColumn = new LorraniaDataGridTextColumn();
            requesterColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Requester"));
            requesterColumn.ColumnMode = ColumnMode.ColumnMode0;
            requesterColumn.Binding = new System.Windows.Data.Binding("User.FullName");
            requesterColumn.Width = System.Windows.Controls.DataGridLength.Auto;
            machineMaintenanceScheduleRequestListDataGrid.Columns.Insert(insertionIndex, requesterColumn);
            insertionIndex++;

            LorraniaDataGridDateColumn createDateColumn = new LorraniaDataGridDateColumn();
            createDateColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "CreateDate"));
            createDateColumn.ColumnMode = ColumnMode.ColumnMode0;
            createDateColumn.Binding = new System.Windows.Data.Binding("CreateDateTime");
            createDateColumn.Width = System.Windows.Controls.DataGridLength.Auto;
            machineMaintenanceScheduleRequestListDataGrid.Columns.Insert(insertionIndex, createDateColumn);
            insertionIndex++;

            LorraniaDataGridTextColumn requestStatusDescriptionColumn = new LorraniaDataGridTextColumn();
            requestStatusDescriptionColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Status"));
            requestStatusDescriptionColumn.ColumnMode = ColumnMode.ColumnMode0;
            requestStatusDescriptionColumn.Binding = new System.Windows.Data.Binding("MachineMaintenanceScheduleRequestStatus.Description");
            requestStatusDescriptionColumn.Width = System.Windows.Controls.DataGridLength.Auto;
            machineMaintenanceScheduleRequestListDataGrid.Columns.Insert(insertionIndex, requestStatusDescriptionColumn);
            insertionIndex++;

            LorraniaDataGridTextColumn descriptionColumn = new LorraniaDataGridTextColumn();
            descriptionColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description"));
            descriptionColumn.ColumnMode = ColumnMode.ColumnMode0;
            descriptionColumn.Binding = new System.Windows.Data.Binding("Description");
            descriptionColumn.Width = System.Windows.Controls.DataGridLength.Auto;
            machineMaintenanceScheduleRequestListDataGrid.Columns.Insert(insertionIndex, descriptionColumn);
            insertionIndex++;

            LorraniaDataGridTextColumn priorityDescriptionColumn = new LorraniaDataGridTextColumn();
            priorityDescriptionColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Priority"));
            priorityDescriptionColumn.ColumnMode = ColumnMode.ColumnMode0;
            priorityDescriptionColumn.Binding = new System.Windows.Data.Binding("MachineMaintenancePriority.Description");
            priorityDescriptionColumn.Width = System.Windows.Controls.DataGridLength.Auto;
            machineMaintenanceScheduleRequestListDataGrid.Columns.Insert(insertionIndex, priorityDescriptionColumn);
            insertionIndex++;

            LorraniaDataGridDateColumn startDateColumn = new LorraniaDataGridDateColumn();
            startDateColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "StartDate"));
            startDateColumn.ColumnMode = ColumnMode.ColumnMode0;
            startDateColumn.Binding = new System.Windows.Data.Binding("MachineMaintenanceScheduleWorkOrder.StartDateTime");
            startDateColumn.Width = System.Windows.Controls.DataGridLength.Auto;
            machineMaintenanceScheduleRequestListDataGrid.Columns.Insert(insertionIndex, startDateColumn);
            insertionIndex++;

            LorraniaDataGridTextColumn workOrderNumberColumn = new LorraniaDataGridTextColumn();
            workOrderNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "WorkOrderNumber"));
            workOrderNumberColumn.ColumnMode = ColumnMode.ColumnMode0;
            workOrderNumberColumn.Binding = new System.Windows.Data.Binding("MachineMaintenanceScheduleWorkOrder.MachineMaintenanceScheduleWorkOrderNumber");
            workOrderNumberColumn.Width = System.Windows.Controls.DataGridLength.Auto;
            machineMaintenanceScheduleRequestListDataGrid.Columns.Insert(insertionIndex, workOrderNumberColumn);
            insertionIndex++;

            LorraniaDataGridTextColumn workOrderStatusDescriptionColumn = new LorraniaDataGridTextColumn();
            workOrderStatusDescriptionColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "WorkOrderStatus"));
            workOrderStatusDescriptionColumn.ColumnMode = ColumnMode.ColumnMode0;
            workOrderStatusDescriptionColumn.Binding = new System.Windows.Data.Binding("MachineMaintenanceScheduleWorkOrder.MachineMaintenanceScheduleWorkOrderStatus.Description");
            workOrderStatusDescriptionColumn.Width = System.Windows.Controls.DataGridLength.Auto;
            machineMaintenanceScheduleRequestListDataGrid.Columns.Insert(insertionIndex, workOrderStatusDescriptionColumn);
            insertionIndex++;

            machineMaintenanceScheduleRequestListDataGrid.LoadUserPreferences();

            base.SetupMainListControl();
        }

        #endregion

        #region Set Controls Status

        protected override void SetControlsStatus()
        {
            if (MaintenancePermission.AccessPrivilege != true)
            {
                CloseWindow();
            }
        }

        #endregion

        #region Set Main Buttons Status

        protected override void SetMainButtonsStatus()
        {
            addButton.IsEnabled = MaintenancePermission.AddPrivilege == true;

            if (MachineMaintenanceScheduleRequest == null)
            {
                editButton.IsEnabled = false;
                deleteButton.IsEnabled = false;
                approveButton.IsEnabled = false;
                declineButton.IsEnabled = false;
                editWorkOrderButton.IsEnabled = false;
                printButton.IsEnabled = false;
            }
            else
            {
                if (MachineMaintenanceScheduleRequest.MachineMaintenanceScheduleWorkOrder != null)
                {
                    editWorkOrderButton.IsEnabled = _editWorkOrderPermission.AccessPrivilege == true;
                    printButton.IsEnabled = _editWorkOrderPermission.AccessPrivilege == true;
                }
                else
                {
                    editWorkOrderButton.IsEnabled = false;
                    printButton.IsEnabled = false;
                }

                editButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true;

                switch (MachineMaintenanceScheduleRequest.MachineMaintenanceScheduleRequestStatus.Code)
                {
                    case "001":
                        deleteButton.IsEnabled = MaintenancePermission.DeletePrivilege == true;
                        approveButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                        declineButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                        break;
                    case "002":
                        deleteButton.IsEnabled = false;
                        approveButton.IsEnabled = false;
                        declineButton.IsEnabled = false;
                        break;
                    case "003":
                        deleteButton.IsEnabled = MaintenancePermission.DeletePrivilege == true;
                        approveButton.IsEnabled = false;
                        declineButton.IsEnabled = false;
                        break;
                    case "004":
                        deleteButton.IsEnabled = false;
                        approveButton.IsEnabled = false;
                        declineButton.IsEnabled = false;
                        break;
                    case "005":
                        deleteButton.IsEnabled = false;
                        approveButton.IsEnabled = false;
                        declineButton.IsEnabled = false;
                        break;
                    case "006":
                        deleteButton.IsEnabled = MaintenancePermission.DeletePrivilege == true;
                        approveButton.IsEnabled = false;
                        declineButton.IsEnabled = false;
                        break;
                }
            }
        }

        private void SetWorkFlowButtonsStatus()
        {
            if (MachineMaintenanceScheduleRequest != null)
            {
                if (MachineMaintenanceScheduleRequest.MachineMaintenanceScheduleRequestStatus != null)
                {
                    switch (MachineMaintenanceScheduleRequest.MachineMaintenanceScheduleRequestStatus.Code)
                    {
                        case "002":
                            break;
                        case "003":
                            approveButton.IsEnabled = false;
                            declineButton.IsEnabled = false;
                            break;
                        default:
                            approveButton.IsEnabled = _approveRequestPermission.AccessPrivilege == true && MachineMaintenanceScheduleRequest.MachineMaintenanceScheduleRequestStatus.Code != "002";
                            declineButton.IsEnabled = _declineRequestPermission.AccessPrivilege == true && MachineMaintenanceScheduleRequest.MachineMaintenanceScheduleRequestStatus.Code != "003";
                            break;
                    }
                }
            }
            else
            {
                approveButton.IsEnabled = false;
                declineButton.IsEnabled = false;
                editWorkOrderButton.IsEnabled = false;
            }
        }

        #endregion

        #region Search Condition Controls Event Handlers

        private void WorkCenterComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsProcessing) 
            {
                return;
            }

            _workCenter = workCenterComboBox.ComboBox.SelectedItem as WorkCenter;

            LoadMachineListListViewData();

            IsProcessing = true;

            forAllMachinesRadioButton.IsChecked = true;
            machineListListView.SelectedIndex = -1;
            _machine = null;

            IsProcessing = false;
        }

        private void ForAllMachinesRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            IsProcessing = true;

            machineListListView.IsEnabled = false;
            machineListListView.SelectedIndex = -1;
            _machine = null;

            IsProcessing = false;
        }

        private void ForASpecifiedMachineRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            IsProcessing = true;

            machineListListView.IsEnabled = true;

            int machineListListViewSelectedIndex = -1;

            if (machineListListView.Items.Count > 0)
            {
                machineListListViewSelectedIndex = 0;
            }

            machineListListView.SelectedIndex = machineListListViewSelectedIndex;

            if (machineListListViewSelectedIndex != -1)
            {
                _machine = machineListListView.Items.GetItemAt(machineListListViewSelectedIndex) as Machine;
            }
            else
            {
                _machine = null;
            }

            IsProcessing = false;
        }

        private void MachineListListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsProcessing) 
            {
                return;
            }

            _machine = machineListListView.SelectedItem as Machine;
        }

        private void RequesterComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            _requester = requesterComboBox.ComboBox.SelectedItem as User;
        }

        private void MachineMaintenanceScheduleRequestStatusComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            _machineMaintenanceScheduleRequestStatus = machineMaintenanceScheduleRequestStatusComboBox.ComboBox.SelectedItem as MachineMaintenanceScheduleRequestStatus;
        }

        private void DateRangePicker_StartDateChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (IsProcessing)
            {
                return;
            }

            _fromDate = dateRangePicker.StartDate;
        }

        private void DateRangePicker_EndDateChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (IsProcessing)
            {
                return;
            }

            _toDate = dateRangePicker.EndDate;
        }

        private void SearchButton_Click(object sender, RoutedEventArgs e)
        {
            if (ValidateDateRange())
            {
                LoadMainListControlData();
                WorkingData = null;
                SetMainButtonsStatus();
            }
        }

        private bool ValidateDateRange()
        {
            if (_fromDate != null && _toDate != null)
            {
                if (_fromDate > _toDate)
                {
                    Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "InvalidDateRangeValidationDialogMessage"));
                    dateRangePicker.Focus();
                    return false;
                }
            }
            else if (_fromDate == null && _toDate != null)
            {
                Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "FromDateBlankValidationDialogMessage"));
                dateRangePicker.Focus();
                return false;
            }
            else if (_toDate == null && _fromDate != null)
            {
                Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "ToDateBlankValidationDialogMessage"));
                dateRangePicker.Focus();
                return false;
            }

            return true;
        }

        #endregion

        #region Show Add / Edit Data Dialog

        protected override BusinessEntityBase ShowEditDataDialog()
        {
            return UIManager.UIManager.ShowMachineMaintenanceScheduleRequestDialog(MachineMaintenanceScheduleRequest, null);
        }

        protected override bool SaveData(ref BusinessEntityBase data)
        {
            MachineMaintenanceScheduleRequest machineMaintenanceScheduleRequest = data as MachineMaintenanceScheduleRequest;

            if (machineMaintenanceScheduleRequest != null && _machineMaintenanceScheduleRequestManager != null)
            {
                IMachineMaintenanceScheduleWorkOrderStatusManager machineMaintenanceScheduleWorkOrderStatusManager = 
                    ManagerFactory.GetInstance().GetManager<IMachineMaintenanceScheduleWorkOrderStatusManager>();

                if (machineMaintenanceScheduleWorkOrderStatusManager != null)
                {
                    IsProcessing = true;

                    MachineMaintenanceScheduleWorkOrder machineMaintenanceScheduleWorkOrder = null;

                    if (machineMaintenanceScheduleRequest.MachineMaintenanceScheduleRequestStatus.Code == "002" && machineMaintenanceScheduleRequest.MachineMaintenanceScheduleWorkOrder == null)
                    {
                        machineMaintenanceScheduleWorkOrder = new MachineMaintenanceScheduleWorkOrder();
                        machineMaintenanceScheduleWorkOrder.CopyIncludeChildrenFrom(MachineMaintenanceScheduleRequest, MachineMaintenanceScheduleRequest.CycleStartFromDateTime);
                        machineMaintenanceScheduleWorkOrder.MachineMaintenanceScheduleWorkOrderStatus = 
                            machineMaintenanceScheduleWorkOrderStatusManager.FindByCode("001");
                    }

                    using (LorraniaTransaction transactionWrapper = new LorraniaTransaction())
                    {
                        try
                        {
                            if (machineMaintenanceScheduleWorkOrder != null)
                            {
                                _machineMaintenanceScheduleWorkOrderManager.Save(machineMaintenanceScheduleWorkOrder);
                                machineMaintenanceScheduleRequest.MachineMaintenanceScheduleWorkOrder = machineMaintenanceScheduleWorkOrder;
                            }

                            _machineMaintenanceScheduleRequestManager.Save(machineMaintenanceScheduleRequest);

                            transactionWrapper.Complete();
                        }
                        catch (Exception exception)
                        {
                            Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", exception.ToString()));
                            IsProcessing = false;
                            return false;
                        }
                    }

                    data = _machineMaintenanceScheduleRequestManager.FindById(machineMaintenanceScheduleRequest.Id);

                    IsProcessing = false;
                }
            }

            return true;
        }

        #endregion

        #region Main List Control Management

        protected override bool IsSatifySearchCondition(BusinessEntityBase newData)
        {
            MachineMaintenanceScheduleRequest machineMaintenanceScheduleRequest = newData as MachineMaintenanceScheduleRequest;

            if (machineMaintenanceScheduleRequest != null)
            {
                if (_workCenter != null)
                {
                    if (machineMaintenanceScheduleRequest.Machine == null)
                    {
                        return false;
                    }

                    if (!machineMaintenanceScheduleRequest.Machine.WorkCenter.Equals(_workCenter))
                    {
                        return false;
                    }
                }

                if (_machine != null && !machineMaintenanceScheduleRequest.Machine.Equals(_machine))
                {
                    return false;
                }

                if (_requester != null && !machineMaintenanceScheduleRequest.Creator.Equals(_requester))
                {
                    return false;
                }

                if (_machineMaintenanceScheduleRequestStatus != null && !machineMaintenanceScheduleRequest.MachineMaintenanceScheduleRequestStatus.Equals(_machineMaintenanceScheduleRequestStatus))
                {
                    return false;
                }

                if (_fromDate != null && _toDate != null)
                {
                    if (machineMaintenanceScheduleRequest.CreateDateTime < _fromDate.Value || machineMaintenanceScheduleRequest.CreateDateTime > _toDate.Value)
                    {
                        return false;
                    }
                }
            }
            
            return true;
        }

        protected override void ReplaceData(BusinessEntityBase oldData, BusinessEntityBase newData)
        {
            ObservableCollection<MachineMaintenanceScheduleRequest> itemsSource = machineMaintenanceScheduleRequestListDataGrid.ItemsSource as ObservableCollection<MachineMaintenanceScheduleRequest>;

            MachineMaintenanceScheduleRequest machineMaintenanceScheduleRequest = oldData as MachineMaintenanceScheduleRequest;

            int oldMachineMaintenanceScheduleRequestIndex = itemsSource.IndexOf(machineMaintenanceScheduleRequest);

            itemsSource.Remove(machineMaintenanceScheduleRequest);
            itemsSource.Insert(oldMachineMaintenanceScheduleRequestIndex, newData as MachineMaintenanceScheduleRequest);
        }

        protected override void RemoveData(BusinessEntityBase data)
        {
            ObservableCollection<MachineMaintenanceScheduleRequest> itemsSource = machineMaintenanceScheduleRequestListDataGrid.ItemsSource as ObservableCollection<MachineMaintenanceScheduleRequest>;
            itemsSource.Remove(data as MachineMaintenanceScheduleRequest);
        }

        #endregion

        #region Add Data / Edit Data

        protected override BusinessEntityBase ShowAddDataDialog()
        {
            return UIManager.UIManager.ShowMachineMaintenanceScheduleRequestDialog(null, _machine);
        }

        protected override void AddData(BusinessEntityBase data)
        {
            ObservableCollection<MachineMaintenanceScheduleRequest> itemsSource = machineMaintenanceScheduleRequestListDataGrid.ItemsSource as ObservableCollection<MachineMaintenanceScheduleRequest>;
            itemsSource.Add(data as MachineMaintenanceScheduleRequest);
        }

        protected override bool DeleteData()
        {
            if (MachineMaintenanceScheduleRequest != null && _machineMaintenanceScheduleRequestManager != null && _machineMaintenanceRequiredItemManager != null)
            {
                IsProcessing = true;

                using (LorraniaTransaction transactionWrapper = new LorraniaTransaction())
                {
                    try
                    {
                        _machineMaintenanceRequiredItemManager.DeleteByMachineMaintenanceScheduleId(MachineMaintenanceScheduleRequest.Id);
                        _machineMaintenanceScheduleRequestManager.Delete(MachineMaintenanceScheduleRequest);
                        transactionWrapper.Complete();
                    }
                    catch (Exception exception)
                    {
                        Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage", exception.ToString()));
                        IsProcessing = false;
                        return false;
                    }
                }

                IsProcessing = false;
            }

            return true;
        }

        #endregion

        #region Work Flow Management

        private void ApproveButton_Click(object sender, RoutedEventArgs e)
        {
            if (ConfirmApproval())
            {
                ChangeStatus("002");
            }
        }

        private bool ConfirmApproval()
        {
            return Lorrania.Client.UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("MachineMaintenanceScheduleRequestMaintenance", "ApprovalConfirmationDialogMessage"));
        }

        private void ChangeStatus(string statusCode)
        {
            if (MachineMaintenanceScheduleRequest != null)
            {
                if (!MachineMaintenanceScheduleRequestWorkFlow.SetRequestStatus(MachineMaintenanceScheduleRequest, statusCode))
                {
                    return;
                }

                MachineMaintenanceScheduleRequest newMachineMaintenanceScheduleRequest = _machineMaintenanceScheduleRequestManager.FindById(MachineMaintenanceScheduleRequest.Id);
                IsProcessing = true;

                if (IsSatifySearchCondition(newMachineMaintenanceScheduleRequest))
                {
                    ReplaceData(MachineMaintenanceScheduleRequest, newMachineMaintenanceScheduleRequest);
                    SelectMainListControlItem(newMachineMaintenanceScheduleRequest);
                    WorkingData = newMachineMaintenanceScheduleRequest;
                }
                else
                {
                    RemoveData(MachineMaintenanceScheduleRequest);
                    SelectMainListControlItem(null);
                    WorkingData = null;
                }

                IsProcessing = false;

                SetMainButtonsStatus();
            }
        }

        private void DeclineButton_Click(object sender, RoutedEventArgs e)
        {
            ChangeStatus("003");
        }

        private void EditWorkOrderButton_Click(object sender, RoutedEventArgs e)
        {
            if (MachineMaintenanceScheduleRequest != null)
            {
                EditWorkOrder();
            }
        }

        private void EditWorkOrder()
        {
            if (MachineMaintenanceScheduleRequest.MachineMaintenanceScheduleWorkOrder != null)
            {
                MachineMaintenanceScheduleWorkOrder machineMaintenanceScheduleWorkOrder =
                    UIManager.UIManager.ShowMachineMaintenanceScheduleWorkOrderMaintenanceDialog(MachineMaintenanceScheduleRequest.MachineMaintenanceScheduleWorkOrder);

                if (machineMaintenanceScheduleWorkOrder != null)
                {
                    if (!SaveMachineMaintenanceScheduleWorkOrderData(ref machineMaintenanceScheduleWorkOrder))
                    {
                        return;
                    }

                    MachineMaintenanceScheduleRequest newMachineMaintenanceScheduleRequest = _machineMaintenanceScheduleRequestManager.FindById(MachineMaintenanceScheduleRequest.Id);
                    IsProcessing = true;

                    if (IsSatifySearchCondition(newMachineMaintenanceScheduleRequest))
                    {
                        ReplaceData(MachineMaintenanceScheduleRequest, newMachineMaintenanceScheduleRequest);
                        SelectMainListControlItem(newMachineMaintenanceScheduleRequest);
                        WorkingData = newMachineMaintenanceScheduleRequest;
                    }
                    else
                    {
                        RemoveData(MachineMaintenanceScheduleRequest);
                        SelectMainListControlItem(null);
                        WorkingData = null;
                    }

                    IsProcessing = false;

                    SetMainButtonsStatus();
                }
            }
        }

        private bool SaveMachineMaintenanceScheduleWorkOrderData(ref MachineMaintenanceScheduleWorkOrder machineMaintenanceScheduleWorkOrder)
        {
            if (machineMaintenanceScheduleWorkOrder != null && _machineMaintenanceScheduleWorkOrderManager != null)
            {
                MachineMaintenanceScheduleRequest machineMaintenanceScheduleRequest = _machineMaintenanceScheduleRequestManager.FindById(MachineMaintenanceScheduleRequest.Id);

                if (machineMaintenanceScheduleRequest != null && _machineMaintenanceScheduleRequestStatusManager != null)
                {
                    switch (machineMaintenanceScheduleWorkOrder.MachineMaintenanceScheduleWorkOrderStatus.Code)
                    {
                        case "001":
                            machineMaintenanceScheduleRequest.MachineMaintenanceScheduleRequestStatus = _machineMaintenanceScheduleRequestStatusManager.FindByCode("004");
                            break;
                        case "005":
                            machineMaintenanceScheduleRequest.MachineMaintenanceScheduleRequestStatus = _machineMaintenanceScheduleRequestStatusManager.FindByCode("005");
                            break;
                        case "007":
                            machineMaintenanceScheduleRequest.MachineMaintenanceScheduleRequestStatus = _machineMaintenanceScheduleRequestStatusManager.FindByCode("006");
                            break;
                    }

                    IsProcessing = true;

                    using (LorraniaTransaction transactionWrapper = new LorraniaTransaction())
                    {
                        try
                        {
                            _machineMaintenanceScheduleRequestManager.Save(machineMaintenanceScheduleRequest);
                            _machineMaintenanceScheduleWorkOrderManager.Save(machineMaintenanceScheduleWorkOrder);

                            transactionWrapper.Complete();
                        }
                        catch (Exception exception)
                        {
                            Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("MaintenanceScheduleMaintenanceRequestListMaintenance", "UnableSaveMachineMaintenanceScheduleWorkOrderErrorDialogMessage",
                                exception.ToString()));
                            IsProcessing = false;
                            return false;
                        }
                    }

                    IsProcessing = false;
                }
            }

            return true;
        }

        #endregion

        #region Print

        protected override LorraniaReport CreateReport(ReportDivision reportDivision)
        {
            LorraniaReport lorraniaReport = null;

            if (reportDivision != null)
            {
                Report report = reportDivision.Report;

                if (report != null)
                {
                    ReportType reportType = report.ReportType;

                    switch (reportType.Code)
                    {
                        case "012001":
                            lorraniaReport = new MachineMaintenanceSingleRequestReport();
                            break;
                        case "012002":
                            lorraniaReport = new MachineMaintenanceRequestReport();
                            break;
                    }
                }
            }

            return lorraniaReport;
        }

        protected override object LoadReportData()
        {
            return _machineMaintenanceScheduleRequest;
        }

        #endregion
    }
}

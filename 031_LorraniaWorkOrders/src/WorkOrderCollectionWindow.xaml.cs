/*
 * Edits one labour or collection entry for a work order in a maintenance dialog whose base class
 * drives loading, binding, control status and saving through the overridden hooks. The constructor
 * stores the entry as EditData together with the work order, the current assembly, the assembly
 * list and the file mode, and those values decide which controls appear. The lookup combo boxes
 * are filled from cached division data, and the router, sequence number and machine lists are
 * narrowed from the current selections. The selection handlers copy rates or assembly values into
 * the bound WorkOrderCollection. The shared IsProcessing flag keeps selections set by code from
 * re-entering these handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client.Controls;
using Lorrania.Client.Security;
using Lorrania.Client.Util;
using Lorrania.Resources;
using Lorrania.Services.Cache;
using Lorrania.Services.WorkOrders.Service;
using Lorrania.Services;
using Lorrania.Controls;

namespace Lorrania.WorkOrders
{
    /// <summary>
    /// WorkOrderCollectionWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class WorkOrderCollectionWindow : LorraniaMaintenanceDialogUserControl
    {
        #region 멤버변수
        /// <summary>
        /// Resolved in Initialize. Used by GetData to reload an existing entry by Id.
        /// </summary>
        private IWorkOrderCollectionManager _workOrderCollectionManager;
        /// <summary>
        /// Resolved in Initialize. Used by CorrectOpenData to fetch the assembly that the entry's
        /// WorkOrderAssemblyNumber points to.
        /// </summary>
        private IWorkOrderAssemblyManager _workOrderAssemblyManager;
        /// <summary>
        /// When null, the router is shown read-only in routerTextBox instead of routerComboBox, and
        /// no router list is loaded.
        /// </summary>
        private WorkOrder _workOrder;
        /// <summary>
        /// Starts as the constructor argument and seeds CreateData. CorrectOpenData replaces it
        /// with the assembly fetched for the opened entry, or with null.
        /// </summary>
        private WorkOrderAssembly _workOrderAssembly;
        /// <summary>
        /// Source for both the router filter and the sequence-number list. When null, the sequence
        /// number is shown in sequenceNumberTextBox.
        /// </summary>
        private ObservableCollection<WorkOrderAssembly> _workOrderAssemblyCollection;
        /// <summary>
        /// Set in LoadSecurityPermissions. A null value or an AccessPrivilege that is not true
        /// collapses the wage and rate fields in SetControlsStatus.
        /// </summary>
        private SecurityGroupModulePermission _viewEmployeeWage;
        /// <summary>
        /// Only FileMode.Edit enables the input controls. Any other mode, including the default
        /// left by the parameterless constructor, makes the dialog read-only.
        /// </summary>
        private FileMode _fielMode;
        #endregion 멤버변수

        /// <summary>
        /// Typed view over the base WorkingData. The getter returns null when WorkingData holds
        /// some other type.
        /// </summary>
        public WorkOrderCollection WorkOrderCollection
        {
            get { return WorkingData as WorkOrderCollection; }
            set { WorkingData = value; }
        }

        /// <summary>
        /// Fields are assigned before InitializeComponent, so they are already set when the XAML is
        /// built and when the base hooks later read them.
        /// </summary>
        public WorkOrderCollectionWindow(WorkOrderCollection workOrderCollection, WorkOrder workOrder, WorkOrderAssembly workOrderAssembly, ObservableCollection<WorkOrderAssembly> workOrderAssemblyCollection, FileMode fileMode)
        {
            EditData = workOrderCollection;
            _workOrder = workOrder;
            _workOrderAssembly = workOrderAssembly;
            _workOrderAssemblyCollection = workOrderAssemblyCollection;
            _fielMode = fileMode;

            InitializeComponent();
        }

        /// <summary>
        /// Leaves every field null and _fielMode at its default, so the dialog opens read-only with
        /// text boxes in place of the router and sequence combos.
        /// </summary>
        public WorkOrderCollectionWindow()
        {
            InitializeComponent();
        }

        public override void Initialize()
        {
            // Both managers are resolved before base.Initialize runs, so they are in place for the
            // later hooks that call FindById.
            _workOrderCollectionManager = ManagerFactory.GetInstance().GetManager<IWorkOrderCollectionManager>();
            _workOrderAssemblyManager = ManagerFactory.GetInstance().GetManager<IWorkOrderAssemblyManager>();

            base.Initialize();
        }

        protected override List<Action> CreateActionList()
        {
            List<Action> actionList = new List<Action>();
            // Requests CompileFunction("FindById") on both managers, the two FindById calls this
            // window makes, in GetData and CorrectOpenData.
            actionList.Add(() => _workOrderCollectionManager.CompileFunction("FindById"));
            actionList.Add(() => _workOrderAssemblyManager.CompileFunction("FindById"));

            return actionList;
        }

        // Data Load...
        protected override void LoadControlsData()
        {
            // Every lookup list is filled before base.LoadControlsData, so the later SetBinding
            // can match bound values against the loaded items.
            LoadWorkCenterComboBoxData();
            if (_workOrder != null)
            {
                LoadRouterComboBox();
            }
            LoadEmployeeComboBoxData();
            LoadTypeOfHourComboBox();
            LoadTrackingCommentsComboBox();

            base.LoadControlsData();
        }

        private void LoadWorkCenterComboBoxData()
        {
            IsProcessing = true;

            // The work-center list is the cached one for the current division. Items are sorted
            // and shown by Description.
            GenericUtil<WorkCenter>.LoadComboBoxCachedData(
                CachedData.WorkCenterFromCurrentDivisionList,
                workCenterComboBox);

            workCenterComboBox.Sort("Description", ListSortDirection.Ascending);
            workCenterComboBox.DisplayMemberPath = "Description";

            IsProcessing = false;
        }

        /// <summary>
        /// Builds the router choices from the work order's releases, keeping only routers that have
        /// at least one assembly in _workOrderAssemblyCollection.
        /// </summary>
        private void LoadRouterComboBox()
        {
            IsProcessing = true;

            // Clearing first means the combo stays empty when any list is null or no router
            // qualifies.
            routerComboBox.ItemsSource = null;

            if (_workOrder != null && _workOrder.WorkOrderReleaseList != null && _workOrderAssemblyCollection != null)
            {
                // Groups the releases by Router1.RouterNumber and keeps the first release of each
                // group. Releases A and B on router R1 and C on R2 leave only A and C.
                var workOrderReleaseCollection = (from workOrderRelease1 in _workOrder.WorkOrderReleaseList
                                                  group workOrderRelease1 by workOrderRelease1.Router1.RouterNumber into workOrderRelease1
                                                  select workOrderRelease1.First()).ToList();

                if (workOrderReleaseCollection != null)
                {
                    List<Router> routerList = new List<Router>();

                    for (int i = 0; i < workOrderReleaseCollection.Count; i++)
                    {
                        WorkOrderRelease workOrderRelease = workOrderReleaseCollection[i];

                        // Looks for assemblies whose WorkOrderReleaseFK matches the kept release's
                        // Id. In the A/B/C example, an assembly linked only to B does not qualify
                        // R1, because B was dropped by the grouping.
                        var query1 = from workOrderAssemblyRouting1 in _workOrderAssemblyCollection
                                     where workOrderAssemblyRouting1.WorkOrderReleaseFK == workOrderRelease.Id
                                     select workOrderAssemblyRouting1;

                        if (query1 != null && query1.Count() > 0)
                        {
                            // The router added is the release's ChildRouter, not the Router1 used
                            // for grouping.
                            Router router = workOrderRelease.ChildRouter;
                            routerList.Add(router);
                        }
                    }

                    if (routerList.Count > 0)
                    {
                        // The combo is filled only when at least one router qualified. Items are
                        // sorted by RouterNumber but shown by RouterNumberPartNumber.
                        GenericUtil<Router>.LoadComboBoxCachedData(
                            new ObservableCollection<Router>(routerList),
                            routerComboBox);

                        routerComboBox.Sort("RouterNumber", ListSortDirection.Ascending);
                        routerComboBox.DisplayMemberPath = "RouterNumberPartNumber";
                    }
                }
            }

            IsProcessing = false;
        }

        private void LoadEmployeeComboBoxData()
        {
            IsProcessing = true;

            // Employees come from the cached user list of the current division and are sorted and
            // shown by FullName.
            GenericUtil<User>.LoadComboBoxCachedData(
                CachedData.UserFromCurrentDivisionList,
                employeeComboBox);

            employeeComboBox.Sort("FullName", ListSortDirection.Ascending);
            employeeComboBox.DisplayMemberPath = "FullName";

            IsProcessing = false;
        }

        private void LoadTypeOfHourComboBox()
        {
            // This loader does not touch IsProcessing, unlike the other loaders.
            GenericUtil<WorkOrderTypeOfHour>.LoadComboBoxCachedData(
                CachedData.WorkOrderTypeOfHourList,
                typeOfHoursComboBox);

            typeOfHoursComboBox.DisplayMemberPath = "Description";
            typeOfHoursComboBox.Sort("Description", ListSortDirection.Ascending);
        }

        private void LoadTrackingCommentsComboBox()
        {
            IsProcessing = true;

            GenericUtil<TrackingComment>.LoadComboBoxCachedData(
                CachedData.TrackingCommentList,
                trackingCommentsComboBox);

            SetupTrackingCommentsComboBox();

            IsProcessing = false;
        }

        /// <summary>
        /// Sorts the tracking comments by Code, shows Description as the selected text, and
        /// rebuilds the drop-down grid as a Code column followed by a Description column.
        /// </summary>
        private void SetupTrackingCommentsComboBox()
        {
            trackingCommentsComboBox.Items.SortDescriptions.Add(new SortDescription("Code", ListSortDirection.Ascending));
            trackingCommentsComboBox.DisplayMemberPath = "Description";
            // Clearing before inserting keeps a repeated setup from stacking duplicate columns.
            trackingCommentsComboBox.Columns.Clear();

            int columnCount = 0;

            LorraniaDataGridTextColumn codeColumn = new LorraniaDataGridTextColumn();
            codeColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Code"));
            codeColumn.ColumnMode = ColumnMode.Fill;
            codeColumn.Binding = new Binding("Code");
            codeColumn.Width = DataGridLength.Auto;            
            trackingCommentsComboBox.Columns.Insert(columnCount, codeColumn);
            columnCount++;

            LorraniaDataGridTextColumn descriptionColumn = new LorraniaDataGridTextColumn();
            descriptionColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description"));
            descriptionColumn.ColumnMode = ColumnMode.Fill;
            descriptionColumn.Binding = new Binding("Description");
            descriptionColumn.Width = DataGridLength.Auto;
            trackingCommentsComboBox.Columns.Insert(columnCount, descriptionColumn);
            columnCount++;
        }                

        protected override void LoadSecurityPermissions()
        {
            // The result is read only by SetControlsStatus to show or hide the wage fields.
            _viewEmployeeWage = Security.GetPermission(UserContext.CurrentUser, UserContext.CurrentDivision, "501", "501011"); // ViewEmployeeWage

            base.LoadSecurityPermissions();
        }

        protected override void CreateData()
        {
            // A new entry is built from the assembly given to the constructor and the current
            // user. The setter stores it in WorkingData.
            WorkOrderCollection = WorkOrderParameter.CreateWorkOrderCollection(_workOrderAssembly, UserContext.CurrentUser);
        }

        // Property Binding...
        protected override void SetBinding()
        {
            Binding tempBinding = null;

            // WorkCenter
            workCenterComboBox.SetBinding(Selector.SelectedItemProperty, "WorkCenter");
            // SelectedItem is read right after the WorkCenter binding is set. The machine list is
            // filtered for that work center before machineComboBox gets its own binding, so the
            // bound Machine is looked up among the filtered items.
            WorkCenter workCenter = workCenterComboBox.SelectedItem as WorkCenter;
            LoadMachineComboBoxData(workCenter);

            // Machine
            machineComboBox.SetBinding(Selector.SelectedItemProperty, "Machine");

            // With a work order, the router and sequence number are bound or selected in combo
            // boxes. Without one, they are only displayed as text.
            if (_workOrder != null)
            {
                // Router
                routerComboBox.SetBinding(Selector.SelectedItemProperty, "Router");
                // The sequence list is narrowed to the bound router in the same way that the
                // machine list is narrowed to the work center above.
                Router router = routerComboBox.SelectedItem as Router;
                LoadSequenceNumberComboBox(router);

                // SequenceNumber
                if (_workOrderAssemblyCollection != null)
                {
                    // Matches the assembly whose Id equals WorkOrderAssemblyNumber by searching
                    // the whole collection. A null number or no match gives FirstOrDefault's null,
                    // which leaves the combo with no selection.
                    sequenceNumberComboBox.SelectedItem = _workOrderAssemblyCollection.Where(workOrderAssembly1 => workOrderAssembly1.Id == WorkOrderCollection.WorkOrderAssemblyNumber).FirstOrDefault();
                }
                else
                {
                    sequenceNumberComboBox.SelectedItem = null;
                }                
            }
            else
            {
                // Router
                tempBinding = new Binding("Router.RouterNumberPartNumber");
                // OneWay because the text box only displays the router. Nothing is written back to
                // the entry from it.
                tempBinding.Mode = BindingMode.OneWay;
                routerTextBox.SetBinding(System.Windows.Controls.TextBox.TextProperty, tempBinding);

                // SequenceNumber
                if (_workOrderAssembly != null && _workOrderAssembly.SequenceNumber != null)
                {
                    // The sequence text comes from _workOrderAssembly, which CorrectOpenData may
                    // already have replaced or set to null for an existing entry. Null shows an
                    // empty box.
                    sequenceNumberTextBox.Text = _workOrderAssembly.SequenceNumber.ToString();
                }
                else
                {
                    sequenceNumberTextBox.Text = string.Empty;
                }
            }

            // Completed
            completedCheckBox.SetBinding(ToggleButton.IsCheckedProperty, "Completed");

            // Comment
            commentTextBox.SetBinding(System.Windows.Controls.TextBox.TextProperty, "Comment");

            // DateStamp
            datePicker.SetBinding(LorraniaDatePicker.ValueProperty, "DateStamp");

            // User
            employeeComboBox.SetBinding(Selector.SelectedItemProperty, "User");

            // EmployeeOverheadRate
            employeeOverHeadRateTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "EmployeeOverheadRate");

            // EmployeeOvertimeRate
            employeeOverTimeRateTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "EmployeeOvertimeRate");

            // EmployeeWageRate
            employeeRateTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "EmployeeWageRate");

            // EstimatedRunTime
            estimatedRunTimeTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "EstimatedRunTime");

            // EstimatedSetupTime
            estimatedSetupTimeTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "EstimatedSetupTime");

            // Hours
            hoursTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "Hours");

            // MultiplePercent
            multiplePercentTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "MultiplePercent");

            // IsOvertime
            isOvertimeCheckBox.SetBinding(ToggleButton.IsCheckedProperty, "IsOvertime");

            // Quantity
            quantityTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "Quantity");

            // Rework
            reworkCheckBox.SetBinding(ToggleButton.IsCheckedProperty, "Rework");

            // Scrapped
            scrappedTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "Scrapped");

            // TimeOn
            timeOnTextBox.SetBinding(LorraniaTimeMaskedTextBox.TimeProperty, "TimeOn");

            // TimeOff
            timeOffTextBox.SetBinding(LorraniaTimeMaskedTextBox.TimeProperty, "TimeOff");

            // TrackingComment
            trackingCommentsComboBox.SetBinding(Selector.SelectedItemProperty, "TrackingComment");

            // WorkOrderTypeOfHour
            typeOfHoursComboBox.SetBinding(Selector.SelectedItemProperty, "WorkOrderTypeOfHour");

            // WorkCenterOverheadRate
            workCenterOverHeadRateTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "WorkCenterOverheadRate");

            // Unattended..
            unattendedCheckBox.SetBinding(ToggleButton.IsCheckedProperty, "Unattended");

            // UnattendedPercentage..
            unattendedPercentTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "UnattendedPercentage");

            // Helper
            helperCheckBox.SetBinding(ToggleButton.IsCheckedProperty, "Helper");
        }

        /// <summary>
        /// Fills machineComboBox with the division's machines whose WorkCenterFK equals the work
        /// center's Id. Work center 7, for example, lists only machines with WorkCenterFK 7. A null
        /// work center lists every machine of the division.
        /// </summary>
        private void LoadMachineComboBoxData(WorkCenter workCenter)
        {
            // The caller's IsProcessing value is saved and restored instead of reset to false, so
            // a caller that is already inside a guarded section stays guarded after this method
            // returns.
            bool isProcessing = IsProcessing;
            IsProcessing = true;

            if (workCenter != null)
            {
                List<Machine> machineList =
                    (from machine1 in CachedData.MachineFromCurrentDivisionList
                     where machine1.WorkCenterFK == workCenter.Id
                     select machine1).ToList<Machine>();


                GenericUtil<Machine>.LoadComboBoxCachedData(new ObservableCollection<Machine>(machineList), machineComboBox);
            }
            else
            {
                GenericUtil<Machine>.LoadComboBoxCachedData(
                    CachedData.MachineFromCurrentDivisionList,
                    machineComboBox);
            }

            machineComboBox.Items.SortDescriptions.Add(new SortDescription("MachineDescription", ListSortDirection.Ascending));
            machineComboBox.DisplayMemberPath = "MachineDescription";

            IsProcessing = isProcessing;
        }

        /// <summary>
        /// Lists the assemblies on the given router that have a WorkCenter. A null router or a null
        /// assembly collection leaves the list empty, but the columns are still rebuilt.
        /// </summary>
        private void LoadSequenceNumberComboBox(Router router)
        {
            bool isProcessing = IsProcessing;
            IsProcessing = true;

            // Clearing the source first drops the old router's sequences even when nothing new is
            // loaded.
            sequenceNumberComboBox.ItemsSource = null;

            if (router != null && _workOrderAssemblyCollection != null)
            {
                List<WorkOrderAssembly> workOrderAssemblyList =
                    (from workOrderAssembly1 in _workOrderAssemblyCollection
                     where workOrderAssembly1.RouterFK == router.Id
                     && workOrderAssembly1.WorkCenter != null
                     select workOrderAssembly1).ToList<WorkOrderAssembly>();

                if (workOrderAssemblyList != null)
                {
                    sequenceNumberComboBox.ItemsSource = new ObservableCollection<WorkOrderAssembly>(workOrderAssemblyList);
                }
            }

            SetupSequenceNumberComboBox();

            IsProcessing = isProcessing;
        }

        /// <summary>
        /// Shows SequenceNumber as the selected text, with a drop-down grid of sequence number and
        /// work-center description. The columns are cleared first because this runs on every router
        /// change.
        /// </summary>
        private void SetupSequenceNumberComboBox()
        {
            sequenceNumberComboBox.DisplayMemberPath = "SequenceNumber";
            sequenceNumberComboBox.Columns.Clear();

            int columnCount = 0;

            LorraniaDataGridTextColumn sequenceNumberColumn = new LorraniaDataGridTextColumn();
            sequenceNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "SequenceNumberShort"));
            sequenceNumberColumn.ColumnMode = ColumnMode.Fill;
            sequenceNumberColumn.Binding = new Binding("SequenceNumber");
            sequenceNumberColumn.Width = DataGridLength.Auto;
            sequenceNumberComboBox.Columns.Insert(columnCount, sequenceNumberColumn);
            columnCount++;

            LorraniaDataGridTextColumn workCenterColumn = new LorraniaDataGridTextColumn();
            workCenterColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "WorkCenter"));
            workCenterColumn.ColumnMode = ColumnMode.Fill;
            workCenterColumn.Binding = new Binding("WorkCenter.Description");
            workCenterColumn.Width = DataGridLength.Auto;
            sequenceNumberComboBox.Columns.Insert(columnCount, workCenterColumn);
            columnCount++;
        }

        protected override void SetupControlsForCreateNew()
        {
            IsProcessing = true;

            // Picks the first machine for a new entry, or index -1 (no selection) when the list is
            // empty.
            int selectedIndex = -1;
            selectedIndex = -1;
            if (machineComboBox.Items.Count > 0) selectedIndex = 0;
            machineComboBox.SelectedIndex = selectedIndex;

            IsProcessing = false;

            base.SetupControlsForCreateNew();
        }

        /// <summary>
        /// Reloads the entry by Id through the manager. Returns null when the manager is unset or
        /// existData is not a WorkOrderCollection.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase retData = null;

            if (_workOrderCollectionManager != null)
            {
                WorkOrderCollection workOrderCollection = existData as WorkOrderCollection;
                if (workOrderCollection != null)
                {
                    retData = _workOrderCollectionManager.FindById(workOrderCollection.Id);
                }
            }

            return retData;
        }

        /// <summary>
        /// Normalises an opened entry. Null checkbox flags become false, so the bound check boxes
        /// start in a definite state.
        /// </summary>
        protected override void CorrectOpenData()
        {
            if (WorkOrderCollection.Completed == null) WorkOrderCollection.Completed = false;
            if (WorkOrderCollection.Helper == null) WorkOrderCollection.Helper = false;
            if (WorkOrderCollection.IsOvertime == null) WorkOrderCollection.IsOvertime = false;
            if (WorkOrderCollection.Rework == null) WorkOrderCollection.Rework = false;
            if (WorkOrderCollection.Unattended == null) WorkOrderCollection.Unattended = false;

            // Reset first, so an entry without WorkOrderAssemblyNumber leaves no stale assembly
            // from the constructor.
            _workOrderAssembly = null;
            if (WorkOrderCollection.WorkOrderAssemblyNumber != null)
            {
                // The cast assumes the nullable number is set, which the enclosing check
                // guarantees.
                _workOrderAssembly = _workOrderAssemblyManager.FindById((int)WorkOrderCollection.WorkOrderAssemblyNumber);
            }

            if (_workOrderAssembly != null)
            {
                // Estimates are filled only when missing. A null EstimatedRunTime with
                // MinutesPerPart 2.5 becomes 2.5, while an existing value of 3 stays 3.
                if (WorkOrderCollection.EstimatedRunTime == null)
                {
                    WorkOrderCollection.EstimatedRunTime = _workOrderAssembly.MinutesPerPart;
                }

                if (WorkOrderCollection.EstimatedSetupTime == null)
                {
                    WorkOrderCollection.EstimatedSetupTime = _workOrderAssembly.SetupTime;
                }
            }
        }

        protected override void SetupControlsForOpenExist()
        {
            base.SetupControlsForOpenExist();            
        }

        protected override void SetControlsStatus()
        {
            #region workorder / workcenter..
            // In Edit mode, either the combo or the text box is shown for router and sequence,
            // chosen by whether _workOrder and _workOrderAssemblyCollection exist. Other modes
            // keep the layout and disable every input instead.
            if (_fielMode == FileMode.Edit)
            {
                if (_workOrder != null)
                {
                    routerComboBox.Visibility = Visibility.Visible;
                    routerTextBox.Visibility = Visibility.Hidden;
                }
                else
                {
                    routerComboBox.Visibility = Visibility.Hidden;
                    routerTextBox.Visibility = Visibility.Visible;
                }

                if (_workOrderAssemblyCollection != null)
                {
                    sequenceNumberComboBox.Visibility = Visibility.Visible;
                    sequenceNumberTextBox.Visibility = Visibility.Hidden;                    
                }
                else
                {
                    sequenceNumberComboBox.Visibility = Visibility.Hidden;
                    sequenceNumberTextBox.Visibility = Visibility.Visible;
                }

                #region Control IsEnabled 상태 적용...
                // The router and sequence controls are not in this list, so in Edit mode they keep
                // whatever IsEnabled state they already have.
                workCenterComboBox.IsEnabled = true;
                datePicker.IsEnabled = true;
                machineComboBox.IsEnabled = true;
                timeOnTextBox.IsEnabled = true;
                timeOffTextBox.IsEnabled = true;

                quantityTextBox.IsEnabled = true;
                multiplePercentTextBox.IsEnabled = true;

                employeeComboBox.IsEnabled = true;

                estimatedRunTimeTextBox.IsEnabled = true;
                estimatedSetupTimeTextBox.IsEnabled = true;

                scrappedTextBox.IsEnabled = true;
                typeOfHoursComboBox.IsEnabled = true;
                unattendedCheckBox.IsEnabled = true;
                unattendedPercentTextBox.IsEnabled = true;
                hoursTextBox.IsEnabled = true;

                helperCheckBox.IsEnabled = true;
                reworkCheckBox.IsEnabled = true;
                completedCheckBox.IsEnabled = true;

                commentTextBox.IsEnabled = true;

                trackingCommentsComboBox.IsEnabled = true;
                trackingCommentsTextBox.IsEnabled = true;
                #endregion Control IsEnabled 상태 적용...
            }
            else
            {
                #region Control Disenable 상태로...
                workCenterComboBox.IsEnabled = false;
                datePicker.IsEnabled = false;
                machineComboBox.IsEnabled = false;
                timeOnTextBox.IsEnabled = false;
                
                routerComboBox.IsEnabled = false;
                routerTextBox.IsEnabled = false;
                timeOffTextBox.IsEnabled = false;

                sequenceNumberComboBox.IsEnabled = false;
                sequenceNumberTextBox.IsEnabled = false;

                quantityTextBox.IsEnabled = false;
                multiplePercentTextBox.IsEnabled = false;

                employeeComboBox.IsEnabled = false;

                estimatedRunTimeTextBox.IsEnabled = false;
                estimatedSetupTimeTextBox.IsEnabled = false;

                scrappedTextBox.IsEnabled = false;
                typeOfHoursComboBox.IsEnabled = false;
                unattendedCheckBox.IsEnabled = false;
                unattendedPercentTextBox.IsEnabled = false;
                hoursTextBox.IsEnabled = false;

                helperCheckBox.IsEnabled = false;
                reworkCheckBox.IsEnabled = false;
                completedCheckBox.IsEnabled = false;

                commentTextBox.IsEnabled = false;

                trackingCommentsComboBox.IsEnabled = false;
                trackingCommentsTextBox.IsEnabled = false;
                #endregion Control Disenable 상태로...
            }
            #endregion workorder / workcenter..

            #region ViewEmployeeWage
            // Wage and rate fields are collapsed unless the permission exists and AccessPrivilege
            // is true. A null AccessPrivilege counts as no access. With access, they are editable
            // only in Edit mode.
            if (_viewEmployeeWage != null)
            {
                if (_viewEmployeeWage.AccessPrivilege == true)
                {
                    if (_fielMode == FileMode.Edit)
                    {
                        isOvertimeCheckBox.IsEnabled = true;

                        employeeRateTextBox.IsEnabled = true;
                        employeeOverTimeRateTextBox.IsEnabled = true;
                        employeeOverHeadRateTextBox.IsEnabled = true;
                        workCenterOverHeadRateTextBox.IsEnabled = true;
                    }
                    else
                    {
                        isOvertimeCheckBox.IsEnabled = false;

                        employeeRateTextBox.IsEnabled = false;
                        employeeOverTimeRateTextBox.IsEnabled = false;
                        employeeOverHeadRateTextBox.IsEnabled = false;
                        workCenterOverHeadRateTextBox.IsEnabled = false;                        
                    }
                }
                else
                {
                    isOvertimeCheckBox.Visibility = Visibility.Collapsed;

                    employeeRateTextBox.Visibility = Visibility.Collapsed;
                    employeeOverTimeRateTextBox.Visibility = Visibility.Collapsed;
                    employeeOverHeadRateTextBox.Visibility = Visibility.Collapsed;
                    workCenterOverHeadRateTextBox.Visibility = Visibility.Collapsed;
                }
            }
            else
            {
                isOvertimeCheckBox.Visibility = Visibility.Collapsed;

                employeeRateTextBox.Visibility = Visibility.Collapsed;
                employeeOverTimeRateTextBox.Visibility = Visibility.Collapsed;
                employeeOverHeadRateTextBox.Visibility = Visibility.Collapsed;
                workCenterOverHeadRateTextBox.Visibility = Visibility.Collapsed;
            }
            #endregion ViewEmployeeWage
        }

        protected override void SetMainButtonsStatus()
        {
            // The save button follows IsEdit, so it is enabled only while there are unsaved
            // changes.
            saveButton.IsEnabled = IsEdit;

            base.SetMainButtonsStatus();
        }

        /// <summary>
        /// Clears IsEdit and reports success. Nothing is written through the managers in this
        /// override.
        /// </summary>
        protected override bool SaveData()
        {
            IsEdit = false;

            return true;
        }

        #region 이벤트 처리 메소드..
        /// <summary>
        /// Handles a user's work-center choice: copies that work center's rates into the entry,
        /// reloads its machines and selects the first one. The IsProcessing guard returns at once
        /// for selection changes made by code.
        /// </summary>
        private void WorkCenterComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            IsProcessing = true;

            WorkCenter workCenter = workCenterComboBox.SelectedItem as WorkCenter;
            WorkOrderCollection.CopyRateFromWorkCenter(workCenter);

            // The flag is cleared before LoadMachineComboBoxData, which raises and then restores
            // it, and is raised again before SelectedIndex changes.
            IsProcessing = false;

            LoadMachineComboBoxData(workCenter);

            IsProcessing = true;

            int selectedIndex = -1;
            if (machineComboBox.Items.Count > 0) selectedIndex = 0;
            // Selecting index 0, or -1 when no machine fits, keeps the bound Machine consistent
            // with the new work center.
            machineComboBox.SelectedIndex = selectedIndex;

            IsProcessing = false;

            // Called after the guard is lowered, so only user-driven changes mark the dialog as
            // edited.
            ChangeEditStatus();
        }


        /// <summary>
        /// After a router change, the sequence list is reloaded and its first entry is copied into
        /// the record, then the machine list is refreshed.
        /// </summary>
        private void RouterComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            Router router = routerComboBox.SelectedItem as Router;
            // LoadSequenceNumberComboBox raises IsProcessing itself, so resetting ItemsSource
            // there does not trigger SequenceNumberComboBox_SelectionChanged.
            LoadSequenceNumberComboBox(router);
            
            IsProcessing = true;

            int selectedIndex = -1;
            if (sequenceNumberComboBox.Items.Count > 0) selectedIndex = 0;
            // Set under the guard, so the sequence handler stays silent and this method copies the
            // assembly itself. An empty list gives -1 and a null assembly.
            sequenceNumberComboBox.SelectedIndex = selectedIndex;

            WorkOrderAssembly workOrderAssembly = sequenceNumberComboBox.SelectedItem as WorkOrderAssembly;
            WorkOrderCollection.CopyFromWorkOrderAssembly(workOrderAssembly);

            IsProcessing = false;

            IsProcessing = true;
            // The work center is read after CopyFromWorkOrderAssembly, so the machine list follows
            // whatever work center the combo shows at that point.
            WorkCenter workCenter = workCenterComboBox.SelectedItem as WorkCenter;
            IsProcessing = false;
            LoadMachineComboBoxData(workCenter);
            IsProcessing = true;

            selectedIndex = -1;
            if (machineComboBox.Items.Count > 0) selectedIndex = 0;
            machineComboBox.SelectedIndex = selectedIndex;

            IsProcessing = false;

            ChangeEditStatus();
        }

        /// <summary>
        /// Copies the chosen assembly's values into the entry, then reloads the machines for the
        /// current work center and selects the first machine.
        /// </summary>
        private void SequenceNumberComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            IsProcessing = true;

            WorkOrderAssembly workOrderAssembly = sequenceNumberComboBox.SelectedItem as WorkOrderAssembly;
            WorkOrderCollection.CopyFromWorkOrderAssembly(workOrderAssembly);
            
            IsProcessing = false;

            // Matches the router handler's steps. The work-center read needs no guard, but the
            // flag must be false before the machine reload so that its save-and-restore leaves it
            // false.
            IsProcessing = true;
            WorkCenter workCenter = workCenterComboBox.SelectedItem as WorkCenter;
            IsProcessing = false;
            LoadMachineComboBoxData(workCenter);
            IsProcessing = true;

            int selectedIndex = -1;

            if (machineComboBox.Items.Count > 0)
            {
                selectedIndex = 0;
            }

            machineComboBox.SelectedIndex = selectedIndex;

            IsProcessing = false;

            ChangeEditStatus();
        }

        /// <summary>
        /// Copies the chosen employee's rates into the entry under the guard, then marks the dialog
        /// as edited.
        /// </summary>
        private void EmployeeComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            IsProcessing = true;

            User user = employeeComboBox.SelectedItem as User;
            WorkOrderCollection.CopyRateFromUser(user);

            IsProcessing = false;

            ChangeEditStatus();
        }

        /// <summary>
        /// Puts the chosen tracking comment's Comment text into trackingCommentsTextBox. A null
        /// selection changes nothing and does not mark the dialog as edited.
        /// </summary>
        private void TrackingCommentsComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            TrackingComment trackingComment = trackingCommentsComboBox.SelectedItem as TrackingComment;
            if (trackingComment != null)
            {
                IsProcessing = true;
                trackingCommentsTextBox.Text = trackingComment.Comment;
                IsProcessing = false;

                ChangeEditStatus();
            }
        }
        #endregion 이벤트 처리 메소드..

        #region add button events

        private void AddtrackingCommentsButton_Click(object sender, RoutedEventArgs e)
        {
            // Opens the tracking-comment maintenance window. This handler does not reload the
            // tracking-comment combo box afterwards.
            Lorrania.Maintenance.UIManager.UIManager.ShowTrackingCommentMaintenanceWindow();
        }

        #endregion add button events
    }
}

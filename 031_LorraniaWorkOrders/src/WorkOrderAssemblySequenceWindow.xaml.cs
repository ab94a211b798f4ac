/*
 * A WPF dialog for creating or editing one work order assembly, a sequence step under a work order
 * release, by overriding the load, bind, status and close hooks of its maintenance dialog base
 * class. The work center combo box is filled from the cached list for the current division.
 * Picking a work center copies its setup, staging, transit and tear-down times into the assembly
 * and refills the operation combo box with that center's operations. Picking an operation copies
 * its staffing and unattended flag. The shared IsProcessing flag makes the selection and value
 * handlers ignore changes that the code itself makes, which also stops run time and pieces per
 * hour from recalculating each other in a loop.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.ComponentModel;


using DevComponents.WpfDock;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Client.Controls;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.Query.Service;
using Lorrania.Services.WorkOrders.Service;



namespace Lorrania.WorkOrders
{
    /// <summary>
    /// Interaction logic for WorkOrderAssemblySequenceWindow.xaml
    /// </summary>
    public partial class WorkOrderAssemblySequenceWindow : LorraniaMaintenanceDialogUserControl
    {
        #region Fields

        /// <summary>
        /// Obtained in Initialize, so it is null before that; GetData checks for null and returns
        /// no entity in that case.
        /// </summary>
        private IWorkOrderAssemblyManager _workOrderAssemblyManager;

        /// <summary>
        /// Optional: CreateData reads it only to fill WorkOrderFK, and leaves that key unset when
        /// this is null.
        /// </summary>
        private WorkOrder _workOrder; //This window is used to create a new WorkOrderAssembly from the WorkOrder or WorkOrderRelease windows

        /// <summary>
        /// CreateData dereferences this and its ChildRouter with no null check, so creating a new
        /// assembly needs a release that has a child router.
        /// </summary>
        private WorkOrderRelease _workOrderRelease; //This window is used to create a new WorkOrderAssembly from the WorkOrder or WorkOrderRelease windows

        /// <summary>
        /// Only FileMode.Edit enables the input controls and the comment edit button; any other
        /// mode leaves them all disabled.
        /// </summary>
        private FileMode _fileMode;

        #endregion

        #region Properties

        /// <summary>
        /// Typed view over WorkingData; it yields null if WorkingData holds another type, and every
        /// method below dereferences it without checking.
        /// </summary>
        public WorkOrderAssembly WorkOrderAssembly
        {
            get
            {
                return this.WorkingData as WorkOrderAssembly;
            }
            set
            {
                this.WorkingData = value;
            }
        }

        /// <summary>
        /// The -1 default is always overwritten by the constructor; CreateData copies the value
        /// unchanged into the new assembly's SequenceNumber.
        /// </summary>
        private int _sequenceNumber = -1;

        #endregion

        #region Constructor

        /// <summary>
        /// Only stores its arguments; the assembly goes to EditData, and the work order, sequence
        /// number, release and mode are kept for CreateData and the status methods.
        /// </summary>
        public WorkOrderAssemblySequenceWindow(WorkOrderAssembly workOrderAssembly, WorkOrder workOrder, int sequenceNumber,
                                     WorkOrderRelease workOrderRelease, FileMode fileMode)
        {
            this.EditData = workOrderAssembly;
            _workOrder = workOrder;
            _sequenceNumber = sequenceNumber;
            _workOrderRelease = workOrderRelease;
            _fileMode = fileMode;

            InitializeComponent();
        }

        #endregion

        #region Load Methods

        public override void Initialize()
        {
            // Resolved here, not in the constructor, and before base.Initialize runs.
            _workOrderAssemblyManager = ManagerFactory.GetInstance().GetManager<IWorkOrderAssemblyManager>();

            base.Initialize();
        }

        protected override void LoadControlsData()
        {
            LoadWorkCenterComboBox();

            base.LoadControlsData();
        }

        private void LoadWorkCenterComboBox()
        {
            // Set while the combo box is filled so that WorkCenterComboBox_SelectionChanged
            // ignores any selection change the load raises.
            IsProcessing = true;

            GenericUtil<WorkCenter>.LoadComboBoxCachedData(CachedData.WorkCenterFromCurrentDivisionList, this.workCenterComboBox);

            SetupWorkCenterComboBox();

            IsProcessing = false;
        }

        private void SetupWorkCenterComboBox()
        {
            // Rows are sorted by Code while the closed box shows Description.
            this.workCenterComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Code", ListSortDirection.Ascending));

            this.workCenterComboBox.DisplayMemberPath = "Description";
            this.workCenterComboBox.Columns.Clear();

            // Column position counter: Code is inserted at 0, then Description at 1.
            int i = 0;

            this.workCenterComboBox.Columns.Insert(i, new LorraniaDataGridTextColumn()
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Code")),
                ColumnMode = ColumnMode.FillHeader,
                Binding = new System.Windows.Data.Binding("Code"),
                Width = System.Windows.Controls.DataGridLength.Auto
            });

            i++;

            this.workCenterComboBox.Columns.Insert(i, new LorraniaDataGridTextColumn()
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description")),
                ColumnMode = ColumnMode.FillHeader,
                Binding = new System.Windows.Data.Binding("Description"),
                Width = System.Windows.Controls.DataGridLength.Auto
            });

            i++;
        }


        protected override void CreateData()
        {
            this.WorkOrderAssembly = new WorkOrderAssembly();
            // A window-created assembly is always marked as an add-on, with zero quantities and
            // both flags false rather than null.
            this.WorkOrderAssembly.IsAddOn = true;

            this.WorkOrderAssembly.IsEdited = false;
            this.WorkOrderAssembly.QuantityProduced = 0;
            this.WorkOrderAssembly.QuantityScrapped = 0;
            // Router and release keys come from the release; the window cannot create an assembly
            // without one.
            this.WorkOrderAssembly.RouterFK = _workOrderRelease.ChildRouter.Id;
            this.WorkOrderAssembly.WorkOrderReleaseFK = _workOrderRelease.Id;
            this.WorkOrderAssembly.SequenceNumber = _sequenceNumber;
            this.WorkOrderAssembly.StopSequence = false;
            this.WorkOrderAssembly.UnattendedOperation = false;
            // Takes the cached labor status whose Code is "002", or null if no cached status has
            // that code.
            this.WorkOrderAssembly.WorkOrderAssemblyLaborStatus = CachedData.WorkOrderAssemblyLaborStatusList.Where(woabosl => woabosl.Code == "002").FirstOrDefault();
            if(_workOrder != null)
            {
                this.WorkOrderAssembly.WorkOrderFK = _workOrder.Id;
            }
        }

        /// <summary>
        /// Preselects the first work center, or index -1 when the list is empty, then fills the
        /// assembly and operation list from it and preselects the first operation. Example: with no
        /// work centers, the selected item is null, so the four times become null, the operation
        /// list is emptied, its index is -1 and the operation fields are cleared.
        /// </summary>
        protected override void LoadControlsDataForCreateNew()
        {
            IsProcessing = true;
            int index = -1;
            
            if (this.workCenterComboBox.Items.Count > 0)
            {
                index = 0;
            }

            this.workCenterComboBox.SelectedIndex = index;

            // Reset before the helper calls, since SetupWorkCenterInformation and
            // LoadOperationComboBox each set IsProcessing to true and then to false on exit.
            IsProcessing = false;

            WorkCenter workCenter = this.workCenterComboBox.SelectedItem as WorkCenter;
            SetupWorkCenterInformation(workCenter);

            LoadOperationComboBox(workCenter);

            // Raised again because the helpers above left it false; this keeps
            // OperationComboBox_Changed from reacting to the selection set below.
            IsProcessing = true;

            index = -1;            
            if (this.operationComboBox.ComboBox.Items.Count > 0)
            {
                index = 0;
            }

            this.operationComboBox.ComboBox.SelectedIndex = index;

            SetOperationInformation(this.operationComboBox.ComboBox.SelectedItem as Operation);

            IsProcessing = false;
        }

        private void SetupWorkCenterInformation(WorkCenter workCenter)
        {
            IsProcessing = true;

            // A null work center clears all four times to null instead of keeping the previous
            // center's values.
            if (workCenter != null)
            {
                this.WorkOrderAssembly.SetupTime = workCenter.SetupTime;
                this.WorkOrderAssembly.StagingTime = workCenter.StagingTime;
                this.WorkOrderAssembly.TransitTime = workCenter.TransitTime;
                this.WorkOrderAssembly.TearDownTime = workCenter.TearDownTime;
            }
            else
            {
                this.WorkOrderAssembly.SetupTime = null;
                this.WorkOrderAssembly.StagingTime = null;
                this.WorkOrderAssembly.TransitTime = null;
                this.WorkOrderAssembly.TearDownTime = null;
            }

            IsProcessing = false;
        }

        private void LoadOperationComboBox(WorkCenter workCenter)
        {
            IsProcessing = true;

            if (workCenter != null)
            {
                // Operations are taken from the cache and kept only when their WorkCenterFK
                // matches the chosen center's Id.
                List<Operation> operationList =
                    CachedData.OperationList.Where(operation1 => operation1.WorkCenterFK == workCenter.Id).ToList();

                GenericUtil<Operation>.LoadComboBoxCachedData
                    (new System.Collections.ObjectModel.ObservableCollection<Operation>(operationList), this.operationComboBox.ComboBox);
            }
            else
            {
                // With no work center the operation list is emptied by removing its source.
                this.operationComboBox.ComboBox.ItemsSource = null;
            }

            this.operationComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Name", ListSortDirection.Ascending));
            this.operationComboBox.DisplayMemberPath = "Name";

            IsProcessing = false;
        }

        /// <summary>
        /// Copies the operation's key, staffing and unattended flag into the assembly; a null
        /// operation clears them, with UnattendedOperation set to false rather than null. It does
        /// not touch IsProcessing, so callers decide whether handlers are suppressed.
        /// </summary>
        private void SetOperationInformation(Operation operation)
        {
            if (operation != null)
            {
                this.WorkOrderAssembly.OperationFK = operation.Id;
                this.WorkOrderAssembly.RunEmployees = operation.RunEmployees;
                this.WorkOrderAssembly.SetupEmployees = operation.SetupEmployees;
                this.WorkOrderAssembly.UnattendedOperation = operation.UnattendedOperation;
            }
            else
            {
                this.WorkOrderAssembly.OperationFK = null;
                this.WorkOrderAssembly.RunEmployees = null;
                this.WorkOrderAssembly.SetupEmployees = null;
                this.WorkOrderAssembly.UnattendedOperation = false;
            }
        }

        #endregion


        #region Load Data/Controls Methods

        /// <summary>
        /// Each path names a property of the working WorkOrderAssembly; the paths are strings
        /// resolved at run time, so renaming a property here or on the entity breaks the binding
        /// without a compile error. The two combo boxes bind whole WorkCenter and Operation
        /// objects, while SetOperationInformation sets OperationFK itself.
        /// </summary>
        protected override void SetBinding()
        {
            //Binding in the data used to perform the save operation
            this.estimatedHoursTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "EstimstedHoursTotal");
            this.lagTimeTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "LagTime");
            this.overlapTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "Overlap");
            this.piecesPerHourTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "PiecesPerHour");
            this.runEmployeesTextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "RunEmployees");
            this.runTimeTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "MinutesPerPart");
            this.setupEmployeesTextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "SetupEmployees");
            this.setupTimeTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "SetupTime");
            this.splitMachinesTextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "SplitMachines");
            this.stagingTimeTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "StagingTime");
            this.stopSequenceCheckBox.SetBinding(LorraniaCheckBox.IsCheckedProperty, "StopSequence");
            this.tearDownTimeTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "TearDownTime");
            this.transitTimeTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "TransitTime");
            this.unattendedOperationCheckBox.SetBinding(LorraniaCheckBox.IsCheckedProperty, "UnattendedOperation");
            this.userDefinedOneTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "UserDefined1");
            this.userDefinedTwoTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "UserDefined2");
            this.userDefinedThreeTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "UserDefined3");
            this.waitTimeTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "WaitTime");
            this.workCenterComboBox.SetBinding(LorraniaMultiColumnComboBox.SelectedItemProperty, "WorkCenter");
            this.operationComboBox.ComboBox.SetBinding(LorraniaComboBox.SelectedItemProperty, "Operation");

            this.commentTextBox.SetBinding(LorraniaTextBox.TextProperty, "Comment");
            this.instructionsTextBox.SetBinding(LorraniaTextBox.TextProperty, "Instructions");
            this.tollingCommentTextBox.SetBinding(LorraniaTextBox.TextProperty, "ToolingComment");
        }

        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase businessEntity = null;

            // Yields null when existData is not a WorkOrderAssembly or the manager is not yet
            // created; otherwise the assembly is read again by its Id.
            WorkOrderAssembly workOrderAssembly = existData as WorkOrderAssembly;
            if ((workOrderAssembly != null) &&
                (_workOrderAssemblyManager != null))
            {
                businessEntity = _workOrderAssemblyManager.FindById(workOrderAssembly.Id);
            }

            return businessEntity;
        }

        protected override void CorrectOpenData()
        {
            // Both flags may be null on loaded data; they are set to false so their check boxes
            // show unchecked rather than the indeterminate state.
            if (this.WorkOrderAssembly.UnattendedOperation == null)
            {
                this.WorkOrderAssembly.UnattendedOperation = false;
            }

            if (this.WorkOrderAssembly.StopSequence == null)
            {
                this.WorkOrderAssembly.StopSequence = false;
            }

            base.CorrectOpenData();
        }

        protected override void SetControlsStatus()
        {
            // All inputs switch together: enabled only in Edit mode and disabled in every other
            // mode.
            if (_fileMode == FileMode.Edit)
            {
                //Text fields
                this.estimatedHoursTextBox.IsEnabled = true;
                this.lagTimeTextBox.IsEnabled = true;
                this.overlapTextBox.IsEnabled = true;
                this.piecesPerHourTextBox.IsEnabled = true;
                this.runEmployeesTextBox.IsEnabled = true;
                this.runTimeTextBox.IsEnabled = true;
                this.setupEmployeesTextBox.IsEnabled = true;
                this.setupTimeTextBox.IsEnabled = true;
                this.splitMachinesTextBox.IsEnabled = true;
                this.stagingTimeTextBox.IsEnabled = true;
                this.stopSequenceCheckBox.IsEnabled = true;
                this.tearDownTimeTextBox.IsEnabled = true;
                this.transitTimeTextBox.IsEnabled = true;
                this.unattendedOperationCheckBox.IsEnabled = true;
                this.userDefinedOneTextBox.IsEnabled = true;
                this.userDefinedTwoTextBox.IsEnabled = true;
                this.userDefinedThreeTextBox.IsEnabled = true;
                this.waitTimeTextBox.IsEnabled = true;
                this.workCenterComboBox.IsEnabled = true;
                this.operationComboBox.ComboBox.IsEnabled = true;

                this.commentTextBox.IsEnabled = true;
                this.instructionsTextBox.IsEnabled = true;
                this.tollingCommentTextBox.IsEnabled = true;
            }
            else
            {
                //Text fields
                this.estimatedHoursTextBox.IsEnabled = false;
                this.lagTimeTextBox.IsEnabled = false;
                this.overlapTextBox.IsEnabled = false;
                this.piecesPerHourTextBox.IsEnabled = false;
                this.runEmployeesTextBox.IsEnabled = false;
                this.runTimeTextBox.IsEnabled = false;
                this.setupEmployeesTextBox.IsEnabled = false;
                this.setupTimeTextBox.IsEnabled = false;
                this.splitMachinesTextBox.IsEnabled = false;
                this.stagingTimeTextBox.IsEnabled = false;
                this.stopSequenceCheckBox.IsEnabled = false;
                this.tearDownTimeTextBox.IsEnabled = false;
                this.transitTimeTextBox.IsEnabled = false;
                this.unattendedOperationCheckBox.IsEnabled = false;
                this.userDefinedOneTextBox.IsEnabled = false;
                this.userDefinedTwoTextBox.IsEnabled = false;
                this.userDefinedThreeTextBox.IsEnabled = false;
                this.waitTimeTextBox.IsEnabled = false;
                this.workCenterComboBox.IsEnabled = false;
                this.operationComboBox.ComboBox.IsEnabled = false;

                this.commentTextBox.IsEnabled = false;
                this.instructionsTextBox.IsEnabled = false;
                this.tollingCommentTextBox.IsEnabled = false;
            }

            // Runs in either mode, so focus goes to the setup time box even when it is disabled.
            this.setupTimeTextBox.Focus();
        }

        protected override void SetMainButtonsStatus()
        {
            // Save and reset follow the base class's IsEdit state, while the comment edit button
            // follows only the mode given to the constructor.
            this.saveButton.IsEnabled = IsEdit;
            this.resetButton.IsEnabled = IsEdit;
            this.commentTextBoxEditButton.IsEnabled = (_fileMode == FileMode.Edit) ? true : false;
        }

        #endregion

        #region Event Methods

        private void WorkCenterComboBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Skips changes made by the code itself while IsProcessing is true, such as the
            // preselection in LoadControlsDataForCreateNew.
            if (IsProcessing)
                return;

            // A user choice overwrites the four times with the new center's values and replaces
            // the operation list. Any operation selection change raised during that reload is
            // ignored, because IsProcessing is true inside LoadOperationComboBox, so the operation
            // fields are not updated here.
            WorkCenter workCenter = this.workCenterComboBox.SelectedItem as WorkCenter;
            SetupWorkCenterInformation(workCenter);
            LoadOperationComboBox(workCenter);

            ChangeEditStatus();
        }

        private void OperationComboBox_Changed(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (IsProcessing)
                return;

            Operation operation = this.operationComboBox.ComboBox.SelectedItem as Operation;
            SetOperationInformation(operation);

            ChangeEditStatus();
        }

        /// <summary>
        /// The run time box is bound to MinutesPerPart, and pieces per hour is taken as 60 divided
        /// by it. Example: 4 minutes per part gives 15 pieces per hour. An empty value or 0 clears
        /// pieces per hour instead of dividing by zero. IsProcessing is held so that setting
        /// piecesPerHourTextBox does not make PiecesPerHourTextBox_ValueChanged recompute run time
        /// in turn.
        /// </summary>
        private void RunTimeTextBox_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (IsProcessing)
                return;

            IsProcessing = true;

            if (runTimeTextBox.Value != null)
            {
                decimal runHours = (decimal)runTimeTextBox.Value;
                if (runHours != 0)
                {
                    decimal piecesPerPartTmp = 60 / runHours;
                    this.piecesPerHourTextBox.Value = piecesPerPartTmp;
                }
                else
                {
                    this.piecesPerHourTextBox.Value = null;
                }
            }
            else
            {
                this.piecesPerHourTextBox.Value = null;
            }

            IsProcessing = false;

            ChangeEditStatus();
        }

        private void PiecesPerHourTextBox_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (IsProcessing)
                return;

            IsProcessing = true;

            // The inverse of RunTimeTextBox_ValueChanged: 20 pieces per hour gives 60 / 20 = 3
            // minutes per part. Values that do not divide evenly, such as 7, give a rounded
            // decimal, so a round trip may differ slightly in the last digits. An empty value or 0
            // clears run time.
            if (piecesPerHourTextBox.Value != null && (decimal)piecesPerHourTextBox.Value != 0)
            {
                decimal piecesPerHourTmp = 60 / (decimal)piecesPerHourTextBox.Value;
                this.runTimeTextBox.Value = piecesPerHourTmp;
            }
            else
            {
                this.runTimeTextBox.Value = null;
            }

            IsProcessing = false;

            ChangeEditStatus();
        }

        /// <summary>
        /// With unsaved changes the user is asked to confirm: yes returns DialogResult.OK, and no
        /// ends editing and returns None. Without changes it behaves like declining: editing ends
        /// and the result is None.
        /// </summary>
        protected override void StartClose()
        {
            if (this.WorkOrderAssembly.IsChanged)
            {
                if (UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("Common", "SaveConfirmationDialogMessage")))
                {
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                }
                else
                {
                    IsEdit = false;
                    this.DialogResult = System.Windows.Forms.DialogResult.None;
                }
            }
            else
            {
                IsEdit = false;
                this.DialogResult = System.Windows.Forms.DialogResult.None;
            }
        }

        protected override void AddComment()
        {
            // A null result leaves the comment untouched; any other string, even an empty one,
            // replaces the assembly's comment and marks the dialog as changed.
            string comment = UIManager.UIManager.ShowCommentEditorPopup("503", this.commentTextBox.Text);
            if (comment != null)
            {
                this.WorkOrderAssembly.Comment = comment;
                ChangeEditStatus();
            }
        }

        #endregion
    }
}

/*
 * Provides the WPF screen for maintaining operations: a list of the current division's operations
 * beside an edit form for one operation's code, name, work center, setup and run rates, formulas
 * and flags. The base maintenance control drives the flow and calls the overrides here to load
 * combo and list data, create or fetch the working record, bind controls to it, set control and
 * button states from the user's permissions, and validate, save or delete through the operation
 * manager. After each save or delete the cached operation lists are reloaded so the list view
 * reflects the change. Value-changed handlers recompute derived sell rates on the working
 * Operation, using IsProcessing as a reentrancy guard.
 */
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Lorrania.Maintenance
{
    /// <summary>
    /// OperationMaintenance.xaml
    /// </summary>
    public partial class OperationMaintenance : LorraniaMaintenanceWindowUserControl
    {
        /// <summary>
        /// Manager used to fetch, save and delete operations; obtained in Initialize, and every
        /// data method checks it for null and skips its work when it is missing.
        /// </summary>
        private IOperationManager _operationManager;

        public OperationMaintenance()
        {
            InitializeComponent();
        }

        #region Common

        /// <summary>
        /// Typed view of the base class's WorkingData; the getter uses an "as" cast, so it yields
        /// null whenever WorkingData is null or holds anything other than an Operation.
        /// </summary>
        private Operation Operation
        {
            get { return this.WorkingData as Operation; }
            set { this.WorkingData = value; }
        }

        #endregion Common

        #region Lorrania Window User Control Event

        /// <summary>
        /// Resolves the manager and sets the module codes and main list control before
        /// base.Initialize runs, so these values are already in place when the base initialization
        /// executes.
        /// </summary>
        public override void Initialize()
        {
            _operationManager = ManagerFactory.GetInstance().GetManager<IOperationManager>();

            MaintenanceModuleCode = "005";
            MaintenanceModulePermissionCode = "005001";
            MainListControl = operationListListView;

            base.Initialize();
        }

        protected override void LoadControlsData()
        {
            // The work-center combo is filled before the formula combos; both draw on CachedData,
            // so the caches must be loaded before this method runs.
            LoadWorkCenterComboBox();
            LoadOperationFormulaComboBoxData();

            base.LoadControlsData();
        }

        /// <summary>
        /// Fills the work-center combo from the cached list for the current division, sorted and
        /// displayed by Description. IsProcessing is raised during the load so value-changed
        /// handlers that fire meanwhile skip their recalculation.
        /// </summary>
        private void LoadWorkCenterComboBox()
        {
            IsProcessing = true;
            GenericUtil<WorkCenter>.LoadComboBoxCachedData(CachedData.WorkCenterFromCurrentDivisionList, workCenterComboBox.ComboBox);
            workCenterComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));
            workCenterComboBox.DisplayMemberPath = "Description";
            IsProcessing = false;
        }

        /// <summary>
        /// Refills both formula combos from the cached formula list, splitting it by formula type
        /// code: type "001" goes to the run combo and type "002" to the setup combo. Both lists are
        /// shown sorted by Name.
        /// </summary>
        private void LoadOperationFormulaComboBoxData()
        {
            IsProcessing = true;
            #region Load ComboBoxes

            // The reload happens only when neither combo has a selection. For example, if a user
            // has picked a run formula and the cache is refreshed, both combos keep their old
            // items until both selections are cleared.
            if (this.runOperationFormulaComboBox.SelectedIndex == -1
                && this.setupOperationFormulaComboBox.SelectedIndex == -1)
            {
                // ItemsSource is cleared on both combos before they are filled again.
                this.runOperationFormulaComboBox.ItemsSource = null;
                this.setupOperationFormulaComboBox.ItemsSource = null;

                // Where plus ToList gives an empty list, not null, when no cached formula has the
                // requested type code; the combo is then left with no items.
                List<OperationFormula> operationFormulaList1 = CachedData.OperationFormulaList.Where(operationFormula1 => operationFormula1.OperationFormulaType.Code.Equals("001")).ToList();
                List<OperationFormula> operationFormulaList2 = CachedData.OperationFormulaList.Where(operationFormula1 => operationFormula1.OperationFormulaType.Code.Equals("002")).ToList();

                ObservableCollection<OperationFormula> allowedOperationFormulaCollection1 = new ObservableCollection<OperationFormula>();
                ObservableCollection<OperationFormula> allowedOperationFormulaCollection2 = new ObservableCollection<OperationFormula>();

                if (operationFormulaList1 != null)
                {
                    allowedOperationFormulaCollection1 = new ObservableCollection<OperationFormula>(operationFormulaList1);
                }
                if (operationFormulaList2 != null)
                {
                    allowedOperationFormulaCollection2 = new ObservableCollection<OperationFormula>(operationFormulaList2);
                }

                GenericUtil<OperationFormula>.LoadComboBoxCachedData(allowedOperationFormulaCollection1, this.runOperationFormulaComboBox);
                this.runOperationFormulaComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
                this.runOperationFormulaComboBox.DisplayMemberPath = "Name";

                GenericUtil<OperationFormula>.LoadComboBoxCachedData(allowedOperationFormulaCollection2, this.setupOperationFormulaComboBox);
                this.setupOperationFormulaComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
                this.setupOperationFormulaComboBox.DisplayMemberPath = "Name";
            }

            #endregion Load ComboBoxes
            IsProcessing = false;
        }

        #endregion LORRANIA Window User Control Event

        #region Implementation

        #region Load Data

        /// <summary>
        /// Loads the list view from the cached operations of the current division; when either the
        /// manager or the list control is missing, nothing is loaded and the base method is not
        /// called either.
        /// </summary>
        protected override void LoadMainListControlData()
        {
            if (_operationManager != null && MainListControl != null)
            {
                IsProcessing = true;
                GenericUtil<Operation>.LoadListViewCachedData(CachedData.OperationFromCurrentDivisionList, MainListControl as LorraniaListView);
                IsProcessing = false;

                base.LoadMainListControlData();
            }
        }

        #endregion Load Data

        #region Common Setup

        /// <summary>
        /// Builds a three-column grid view for the list (Code, Name, Enabled at positions 0, 1 and
        /// 2, with localized headers) and sorts the list by Code ascending before assigning the
        /// view.
        /// </summary>
        protected override void SetupMainListControl()
        {
            #region Add GridView's Header

            GridView operationGridView = new GridView
            {
                AllowsColumnReorder = true,
                Columns =
                {
                }
            };
            operationGridView.Columns.Clear();
            GridViewColumn operationCodeGridViewColumn = Client.Setup.Setup.AddListViewTextColumn(ColumnMode.Normal, LorraniaGUILanguage.GetGUIText("Common", "Code"), TextAlignment.Center, "Code", TextAlignment.Left, null, double.NaN);
            operationGridView.Columns.Insert(0, operationCodeGridViewColumn);

            GridViewColumn operationNameGridViewColumn = Client.Setup.Setup.AddListViewTextColumn(ColumnMode.Normal, LorraniaGUILanguage.GetGUIText("Common", "Name"), TextAlignment.Center, "Name", TextAlignment.Left, null, double.NaN);
            operationGridView.Columns.Insert(1, operationNameGridViewColumn);

            GridViewColumn operationEnabledGridViewColumn = Client.Setup.Setup.AddListViewBooleanColumn(ColumnMode.Normal, LorraniaGUILanguage.GetGUIText("Common", "Enabled"), TextAlignment.Center, "Enabled", null, null, double.NaN);
            operationGridView.Columns.Insert(2, operationEnabledGridViewColumn);
            #endregion Add GridView's Header

            // The sort is applied before the view is set, so the list appears already ordered by
            // Code once the columns are shown.
            operationListListView.Sort("Code", ListSortDirection.Ascending);
            operationListListView.View = operationGridView;
        }

        #endregion Common Setup

        #region Special Setup

        #region Data Manipulation

        /// <summary>
        /// Starts a new record with defaults: not unattended, enabled, and assigned to the user's
        /// current division, which is the same division whose cached operations fill the main list.
        /// </summary>
        protected override void CreateData()
        {
            Operation = new Operation();
            Operation.UnattendedOperation = false;
            Operation.Enabled = true;
            Operation.Division = this.UserContext.CurrentDivision;
        }

        /// <summary>
        /// Recomputes every derived setup and run sell rate (standard, expedite, production and
        /// prototype) on the opened record so the read-only figures agree with the stored inputs.
        /// </summary>
        protected override void CorrectOpenData()
        {
            Operation.CalculateSetupOperationSellRate();
            Operation.CalculateSetupOperationSellRateExpedite();
            Operation.CalculateSetupOperationSellRateProduction();
            Operation.CalculateSetupOperationSellRatePrototype();

            Operation.CalculateRunOperationSellRate();
            Operation.CalculateRunOperationSellRateExpedite();
            Operation.CalculateRunOperationSellRateProduction();
            Operation.CalculateRunOperationSellRatePrototype();
        }

        #endregion Data Manipulation

        #region Control's Data Binding

        /// <summary>
        /// Binds each control by property path to the working Operation; the paths must match
        /// Operation's property names exactly, because a misspelled path fails silently and leaves
        /// the control unbound.
        /// </summary>
        protected override void SetBinding()
        {
            codeTextBox.TextBox.SetBinding(TextBox.TextProperty, "Code");
            workCenterComboBox.ComboBox.SetBinding(ComboBox.SelectedItemProperty, "WorkCenter");
            nameTextBox.TextBox.SetBinding(TextBox.TextProperty, "Name");
            descriptionTextBox.SetBinding(TextBox.TextProperty, "Description");
            externalReferenceNumberTextBox.SetBinding(TextBox.TextProperty, "ExternalReferenceNumber");

            setupOperationSellRateExpediteTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "SetupOperationSellRateExpedite");
            setupOperationSellRateProductionTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "SetupOperationSellRateProduction");
            setupOperationSellRatePrototypeTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "SetupOperationSellRatePrototype");
            setupOperationSellRateStandardTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "SetupOperationSellRate");

            setupOperationExpediteProfitTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "SetupOperationProfitRateExpedite");
            setupOperationProductionProfitTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "SetupOperationProfitRateProduction");
            setupOperationPrototypeProfitTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "SetupOperationProfitRatePrototype");
            setupOperationStandardProfitTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "SetupOperationProfitRate");

            setupOperationOverHeadRateTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "SetupOperationOverHeadRate");

            setupEmployeesTextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "SetupEmployees");

            setupEmployeeExpediteTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "SetupEmployeeRateExpedite");
            setupEmployeeProductionRateTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "SetupEmployeeRateProduction");
            setupEmployeePrototypeRateTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "SetupEmployeeRatePrototype");
            setupEmployeeStandardTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "SetupEmployeeRate");

            setupEmployeeOverHeadRateTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "SetupEmployeeOverHeadRate");

            setupMarkupPercentageTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "SetupMarkupPercentage");

            // The setup formula combo binds to OperationFormula1 and the run combo to
            // OperationFormula, matching the type "002" and type "001" lists loaded into them.
            setupOperationFormulaComboBox.SetBinding(ComboBox.SelectedItemProperty, "OperationFormula1");

            runOperationSellRateExpediteTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "RunOperationSellRateExpedite");
            runOperationSellRateProductionTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "RunOperationSellRateProduction");
            runOperationSellRatePrototypeTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "RunOperationSellRatePrototype");
            runOperationSellRateStandardTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "RunOperationSellRate");

            runOperationExpediteProfitTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "RunOperationProfitRateExpedite");
            runOperationProductionProfitTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "RunOperationProfitRateProduction");
            runOperationPrototypeProfitTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "RunOperationProfitRatePrototype");
            runOperationStandardProfitTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "RunOperationProfitRate");

            runOperationOverHeadRateTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "RunOperationOverHeadRate");

            runEmployeesTextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "RunEmployees");

            runEmployeeExpediteTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "RunEmployeeRateExpedite");
            runEmployeeProductionRateTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "RunEmployeeRateProduction");
            runEmployeePrototypeRateTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "RunEmployeeRatePrototype");
            runEmployeeStandardTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "RunEmployeeRate");

            runEmployeeOverHeadRateTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "RunEmployeeOverHeadRate");
            runMarkupPercentageTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "RunMarkupPercentage");

            runOperationFormulaComboBox.SetBinding(ComboBox.SelectedItemProperty, "OperationFormula");

            unattendedOperationCheckBox.SetBinding(CheckBox.IsCheckedProperty, "UnattendedOperation");
            // Decimal and integer boxes bind their ValueProperty instead of Text, so the values
            // reach the Operation as numbers rather than strings.
            unattendedPercentTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "UnattendedPercentage");

            enabledCheckBox.SetBinding(CheckBox.IsCheckedProperty, "Enabled");
        }

        #endregion Control's Data Binding

        #region Control's Status

        /// <summary>
        /// Puts the cursor in the code box for a new record before the base class finishes its own
        /// setup.
        /// </summary>
        protected override void SetupControlsForCreateNew()
        {
            codeTextBox.Focus();

            base.SetupControlsForCreateNew();
        }

        /// <summary>
        /// Sets which edit controls are enabled. A null or false access privilege closes the
        /// window; otherwise a new record uses the add privilege and an existing one the modify
        /// privilege, with null counted as false.
        /// </summary>
        protected override void SetControlsStatus()
        {
            // GetValueOrDefault returns false for null, so access is granted only when
            // AccessPrivilege is explicitly true.
            if (!MaintenancePermission.AccessPrivilege.GetValueOrDefault() || !MaintenancePermission.AccessPrivilege.HasValue)
            {
                CloseWindow();
            }
            else if (IsNew)
            {
                // Each control is enabled only when AddPrivilege is true. Work center, external
                // reference, the unattended fields and the sell-rate boxes are not toggled by this
                // method, so they keep whatever state they already had.
                this.codeTextBox.IsEnabled = MaintenancePermission.AddPrivilege.GetValueOrDefault() && MaintenancePermission.AddPrivilege.HasValue;
                this.nameTextBox.IsEnabled = MaintenancePermission.AddPrivilege.GetValueOrDefault() && MaintenancePermission.AddPrivilege.HasValue;
                this.descriptionTextBox.IsEnabled = MaintenancePermission.AddPrivilege.GetValueOrDefault() && MaintenancePermission.AddPrivilege.HasValue;

                this.setupOperationOverHeadRateTextBox.IsEnabled = MaintenancePermission.AddPrivilege.GetValueOrDefault() && MaintenancePermission.AddPrivilege.HasValue;
                this.setupEmployeesTextBox.IsEnabled = MaintenancePermission.AddPrivilege.GetValueOrDefault() && MaintenancePermission.AddPrivilege.HasValue;

                this.setupOperationExpediteProfitTextBox.IsEnabled = MaintenancePermission.AddPrivilege.GetValueOrDefault() && MaintenancePermission.AddPrivilege.HasValue;
                this.setupOperationProductionProfitTextBox.IsEnabled = MaintenancePermission.AddPrivilege.GetValueOrDefault() && MaintenancePermission.AddPrivilege.HasValue;
                this.setupOperationPrototypeProfitTextBox.IsEnabled = MaintenancePermission.AddPrivilege.GetValueOrDefault() && MaintenancePermission.AddPrivilege.HasValue;
                this.setupOperationStandardProfitTextBox.IsEnabled = MaintenancePermission.AddPrivilege.GetValueOrDefault() && MaintenancePermission.AddPrivilege.HasValue;

                this.setupEmployeeExpediteTextBox.IsEnabled = MaintenancePermission.AddPrivilege.GetValueOrDefault() && MaintenancePermission.AddPrivilege.HasValue;
                this.setupEmployeeProductionRateTextBox.IsEnabled = MaintenancePermission.AddPrivilege.GetValueOrDefault() && MaintenancePermission.AddPrivilege.HasValue;
                this.setupEmployeePrototypeRateTextBox.IsEnabled = MaintenancePermission.AddPrivilege.GetValueOrDefault() && MaintenancePermission.AddPrivilege.HasValue;
                this.setupEmployeeStandardTextBox.IsEnabled = MaintenancePermission.AddPrivilege.GetValueOrDefault() && MaintenancePermission.AddPrivilege.HasValue;

                this.setupEmployeeOverHeadRateTextBox.IsEnabled = MaintenancePermission.AddPrivilege.GetValueOrDefault() && MaintenancePermission.AddPrivilege.HasValue;

                this.setupMarkupPercentageTextBox.IsEnabled = MaintenancePermission.AddPrivilege.GetValueOrDefault() && MaintenancePermission.AddPrivilege.HasValue;
                this.setupOperationFormulaComboBox.IsEnabled = MaintenancePermission.AddPrivilege.GetValueOrDefault() && MaintenancePermission.AddPrivilege.HasValue;

                this.runOperationOverHeadRateTextBox.IsEnabled = MaintenancePermission.AddPrivilege.GetValueOrDefault() && MaintenancePermission.AddPrivilege.HasValue;
                this.runEmployeesTextBox.IsEnabled = MaintenancePermission.AddPrivilege.GetValueOrDefault() && MaintenancePermission.AddPrivilege.HasValue;

                this.runOperationExpediteProfitTextBox.IsEnabled = MaintenancePermission.AddPrivilege.GetValueOrDefault() && MaintenancePermission.AddPrivilege.HasValue;
                this.runOperationProductionProfitTextBox.IsEnabled = MaintenancePermission.AddPrivilege.GetValueOrDefault() && MaintenancePermission.AddPrivilege.HasValue;
                this.runOperationPrototypeProfitTextBox.IsEnabled = MaintenancePermission.AddPrivilege.GetValueOrDefault() && MaintenancePermission.AddPrivilege.HasValue;
                this.runOperationStandardProfitTextBox.IsEnabled = MaintenancePermission.AddPrivilege.GetValueOrDefault() && MaintenancePermission.AddPrivilege.HasValue;

                this.runEmployeeExpediteTextBox.IsEnabled = MaintenancePermission.AddPrivilege.GetValueOrDefault() && MaintenancePermission.AddPrivilege.HasValue;
                this.runEmployeeProductionRateTextBox.IsEnabled = MaintenancePermission.AddPrivilege.GetValueOrDefault() && MaintenancePermission.AddPrivilege.HasValue;
                this.runEmployeePrototypeRateTextBox.IsEnabled = MaintenancePermission.AddPrivilege.GetValueOrDefault() && MaintenancePermission.AddPrivilege.HasValue;
                this.runEmployeeStandardTextBox.IsEnabled = MaintenancePermission.AddPrivilege.GetValueOrDefault() && MaintenancePermission.AddPrivilege.HasValue;

                this.runEmployeeOverHeadRateTextBox.IsEnabled = MaintenancePermission.AddPrivilege.GetValueOrDefault() && MaintenancePermission.AddPrivilege.HasValue;

                this.runMarkupPercentageTextBox.IsEnabled = MaintenancePermission.AddPrivilege.GetValueOrDefault() && MaintenancePermission.AddPrivilege.HasValue;
                this.runOperationFormulaComboBox.IsEnabled = MaintenancePermission.AddPrivilege.GetValueOrDefault() && MaintenancePermission.AddPrivilege.HasValue;

                this.enabledCheckBox.IsEnabled = MaintenancePermission.AddPrivilege.GetValueOrDefault() && MaintenancePermission.AddPrivilege.HasValue;
            }
            else
            {
                // Same set of controls as the new-record branch, gated instead by ModifyPrivilege;
                // a user without modify rights sees an existing record with these controls
                // disabled.
                this.codeTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && MaintenancePermission.ModifyPrivilege.HasValue;
                this.nameTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && MaintenancePermission.ModifyPrivilege.HasValue;
                this.descriptionTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && MaintenancePermission.ModifyPrivilege.HasValue;

                this.setupOperationOverHeadRateTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && MaintenancePermission.ModifyPrivilege.HasValue;
                this.setupEmployeesTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && MaintenancePermission.ModifyPrivilege.HasValue;

                this.setupOperationExpediteProfitTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && MaintenancePermission.ModifyPrivilege.HasValue;
                this.setupOperationProductionProfitTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && MaintenancePermission.ModifyPrivilege.HasValue;
                this.setupOperationPrototypeProfitTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && MaintenancePermission.ModifyPrivilege.HasValue;
                this.setupOperationStandardProfitTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && MaintenancePermission.ModifyPrivilege.HasValue;

                this.setupEmployeeExpediteTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && MaintenancePermission.ModifyPrivilege.HasValue;
                this.setupEmployeeProductionRateTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && MaintenancePermission.ModifyPrivilege.HasValue;
                this.setupEmployeePrototypeRateTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && MaintenancePermission.ModifyPrivilege.HasValue;
                this.setupEmployeeStandardTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && MaintenancePermission.ModifyPrivilege.HasValue;

                this.setupEmployeeOverHeadRateTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && MaintenancePermission.ModifyPrivilege.HasValue;

                this.setupMarkupPercentageTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && MaintenancePermission.ModifyPrivilege.HasValue;
                this.setupOperationFormulaComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && MaintenancePermission.ModifyPrivilege.HasValue;

                this.runOperationOverHeadRateTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && MaintenancePermission.ModifyPrivilege.HasValue;
                this.runEmployeesTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && MaintenancePermission.ModifyPrivilege.HasValue;

                this.runOperationExpediteProfitTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && MaintenancePermission.ModifyPrivilege.HasValue;
                this.runOperationProductionProfitTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && MaintenancePermission.ModifyPrivilege.HasValue;
                this.runOperationPrototypeProfitTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && MaintenancePermission.ModifyPrivilege.HasValue;
                this.runOperationStandardProfitTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && MaintenancePermission.ModifyPrivilege.HasValue;

                this.runEmployeeExpediteTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && MaintenancePermission.ModifyPrivilege.HasValue;
                this.runEmployeeProductionRateTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && MaintenancePermission.ModifyPrivilege.HasValue;
                this.runEmployeePrototypeRateTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && MaintenancePermission.ModifyPrivilege.HasValue;
                this.runEmployeeStandardTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && MaintenancePermission.ModifyPrivilege.HasValue;

                this.runEmployeeOverHeadRateTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && MaintenancePermission.ModifyPrivilege.HasValue;

                this.runMarkupPercentageTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && MaintenancePermission.ModifyPrivilege.HasValue;
                this.runOperationFormulaComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && MaintenancePermission.ModifyPrivilege.HasValue;

                this.enabledCheckBox.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && MaintenancePermission.ModifyPrivilege.HasValue;
            }
        }

        /// <summary>
        /// Sets button states from whether the record is new, whether it has been edited, and the
        /// user's privileges. For a new record New and Delete are always off; for an existing one
        /// New follows the add privilege and Delete the delete privilege.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            if (IsNew)
            {
                this.newButton.IsEnabled = false;

                // Save and Reset stay disabled until an edit has been made; once edited, a new
                // record needs AddPrivilege to enable them.
                if (!IsEdit)
                {
                    this.saveButton.IsEnabled = false;
                    this.resetButton.IsEnabled = false;
                }
                else
                {
                    this.saveButton.IsEnabled = MaintenancePermission.AddPrivilege.GetValueOrDefault() && MaintenancePermission.AddPrivilege.HasValue;
                    this.resetButton.IsEnabled = MaintenancePermission.AddPrivilege.GetValueOrDefault() && MaintenancePermission.AddPrivilege.HasValue;
                }

                this.deleteButton.IsEnabled = false;
            }
            else
            {
                this.newButton.IsEnabled = MaintenancePermission.AddPrivilege.GetValueOrDefault() && MaintenancePermission.AddPrivilege.HasValue;

                // For an existing record, Save and Reset become available only after an edit and
                // only with ModifyPrivilege; for example, an edited record opened by a user whose
                // ModifyPrivilege is null keeps both disabled.
                if (!IsEdit)
                {
                    this.saveButton.IsEnabled = false;
                    this.resetButton.IsEnabled = false;
                }
                else
                {
                    this.saveButton.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && MaintenancePermission.ModifyPrivilege.HasValue;
                    this.resetButton.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && MaintenancePermission.ModifyPrivilege.HasValue;
                }

                this.deleteButton.IsEnabled = MaintenancePermission.DeletePrivilege.GetValueOrDefault() && MaintenancePermission.DeletePrivilege.HasValue;
            }
        }

        #endregion Control's Status

        #region Show Data

        /// <summary>
        /// Reloads the selected operation from the manager by its Id, so the form edits a fresh
        /// copy instead of the list row. Returns null when the argument is not an Operation or no
        /// manager is available.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase result = null;

            if (existData is Operation && _operationManager != null)
            {
                result = _operationManager.FindById((existData as Operation).Id);
            }

            return result;
        }

        /// <summary>
        /// Recomputes the eight derived sell rates of the opened record. IsProcessing is held for
        /// the whole run, so value-changed handlers raised by these updates return early instead of
        /// starting their own recalculation.
        /// </summary>
        protected override void LoadControlsDataForOpenExist()
        {
            IsProcessing = true;

            Operation.CalculateSetupOperationSellRate();
            Operation.CalculateSetupOperationSellRatePrototype();
            Operation.CalculateSetupOperationSellRateProduction();
            Operation.CalculateSetupOperationSellRateExpedite();

            Operation.CalculateRunOperationSellRate();
            Operation.CalculateRunOperationSellRatePrototype();
            Operation.CalculateRunOperationSellRateProduction();
            Operation.CalculateRunOperationSellRateExpedite();
            IsProcessing = false;

            base.LoadControlsDataForOpenExist();
        }

        /// <summary>
        /// Focuses the code box when an existing record is opened, then hands over to the base
        /// class.
        /// </summary>
        protected override void SetupControlsForOpenExist()
        {
            codeTextBox.Focus();

            base.SetupControlsForOpenExist();
        }

        #endregion Show Data

        #region Save Data

        /// <summary>
        /// Saves the working Operation through the manager and clears IsEdit on success. On an
        /// exception it shows the error text, resets IsProcessing and returns false without
        /// reloading any caches.
        /// </summary>
        protected override bool SaveData()
        {
            if (Operation != null && _operationManager != null)
            {
                IsProcessing = true;
                try
                {
                    _operationManager.Save(Operation);
                    IsEdit = false;
                }
                catch (Exception ex)
                {
                    // ex.ToString() passes the full exception text, including the stack trace,
                    // into the localized message shown to the user.
                    Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;

                    return false;
                }
                IsProcessing = false;
            }

            // Both the all-operation and the division operation caches are reloaded after a
            // successful save. When Operation or the manager is null, no save is attempted, yet
            // the caches are still reloaded and true is returned.
            CachedData.LoadOperationList();
            CachedData.LoadOperationFromCurrentDivisionList();

            return true;
        }

        /// <summary>
        /// Requires non-empty code and name, checked in that order; the first failure shows a
        /// warning, focuses its box and returns false. The comparison is to string.Empty only, so a
        /// code made of spaces passes.
        /// </summary>
        protected override bool ValidateSaveData()
        {
            if (codeTextBox.TextBox.Text == string.Empty)
            {
                Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "CodeBlankValidationDialogMessage"));
                codeTextBox.Focus();
                return false;
            }
            else if (nameTextBox.TextBox.Text == string.Empty)
            {
                Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "NameBlankValidationDialogMessage"));
                nameTextBox.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reloads the division operation cache once more as the save completes, before the base
        /// class finishes the save flow.
        /// </summary>
        protected override void EndSaveData()
        {
            CachedData.LoadOperationFromCurrentDivisionList();

            base.EndSaveData();
        }

        #endregion Save Data

        #region Delete Data

        /// <summary>
        /// Deletes the working Operation through the manager, following the same pattern as
        /// SaveData: on an exception it shows the error, resets IsProcessing and returns false
        /// without touching the caches.
        /// </summary>
        protected override bool DeleteData()
        {
            if (Operation != null && _operationManager != null)
            {
                IsProcessing = true;
                try
                {
                    _operationManager.Delete(Operation);
                    IsEdit = false;
                }
                catch (Exception ex)
                {
                    Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;

                    return false;
                }
                IsProcessing = false;
            }

            // Caches are reloaded after a successful delete so the removed operation drops out of
            // the cached lists; as with saving, a null Operation or manager still reaches this
            // point and returns true.
            CachedData.LoadOperationList();
            CachedData.LoadOperationFromCurrentDivisionList();

            return true;
        }

        /// <summary>
        /// Reloads the division operation cache as the delete completes, then lets the base class
        /// finish.
        /// </summary>
        protected override void EndDeleteData()
        {
            CachedData.LoadOperationFromCurrentDivisionList();

            base.EndDeleteData();
        }

        #endregion Delete Data

        #endregion Special Setup

        #region Button, Checkbox, TextBox, And ComboBox Event

        /// <summary>
        /// Shared handler for setup inputs: marks the form as edited and recomputes all four setup
        /// sell rates. ChangeEditStatus runs before the guard, so the form is marked edited even
        /// while IsProcessing is set, for instance during a load.
        /// </summary>
        private void SetupTextBox_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            ChangeEditStatus();
            // Reentrancy guard: when a recalculation is already running, or data is being loaded,
            // this call returns without recalculating, so an updated value cannot start a
            // recursive cycle of recalculation.
            if (IsProcessing)
            {
                return;
            }
            IsProcessing = true;
            if (Operation != null)
            {
                Operation.CalculateSetupOperationSellRate();
                Operation.CalculateSetupOperationSellRateExpedite();
                Operation.CalculateSetupOperationSellRateProduction();
                Operation.CalculateSetupOperationSellRatePrototype();
            }
            IsProcessing = false;
        }

        /// <summary>
        /// Handler that recomputes only the standard setup sell rate; the other three setup rates
        /// keep their current values.
        /// </summary>
        private void SetupOperationStandardTextBox_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            ChangeEditStatus();
            if (IsProcessing)
            {
                return;
            }
            IsProcessing = true;
            if (Operation != null)
            {
                Operation.CalculateSetupOperationSellRate();
            }
            IsProcessing = false;
        }

        /// <summary>
        /// Handler that recomputes only the prototype setup sell rate, using the same guard as the
        /// shared setup handler.
        /// </summary>
        private void SetupOperationPrototypeTextBox_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            ChangeEditStatus();
            if (IsProcessing)
            {
                return;
            }
            IsProcessing = true;
            if (Operation != null)
            {
                Operation.CalculateSetupOperationSellRatePrototype();
            }
            IsProcessing = false;
        }

        /// <summary>
        /// Handler that recomputes only the production setup sell rate, using the same guard as the
        /// shared setup handler.
        /// </summary>
        private void SetupOperationProductionTextBox_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            ChangeEditStatus();
            if (IsProcessing)
            {
                return;
            }
            IsProcessing = true;
            if (Operation != null)
            {
                Operation.CalculateSetupOperationSellRateProduction();
            }
            IsProcessing = false;
        }

        /// <summary>
        /// Handler that recomputes only the expedite setup sell rate, using the same guard as the
        /// shared setup handler.
        /// </summary>
        private void SetupOperationExpediteTextBox_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            ChangeEditStatus();
            if (IsProcessing)
            {
                return;
            }
            IsProcessing = true;
            if (Operation != null)
            {
                Operation.CalculateSetupOperationSellRateExpedite();
            }
            IsProcessing = false;
        }

        /// <summary>
        /// Shared handler for run inputs: marks the form as edited and, unless a recalculation is
        /// already running, recomputes the standard, expedite, production and prototype run sell
        /// rates.
        /// </summary>
        private void RunTextBox_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            ChangeEditStatus();
            if (IsProcessing)
            {
                return;
            }
            IsProcessing = true;
            if (Operation != null)
            {
                Operation.CalculateRunOperationSellRate();
                Operation.CalculateRunOperationSellRateExpedite();
                Operation.CalculateRunOperationSellRateProduction();
                Operation.CalculateRunOperationSellRatePrototype();
            }
            IsProcessing = false;
        }

        /// <summary>
        /// Handler that recomputes only the standard run sell rate, leaving the other run rates
        /// unchanged.
        /// </summary>
        private void RunOperationStandardTextBox_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            ChangeEditStatus();
            if (IsProcessing)
            {
                return;
            }
            IsProcessing = true;
            if (Operation != null)
            {
                Operation.CalculateRunOperationSellRate();
            }
            IsProcessing = false;
        }

        /// <summary>
        /// Handler that recomputes only the prototype run sell rate, using the same guard as the
        /// shared run handler.
        /// </summary>
        private void RunOperationPrototypeTextBox_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            ChangeEditStatus();
            if (IsProcessing)
            {
                return;
            }
            IsProcessing = true;
            if (Operation != null)
            {
                Operation.CalculateRunOperationSellRatePrototype();
            }
            IsProcessing = false;
        }

        /// <summary>
        /// Handler that recomputes only the production run sell rate, using the same guard as the
        /// shared run handler.
        /// </summary>
        private void RunOperationProductionTextBox_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            ChangeEditStatus();
            if (IsProcessing)
            {
                return;
            }
            IsProcessing = true;
            if (Operation != null)
            {
                Operation.CalculateRunOperationSellRateProduction();
            }
            IsProcessing = false;
        }

        /// <summary>
        /// Handler that recomputes only the expedite run sell rate, using the same guard as the
        /// shared run handler.
        /// </summary>
        private void RunOperationExpediteTextBox_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            ChangeEditStatus();
            if (IsProcessing)
            {
                return;
            }
            IsProcessing = true;
            if (Operation != null)
            {
                Operation.CalculateRunOperationSellRateExpedite();
            }
            IsProcessing = false;
        }

        #endregion Button, Checkbox, TextBox, And ComboBox Event

        #region Refresh Cached User Interface

        /// <summary>
        /// Reloads the formula cache before refilling the formula combos, so they draw on fresh
        /// data. The refill still happens only when neither formula combo has a selection.
        /// </summary>
        protected override void RefreshCachedControlsData()
        {
            CachedData.LoadOperationFormulaList();
            LoadOperationFormulaComboBoxData();

            base.RefreshCachedControlsData();
        }

        #endregion Refresh Cached User Interface

        #endregion Implementation
    }
}

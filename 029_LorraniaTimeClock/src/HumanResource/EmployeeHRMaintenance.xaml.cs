/*
 * Runs an HR maintenance screen. On one side is a filterable list of users from the current
 * division. On the other is a grid showing one category of HR records (addresses, awards, benefits
 * and so on) for the selected user, with add, edit and delete buttons, per-row tooltips, a photo
 * and a document count. Initialize copies the cached division users and calls FilterEmployeeList,
 * which rebuilds shownUsers and reloads the list view. Selecting a user sets SelectedEmployee,
 * loads the photo and calls ShowData. The field currentHRType is the shared state read by
 * ShowData, SetupToolTip, OnChangeHRType and the add, edit and delete dispatchers. Each category
 * button sets that field and calls OnChangeHRType, and every change to records ends with ShowData
 * reloading the grid from the managers.
 */
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client.Controls;
using Lorrania.Client.Setup;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using LinqKit;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.HumanResource.Service;
using Lorrania.Services.HumanResource.ServiceImpl;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.Maintenance.ServiceImpl;
using Lorrania.Services.TimeClock.Service;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using GUIUtil = Lorrania.Client.Util.Util;
using GUISetup = Lorrania.Client.Setup.Setup;
using GUIUIManager = Lorrania.Client.UIManager.UIManager;
using HRUIManager = Lorrania.TimeClock.UIManager.UIManager;
using HRType = CysaVio.Enums.HRType;

namespace Lorrania.TimeClock.HumanResource
{
    public partial class EmployeeHRMaintenance : LorraniaListMaintenanceWindowUserControl
    {
        #region Variables

        /// <summary>
        /// Unfiltered copy of the cached division users, filled once in Initialize; every filter
        /// pass starts again from this list, so clearing a filter brings users back without another
        /// cache read.
        /// </summary>
        List<User> divisionUsers;
        /// <summary>
        /// Result of the latest filter pass. FilterEmployeeList replaces it with a new collection
        /// each time instead of editing it in place.
        /// </summary>
        ObservableCollection<User> shownUsers;

        /// <summary>
        /// Set only by EmployeeListView_SelectionChanged. ShowData, LoadReportData,
        /// DocumentButton_Click and GetDocumentCount all return early or fall back to a default
        /// while it is null.
        /// </summary>
        private User SelectedEmployee { get; set; }

        /// <summary>
        /// Each manager is fetched from the factory once, when this control is constructed, and
        /// reused for every lookup and delete that follows.
        /// </summary>
        IDocumentManager _documentManager = ManagerFactory.GetInstance().GetManager<IDocumentManager>();
        IHRAddressManager hrAddressManager = ManagerFactory.GetInstance().GetManager<IHRAddressManager>();
        IHRAwardManager hrAwardManager = ManagerFactory.GetInstance().GetManager<IHRAwardManager>();
        IHRBenefitManager hrBenefitManager = ManagerFactory.GetInstance().GetManager<IHRBenefitManager>();
        IHRCertificateManager hrCertificateManager = ManagerFactory.GetInstance().GetManager<IHRCertificateManager>();
        IHRDependentManager hrDependentManager = ManagerFactory.GetInstance().GetManager<IHRDependentManager>();
        IHREducationManager hrEducationManager = ManagerFactory.GetInstance().GetManager<IHREducationManager>();
        IHREmergencyInfoManager hrEmergencyInfoManager = ManagerFactory.GetInstance().GetManager<IHREmergencyInfoManager>();
        IHREvaluationManager hrEvaluationManager = ManagerFactory.GetInstance().GetManager<IHREvaluationManager>();
        IHRTrainingManager hrTrainingManager = ManagerFactory.GetInstance().GetManager<IHRTrainingManager>();
        IHRWarningManager hrWarningManager = ManagerFactory.GetInstance().GetManager<IHRWarningManager>();
        IHRWorkHistoryManager hrWorkHistoryManager = ManagerFactory.GetInstance().GetManager<IHRWorkHistoryManager>();
        IUserManager userManager = ManagerFactory.GetInstance().GetManager<IUserManager>();
        IUserAccrualManager userAccrualManager = ManagerFactory.GetInstance().GetManager<IUserAccrualManager>();
        IPictureManager _pictureManager = ManagerFactory.GetInstance().GetManager<IPictureManager>();

        /// <summary>
        /// Per-control cache of photos keyed by user Id. A null result from the picture manager is
        /// stored as well, so a user without a photo record is not queried again while this control
        /// lives.
        /// </summary>
        Dictionary<int, Picture> UserPictures = new Dictionary<int, Picture>();


        /// <summary>
        /// Becomes true only after InitializeComponent returns. FilterEmployeeList checks it so
        /// filter events raised while the XAML is still being built do nothing instead of reading
        /// controls that are not ready.
        /// </summary>
        bool isControlsLoaded = false;

        /// <summary>
        /// Selected HR category. SetupControls sets it to AddressHistory through the address button
        /// handler, and each category button overwrites it before calling OnChangeHRType.
        /// </summary>
        HRType currentHRType;

        /// <summary>
        /// The tooltip instance placed in the grid's item style by SetupToolTip.
        /// ListViewItemToolTipOpening points it at the hovered row, so one instance serves every
        /// row.
        /// </summary>
        LorraniaToolTip toolTip;

        #endregion

        #region Constructor
        /// <summary>
        /// InitializeComponent has to finish before the loaded flag is raised, or the filter guard
        /// would let events through against a half-built tree.
        /// </summary>
        public EmployeeHRMaintenance()
        {
            InitializeComponent();
            isControlsLoaded = true;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Order matters here: the user list must exist and the name columns must be in place
        /// before the first filter pass loads rows into the list view. The report and permission
        /// codes are assigned before the base initialization runs.
        /// </summary>
        public override void Initialize()
        {
            divisionUsers = new List<User>();
            // Copies the references into a list owned by this control, so the filter works on its
            // own collection rather than on the cache's list object.
            foreach (User user in CachedData.UserFromCurrentDivisionList)
            {
                divisionUsers.Add(user);
            }

            SetupMainListControl();
            FilterEmployeeList();

            ReportGroupCode = "035";
            MaintenanceModuleCode = "416";
            MaintenanceModulePermissionCode = "416001";
            base.Initialize();
        }

        /// <summary>
        /// Department and shift combos are filled before the base call. SetupControls runs last, so
        /// the default category and document count are applied after the base class has loaded its
        /// data.
        /// </summary>
        protected override void LoadControlsData()
        {
            LoadDepartmentComboBox();
            LoadShiftComboBox();
            base.LoadControlsData();
            SetupControls();
        }

        /// <summary>
        /// AccessPrivilege is a nullable flag. Both false and null close the window, so only an
        /// explicit true keeps the screen open.
        /// </summary>
        protected override void SetControlsStatus()
        {
            if (MaintenancePermission.AccessPrivilege == false || MaintenancePermission.AccessPrivilege == null)
            {
                CloseWindow();
            }
        }

        /// <summary>
        /// Fills the department combo from the cached list for the current division, shows each
        /// item by Name, and sorts it alphabetically through the items view instead of reordering
        /// the cached list. IsProcessing is raised for the duration.
        /// </summary>
        private void LoadDepartmentComboBox()
        {
            IsProcessing = true;
            GenericUtil<Department>.LoadComboBoxCachedData(CachedData.DepartmentFromCurrentDivisionList,
                                                                               departmentComboBox.ComboBox);
            departmentComboBox.DisplayMemberPath = "Name";
            departmentComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            IsProcessing = false;
        }

        /// <summary>
        /// Same pattern as the department combo, using the full cached shift list rather than a
        /// division-specific one.
        /// </summary>
        private void LoadShiftComboBox()
        {
            IsProcessing = true;
            GenericUtil<Shift>.LoadComboBoxCachedData(CachedData.ShiftList,
                                                      shiftComboBox.ComboBox);
            shiftComboBox.DisplayMemberPath = "Name";
            shiftComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            IsProcessing = false;
        }

        /// <summary>
        /// Pushes shownUsers into the employee list view. The null check covers calls made before
        /// the named list view exists.
        /// </summary>
        private void LoadMainListControlData()
        {
            if (EmployeeListView != null)
            {
                IsProcessing = true;
                GenericUtil<User>.LoadListViewCachedData(shownUsers, EmployeeListView);
                IsProcessing = false;
            }
        }

        /// <summary>
        /// Builds a new grid view with two reorderable, stretching text columns bound to FirstName
        /// and LastName, each starting at width 165, and replaces the list view's current view with
        /// it.
        /// </summary>
        protected override void SetupMainListControl()
        {
            GridView gridView = new GridView();
            gridView.AllowsColumnReorder = true;
            gridView.Columns.Clear();

            var colName = GUISetup.AddListViewTextColumn(ColumnMode.Stretch, LorraniaGUILanguage.GetGUIText("Common", "FirstName"), System.Windows.TextAlignment.Center, "FirstName", System.Windows.TextAlignment.Left, null, 165);
            gridView.Columns.Insert(0, colName);
            colName = GUISetup.AddListViewTextColumn(ColumnMode.Stretch, LorraniaGUILanguage.GetGUIText("Common", "LastName"), System.Windows.TextAlignment.Center, "LastName", System.Windows.TextAlignment.Left, null, 165);
            gridView.Columns.Insert(1, colName);
            EmployeeListView.View = gridView;
        }

        /// <summary>
        /// Calls the address history click handler directly with null arguments to select the
        /// default category. The document button is then forced off and its caption is set to the
        /// current count, which is zero while no employee is selected.
        /// </summary>
        private void SetupControls()
        {
            AddressHistoryButton_Click(null, null);
            documentButton.IsEnabled = false;
            LoadDocumentAmount();
        }

        /// <summary>
        /// Takes a screen argument and has an empty body, so calling it changes nothing on this
        /// control.
        /// </summary>
        private void OpenScreen(LorraniaHRMaintenanceUserControl screen)
        {


        }

        /// <summary>
        /// Builds the data for the employee report. With no selection it shows a warning and
        /// returns null. Otherwise it reloads the user by Id, attaches that user's accruals in a
        /// new EntitySet, and returns a one-element list holding that user.
        /// </summary>
        protected override object LoadReportData()
        {
            if (SelectedEmployee == null)
            {
                GUIUIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("EmployeeHRMaintenance", "SelectEmployeeWarning"));
                return null;
            }
            else
            {
                User user = userManager.FindById(SelectedEmployee.Id);
                List<UserAccrual> accruals = userAccrualManager.FindByUser(user.Id);
                // A fresh EntitySet is assigned before the accruals are added, so the report sees
                // exactly the rows returned by FindByUser and nothing carried on the reloaded
                // user.
                user.UserAccruals = new System.Data.Linq.EntitySet<UserAccrual>();
                foreach (var item in accruals)
                    user.UserAccruals.Add(item);
                return new List<User>() { user };
            }
        }

        /// <summary>
        /// Maps a report division to a report instance by the report type code. Only one code is
        /// handled; any other code, a null division or a division without a report returns null.
        /// </summary>
        protected override LorraniaReport CreateReport(ReportDivision reportDivision)
        {
            LorraniaReport result = null;
            if (reportDivision != null && reportDivision.Report != null)
            {
                ReportType reportType = reportDivision.Report.ReportType;
                switch (reportType.Code)
                {
                    case "035001":
                        result = new Report.Design.EmployeeSummaryReport();
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Rebuilds the visible employee list from divisionUsers in four steps: name tokens,
        /// active/inactive status, department and shift, each narrowing the query. The result is
        /// sorted by first name. Every filter control's event handler funnels into this method.
        /// </summary>
        private void FilterEmployeeList()
        {
            if (!isControlsLoaded)
            {
                return;
            }

            var list = divisionUsers.AsQueryable();

            // Split always returns at least one element. Empty search text yields one empty token,
            // and since every string contains the empty string, all users with names pass the name
            // step.
            string[] tokenStrings = nameSearchTextBox.Text.Split(' ');
            if (tokenStrings.Length > 0)
            {
                // Starting from a false predicate and OR-ing one clause per token means a user
                // passes if any token appears in either name, ignoring case. For example, "ann
                // smi" keeps both "Anna Jones" (first name contains "ann") and "Bob Smith" (last
                // name contains "smi").
                var predicate = PredicateBuilder.False<User>();

                foreach (string str in tokenStrings)
                {
                    // Each lambda gets its own copy of the current token to capture.
                    var temp = str;
                    predicate = predicate.Or(u => u.FirstName.ToLower().Contains(temp.ToLower()) || u.LastName.ToLower().Contains(temp.ToLower()));
                }
                list = list.Where(predicate);
            }

            // Inactive means expired, locked or disabled. Active means none of the three. When
            // neither radio button is checked, no status filter is applied.
            if (showInactiveRadioButton.IsChecked != null &&
                           showInactiveRadioButton.IsChecked == true)
            {
                list = list.Where(user1 => user1.AccountExpired == true ||
                                          user1.AccountLocked == true ||
                                          user1.Enabled == false);
            }
            else if (showActiveRadioButton.IsChecked != null &&
                    showActiveRadioButton.IsChecked == true)
            {
                if (showActiveRadioButton.IsChecked == true)
                {
                    list = list.Where(user1 => user1.AccountExpired == false &&
                                              user1.AccountLocked == false &&
                                              user1.Enabled == true);
                }
            }



            // A null selection in either combo means no filter on that field. Otherwise only users
            // whose foreign key equals the selected key are kept.
            Department selectedDepartment = (Department)departmentComboBox.ComboBox.SelectedItem;
            if (selectedDepartment != null)
            {
                list = list.Where(user1 => user1.DepartmentFK == selectedDepartment.DepartmentPK);
            }

            Shift selectedShift = (Shift)shiftComboBox.ComboBox.SelectedItem;
            if (selectedShift != null)
            {
                list = list.Where(user1 => user1.ShiftFK == selectedShift.ShiftPK);
            }


            // A new collection is built from the sorted query and handed to the list view, so the
            // list always shows users ordered by first name after each filter pass.
            shownUsers = new ObservableCollection<User>();

            foreach (var user in list.OrderBy(user1 => user1.FirstName).ToList())
            {
                shownUsers.Add(user);
            }

            LoadMainListControlData();
        }

        /// <summary>
        /// Unchecked look: black text. SelectedToggleButton is its counterpart, and OnChangeHRType
        /// uses both so exactly one category button looks active.
        /// </summary>
        private void DefaultToggleButton(LorraniaToggleButton button)
        {
            button.IsChecked = false;
            button.Foreground = System.Windows.Media.Brushes.Black;
        }

        private void SelectedToggleButton(LorraniaToggleButton button)
        {
            button.IsChecked = true;
            button.Foreground = System.Windows.Media.Brushes.White;
        }

        /// <summary>
        /// Redraws the record grid for SelectedEmployee in the current category. The columns are
        /// cleared first because each Display method only appends columns, so skipping the clear
        /// would stack one category's columns onto another's. ShowButtons wires the row add, edit
        /// and delete actions to the three HrDataGrid handlers.
        /// </summary>
        private void ShowData()
        {
            if (SelectedEmployee == null)
                return;

            GridView gridView = lvData.View as GridView;
            gridView.Columns.Clear();
            lvData.ShowButtons(true, true, true, HrDataGrid_Add, HrDataGrid_Edit, HrDataGrid_Delete);
            // Each case loads the records and columns for one category, then sets the heading
            // text. An HRType value outside these eleven leaves the grid empty of columns and the
            // heading unchanged.
            switch (currentHRType)
            {
                case HRType.AddressHistory:
                    DisplayAddressHistory(SelectedEmployee);
                    gridNameLabel.Content = LorraniaGUILanguage.GetGUIText("EmployeeHRMaintenance", "AddressHistoryHeadLabel");
                    break;
                case HRType.Awards:
                    DisplayAwards(SelectedEmployee);
                    gridNameLabel.Content = LorraniaGUILanguage.GetGUIText("EmployeeHRMaintenance", "AwardsHeadLabel");
                    break;
                case HRType.Benefits:
                    DisplayBenefits(SelectedEmployee);
                    gridNameLabel.Content = LorraniaGUILanguage.GetGUIText("EmployeeHRMaintenance", "BenefitsHeadLabel");
                    break;
                case HRType.Certifications:
                    DisplayCertificate(SelectedEmployee);
                    gridNameLabel.Content = LorraniaGUILanguage.GetGUIText("EmployeeHRMaintenance", "CertificateHeadLabel");
                    break;
                case HRType.Dependent:
                    DisplayDependent(SelectedEmployee);
                    gridNameLabel.Content = LorraniaGUILanguage.GetGUIText("EmployeeHRMaintenance", "DependentHeadLabel");
                    break;
                case HRType.Education:
                    DisplayEducation(SelectedEmployee);
                    gridNameLabel.Content = LorraniaGUILanguage.GetGUIText("EmployeeHRMaintenance", "EducationHeadLabel");
                    break;
                case HRType.Emergency:
                    DisplayEmergency(SelectedEmployee);
                    gridNameLabel.Content = LorraniaGUILanguage.GetGUIText("EmployeeHRMaintenance", "EmergencyInfoHeadLabel");
                    break;
                case HRType.Evaluations:
                    DisplayEvaluation(SelectedEmployee);
                    gridNameLabel.Content = LorraniaGUILanguage.GetGUIText("EmployeeHRMaintenance", "EvaluationHeadLabel");
                    break;
                case HRType.Training:
                    DisplayTraining(SelectedEmployee);
                    gridNameLabel.Content = LorraniaGUILanguage.GetGUIText("EmployeeHRMaintenance", "TrainingHeadLabel");
                    break;
                case HRType.Warnings:
                    DisplayWarning(SelectedEmployee);
                    gridNameLabel.Content = LorraniaGUILanguage.GetGUIText("EmployeeHRMaintenance", "WarningsHeadLabel");
                    break;
                case HRType.WorkInformation:
                    DisplayWorkHistory(SelectedEmployee);
                    gridNameLabel.Content = LorraniaGUILanguage.GetGUIText("EmployeeHRMaintenance", "WorkHistoryHeadLabel");
                    break;
            }
        }

        /// <summary>
        /// Rebuilds the item container style for the record grid and attaches a tooltip matching
        /// the current category.
        /// </summary>
        private void SetupToolTip()
        {
            Style baseStyle = (Style)mainGrid.Resources["ToolTipListViewItem"];
            // A fresh style is built from the resource style's setters and triggers on every call.
            // The tooltip setter added below then goes onto this copy, and tooltip setters from
            // earlier categories do not pile up on the shared resource.
            Style childStyle = new Style();

            foreach (SetterBase setter in baseStyle.Setters)
            {
                childStyle.Setters.Add(setter);
            }

            foreach (TriggerBase trigger in baseStyle.Triggers)
            {
                childStyle.Triggers.Add(trigger);
            }

            this.lvData.ItemContainerStyle = childStyle;

            LorraniaToolTip newToolTip = null;
            switch (currentHRType)
            {
                case HRType.AddressHistory:
                    newToolTip = new AddressHistoryToolTip();
                    break;
                case HRType.Awards:
                    newToolTip = new AwardsToolTip();
                    break;
                case HRType.Benefits:
                    newToolTip = new BenefitToolTip();
                    break;
                case HRType.Certifications:
                    newToolTip = new CertificateToolTip();
                    break;
                case HRType.Dependent:
                    newToolTip = new DependentsToolTip();
                    break;
                case HRType.Education:
                    newToolTip = new EducationToolTip();
                    break;
                case HRType.Emergency:
                    newToolTip = new EmergencyToolTip();
                    break;
                case HRType.Evaluations:
                    newToolTip = new EvaluationToolTip();
                    break;
                case HRType.Training:
                    newToolTip = new TrainingToolTip();
                    break;
                case HRType.Warnings:
                    newToolTip = new WarningToolTip();
                    break;
                case HRType.WorkInformation:
                    newToolTip = new WorkHistoryToolTip();
                    break;
            }

            // When no case matches, the style is still replaced but carries no tooltip setter, and
            // the toolTip field keeps its previous instance.
            if (newToolTip != null)
            {
                Setter setter = new Setter(ToolTipProperty, newToolTip);
                this.lvData.ItemContainerStyle.Setters.Add(setter);
                toolTip = newToolTip;
            }
        }

        /// <summary>
        /// Opens the edit window matching the current category for an existing record. The record
        /// is cast to that category's entity type, so the record must come from the grid as
        /// currently shown. Null input does nothing. ShowData runs after the window call returns,
        /// so the grid reflects any saved change.
        /// </summary>
        private void EditEntry(BusinessEntityBase businessObject)
        {
            if (businessObject == null)
                return;

            switch (currentHRType)
            {
                case HRType.AddressHistory:
                    HRUIManager.ShowHRAddressHistoryWindow((HRAddress)businessObject);
                    break;
                case HRType.Awards:
                    HRUIManager.ShowHRAwardsWindow((HRAward)businessObject);
                    break;
                case HRType.Benefits:
                    HRUIManager.ShowHRBenefitsWindow((HRBenefit)businessObject);
                    break;
                case HRType.Certifications:
                    HRUIManager.ShowHRCertificatesWindow((HRCertificate)businessObject);
                    break;
                case HRType.Dependent:
                    HRUIManager.ShowHRDependentsWindow((HRDependent)businessObject);
                    break;
                case HRType.Education:
                    HRUIManager.ShowHREducationWindow((HREducation)businessObject);
                    break;
                case HRType.Emergency:
                    HRUIManager.ShowHREmergencyWindow((HREmergencyInfo)businessObject);
                    break;
                case HRType.Evaluations:
                    HRUIManager.ShowHREvaluationWindow((HREvaluation)businessObject);
                    break;
                case HRType.Training:
                    HRUIManager.ShowHRTrainingWindow((HRTraining)businessObject);
                    break;
                case HRType.Warnings:
                    HRUIManager.ShowHRWarningWindow((HRWarning)businessObject);
                    break;
                case HRType.WorkInformation:
                    HRUIManager.ShowHRWorkHistoryWindow((HRWorkHistory)businessObject);
                    break;
            }
            ShowData();
        }

        /// <summary>
        /// Asks for confirmation, then deletes the record through the manager for the current
        /// category and reloads the grid. On success IsEdit and IsProcessing are both cleared. On
        /// failure an error box shows the exception text and only IsProcessing is cleared.
        /// </summary>
        private void DeleteEntry(BusinessEntityBase businessObject)
        {
            if (ConfirmDeleteData())
            {
                try
                {
                    IsProcessing = true;

                    switch (currentHRType)
                    {
                        case HRType.AddressHistory:
                            // These two cases fetch their manager from the factory at call time
                            // instead of using the field fetched at construction. The award
                            // manager is also cast to its concrete type before Delete is called.
                            IHRAddressManager addressManager = ManagerFactory.GetInstance().GetManager<IHRAddressManager>();
                            addressManager.Delete((HRAddress)businessObject);
                            break;
                        case HRType.Awards:
                            HRAwardManager awardManager = (HRAwardManager)(ManagerFactory.GetInstance().GetManager<IHRAwardManager>());
                            awardManager.Delete((HRAward)businessObject);
                            break;
                        case HRType.Benefits:
                            hrBenefitManager.Delete((HRBenefit)businessObject);
                            break;
                        case HRType.Certifications:
                            hrCertificateManager.Delete((HRCertificate)businessObject);
                            break;
                        case HRType.Dependent:
                            hrDependentManager.Delete((HRDependent)businessObject);
                            break;
                        case HRType.Education:
                            hrEducationManager.Delete((HREducation)businessObject);
                            break;
                        case HRType.Emergency:
                            hrEmergencyInfoManager.Delete((HREmergencyInfo)businessObject);
                            break;
                        case HRType.Evaluations:
                            hrEvaluationManager.Delete((HREvaluation)businessObject);
                            break;
                        case HRType.Training:
                            hrTrainingManager.Delete((HRTraining)businessObject);
                            break;
                        case HRType.Warnings:
                            hrWarningManager.Delete((HRWarning)businessObject);
                            break;
                        case HRType.WorkInformation:
                            hrWorkHistoryManager.Delete((HRWorkHistory)businessObject);
                            break;
                    }

                    ShowData();
                    IsEdit = false;
                    IsProcessing = false;
                }
                catch (Exception exception)
                {
                    GUIUIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage", exception.ToString()));
                    IsProcessing = false;
                }
            }
        }

        /// <summary>
        /// Opens the matching window through the overload that takes the user, which is how a new
        /// record gets its owner. ShowData reloads the grid after the window call returns.
        /// </summary>
        private void AddNewEntry()
        {
            switch (currentHRType)
            {
                case HRType.AddressHistory:
                    HRUIManager.ShowHRAddressHistoryWindow(SelectedEmployee);
                    break;
                case HRType.Awards:
                    HRUIManager.ShowHRAwardsWindow(SelectedEmployee);
                    break;
                case HRType.Benefits:
                    HRUIManager.ShowHRBenefitsWindow(SelectedEmployee);
                    break;
                case HRType.Certifications:
                    HRUIManager.ShowHRCertificatesWindow(SelectedEmployee);
                    break;
                case HRType.Dependent:
                    HRUIManager.ShowHRDependentsWindow(SelectedEmployee);
                    break;
                case HRType.Education:
                    HRUIManager.ShowHREducationWindow(SelectedEmployee);
                    break;
                case HRType.Emergency:
                    HRUIManager.ShowHREmergencyWindow(SelectedEmployee);
                    break;
                case HRType.Evaluations:
                    HRUIManager.ShowHREvaluationWindow(SelectedEmployee);
                    break;
                case HRType.Training:
                    HRUIManager.ShowHRTrainingWindow(SelectedEmployee);
                    break;
                case HRType.Warnings:
                    HRUIManager.ShowHRWarningWindow(SelectedEmployee);
                    break;
                case HRType.WorkInformation:
                    HRUIManager.ShowHRWorkHistoryWindow(SelectedEmployee);
                    break;
            }
            ShowData();
        }

        /// <summary>
        /// Applies a category change in a fixed order: reset every toggle, rebuild the tooltip
        /// style, highlight the chosen button, then redraw the grid if an employee is selected. The
        /// grid is not cleared when no employee is selected, so it keeps whatever it showed before.
        /// </summary>
        private void OnChangeHRType()
        {
            UnToggleAllButtons();
            SetupToolTip();

            switch (currentHRType)
            {
                case HRType.AddressHistory:
                    SelectedToggleButton(btnAddressHistory);
                    break;
                case HRType.Awards:
                    SelectedToggleButton(btnAwards);
                    break;
                case HRType.Benefits:
                    SelectedToggleButton(btnBenefits);
                    break;
                case HRType.Certifications:
                    SelectedToggleButton(btnCertificate);
                    break;
                case HRType.Dependent:
                    SelectedToggleButton(btnDependents);
                    break;
                case HRType.Education:
                    SelectedToggleButton(btnEducation);
                    break;
                case HRType.Emergency:
                    SelectedToggleButton(btnEmergency);
                    break;
                case HRType.Evaluations:
                    SelectedToggleButton(btnEvaluation);
                    break;
                case HRType.Training:
                    SelectedToggleButton(btnTraining);
                    break;
                case HRType.Warnings:
                    SelectedToggleButton(btnWarnings);
                    break;
                case HRType.WorkInformation:
                    SelectedToggleButton(btnWorkHistory);
                    break;
            }

            if (SelectedEmployee != null)
                ShowData();
        }

        /// <summary>
        /// Puts all eleven category buttons back to the unchecked look, so the following
        /// SelectedToggleButton call leaves exactly one highlighted.
        /// </summary>
        private void UnToggleAllButtons()
        {
            DefaultToggleButton(btnAddressHistory);
            DefaultToggleButton(btnAwards);
            DefaultToggleButton(btnBenefits);
            DefaultToggleButton(btnCertificate);
            DefaultToggleButton(btnDependents);
            DefaultToggleButton(btnEducation);
            DefaultToggleButton(btnEmergency);
            DefaultToggleButton(btnEvaluation);
            DefaultToggleButton(btnTraining);
            DefaultToggleButton(btnWarnings);
            DefaultToggleButton(btnWorkHistory);
        }

        /// <summary>
        /// Loads the user's address records into the grid and appends eight columns. Dotted paths
        /// such as State.Code follow a related entity. The IsCurrent column uses the bool column
        /// helper instead of text. The sort handler later uses these binding paths as sort keys.
        /// </summary>
        void DisplayAddressHistory(User user)
        {
            List<HRAddress> addressHistoryList = hrAddressManager.FindAllByUserId(user.Id);
            lvData.ItemsSource = addressHistoryList;
            GridView gridView = lvData.View as GridView;
            string name = LorraniaGUILanguage.GetGUIText("Common", "Description");
            LorraniaListViewColumn newColumn = GUISetup.TextBorderColumn(name, 75, "Label");
            gridView.Columns.Add(newColumn);

            name = LorraniaGUILanguage.GetGUIText("Common", "From");
            newColumn = GUISetup.TextBorderColumn(name, 75, "FromDate");
            gridView.Columns.Add(newColumn);

            name = LorraniaGUILanguage.GetGUIText("Common", "To");
            newColumn = GUISetup.TextBorderColumn(name, 75, "ToDate");
            gridView.Columns.Add(newColumn);

            name = LorraniaGUILanguage.GetGUIText("Common", "Address");
            newColumn = GUISetup.TextBorderColumn(name, 150, "Address1");
            gridView.Columns.Add(newColumn);

            name = LorraniaGUILanguage.GetGUIText("Common", "City");
            newColumn = GUISetup.TextBorderColumn(name, 150, "City");
            gridView.Columns.Add(newColumn);

            name = LorraniaGUILanguage.GetGUIText("Common", "State");
            newColumn = GUISetup.TextBorderColumn(name, 50, "State.Code");
            gridView.Columns.Add(newColumn);

            name = LorraniaGUILanguage.GetGUIText("Common", "Zip");
            newColumn = GUISetup.TextBorderColumn(name, 50, "ZipCode");
            gridView.Columns.Add(newColumn);

            name = LorraniaGUILanguage.GetGUIText("EmployeeHRMaintenance", "CurrentColumn");
            newColumn = GUISetup.BoolBorderColumn(name, 50, "IsCurrent", true, null);
            gridView.Columns.Add(newColumn);
        }

        /// <summary>
        /// Four columns: date, award type (the related code item's Code), authorizer and note. The
        /// list comes fresh from the award manager on every call.
        /// </summary>
        void DisplayAwards(User user)
        {
            List<HRAward> awardsList = hrAwardManager.FindAllByUserId(user.Id);
            lvData.ItemsSource = awardsList;
            GridView gridView = lvData.View as GridView;
            string name = LorraniaGUILanguage.GetGUIText("Common", "Date");
            LorraniaListViewColumn newColumn = GUISetup.TextBorderColumn(name, 75, "FromDate");
            gridView.Columns.Add(newColumn);

            name = LorraniaGUILanguage.GetGUIText("Common", "Type");
            newColumn = GUISetup.TextBorderColumn(name, 200, "UserCodeItem.Code");
            gridView.Columns.Add(newColumn);

            name = LorraniaGUILanguage.GetGUIText("EmployeeHRMaintenance", "AuthorizedByColumn");
            newColumn = GUISetup.TextBorderColumn(name, 150, "AuthorizedBy");
            gridView.Columns.Add(newColumn);

            name = LorraniaGUILanguage.GetGUIText("Common", "Notes");
            newColumn = GUISetup.TextBorderColumn(name, 200, "Note");
            gridView.Columns.Add(newColumn);
        }

        /// <summary>
        /// Benefit columns show the company benefit's Description, followed by enrolment,
        /// eligibility and stop dates and the stop reason.
        /// </summary>
        void DisplayBenefits(User user)
        {
            List<HRBenefit> benefitsList = hrBenefitManager.FindAllByUserId(user.Id);
            lvData.ItemsSource = benefitsList;
            GridView gridView = lvData.View as GridView;
            string name = LorraniaGUILanguage.GetGUIText("HRBenefitWindow", "BenefitTypeColumn");
            LorraniaListViewColumn newColumn = GUISetup.TextBorderColumn(name, 200, "CompanyBenefit.Description");
            gridView.Columns.Add(newColumn);

            name = LorraniaGUILanguage.GetGUIText("HRBenefitWindow", "EnrollColumn");
            newColumn = GUISetup.TextBorderColumn(name, 200, "EnrolledDate");
            gridView.Columns.Add(newColumn);

            name = LorraniaGUILanguage.GetGUIText("HRBenefitWindow", "EligibleColumn");
            newColumn = GUISetup.TextBorderColumn(name, 75, "EligibleDate");
            gridView.Columns.Add(newColumn);

            name = LorraniaGUILanguage.GetGUIText("HRBenefitWindow", "StopColumn");
            newColumn = GUISetup.TextBorderColumn(name, 75, "StopDate");
            gridView.Columns.Add(newColumn);

            name = LorraniaGUILanguage.GetGUIText("HRBenefitWindow", "ReasonStoppedColumn");
            newColumn = GUISetup.TextBorderColumn(name, 200, "ReasonStop");
            gridView.Columns.Add(newColumn);
        }

        /// <summary>
        /// Certificate rows show the related code item's Code as the type, followed by the expiry
        /// date and certificate number.
        /// </summary>
        void DisplayCertificate(User user)
        {
            List<HRCertificate> certificateList = hrCertificateManager.FindAllByUserId(user.Id);
            lvData.ItemsSource = certificateList;
            GridView gridView = lvData.View as GridView;
            string name = LorraniaGUILanguage.GetGUIText("HRCertificateWindow", "CertificateTypeColumn");
            LorraniaListViewColumn newColumn = GUISetup.TextBorderColumn(name, 200, "UserCodeItem.Code");
            gridView.Columns.Add(newColumn);

            name = LorraniaGUILanguage.GetGUIText("HRCertificateWindow", "ExpireDateColumn");
            newColumn = GUISetup.TextBorderColumn(name, 200, "ExpireDate");
            gridView.Columns.Add(newColumn);

            name = LorraniaGUILanguage.GetGUIText("HRCertificateWindow", "CertificationNumberColumn");
            newColumn = GUISetup.TextBorderColumn(name, 200, "CertificationNumber");
            gridView.Columns.Add(newColumn);
        }

        /// <summary>
        /// Dependents use two related code items: UserCodeItem1 supplies the relationship and
        /// UserCodeItem the dependent type. Swapping these paths would swap the two columns'
        /// contents.
        /// </summary>
        void DisplayDependent(User user)
        {
            List<HRDependent> dependentList = hrDependentManager.FindAllByUserId(user.Id);
            lvData.ItemsSource = dependentList;
            GridView gridView = lvData.View as GridView;
            string name = LorraniaGUILanguage.GetGUIText("HRDependentWindow", "DependentNameColumn");
            LorraniaListViewColumn newColumn = GUISetup.TextBorderColumn(name, 125, "DependentName");
            gridView.Columns.Add(newColumn);

            name = LorraniaGUILanguage.GetGUIText("HRDependentWindow", "RelationshipColumn");
            newColumn = GUISetup.TextBorderColumn(name, 200, "UserCodeItem1.Code");
            gridView.Columns.Add(newColumn);

            name = LorraniaGUILanguage.GetGUIText("HRDependentWindow", "DependentTypeColumn");
            newColumn = GUISetup.TextBorderColumn(name, 200, "UserCodeItem.Code");
            gridView.Columns.Add(newColumn);

            name = LorraniaGUILanguage.GetGUIText("HRDependentWindow", "DateOfBirthColumn");
            newColumn = GUISetup.TextBorderColumn(name, 200, "DateOfBirth");
            gridView.Columns.Add(newColumn);

            name = LorraniaGUILanguage.GetGUIText("HRDependentWindow", "NoteColumn");
            newColumn = GUISetup.TextBorderColumn(name, 200, "Note");
            gridView.Columns.Add(newColumn);
        }

        /// <summary>
        /// The parameter name shadows the SelectedEmployee property. Inside this method it refers
        /// to the user passed in, which ShowData supplies from that property anyway.
        /// </summary>
        void DisplayEducation(User SelectedEmployee)
        {
            List<HREducation> educationList = hrEducationManager.FindAllByUserId(SelectedEmployee.Id);
            lvData.ItemsSource = educationList;
            GridView gridView = lvData.View as GridView;
            string name = LorraniaGUILanguage.GetGUIText("HREducationWindow", "SchoolTypeColumn");
            // As with dependents, UserCodeItem1 feeds the school type column and UserCodeItem the
            // degree column.
            LorraniaListViewColumn newColumn = GUISetup.TextBorderColumn(name, 150, "UserCodeItem1.Code");
            gridView.Columns.Add(newColumn);

            name = LorraniaGUILanguage.GetGUIText("HREducationWindow", "SchoolNameColumn");
            newColumn = GUISetup.TextBorderColumn(name, 150, "SchoolName");
            gridView.Columns.Add(newColumn);

            name = LorraniaGUILanguage.GetGUIText("HREducationWindow", "DegreeColumn");
            newColumn = GUISetup.TextBorderColumn(name, 150, "UserCodeItem.Code");
            gridView.Columns.Add(newColumn);

            name = LorraniaGUILanguage.GetGUIText("HREducationWindow", "FromDateColumn");
            newColumn = GUISetup.TextBorderColumn(name, 75, "FromDate");
            gridView.Columns.Add(newColumn);

            name = LorraniaGUILanguage.GetGUIText("HREducationWindow", "ToDateColumn");
            newColumn = GUISetup.TextBorderColumn(name, 75, "ToDate");
            gridView.Columns.Add(newColumn);

            name = LorraniaGUILanguage.GetGUIText("HREducationWindow", "GraduationDateColumn");
            newColumn = GUISetup.TextBorderColumn(name, 75, "GraduationDate");
            gridView.Columns.Add(newColumn);
        }

        /// <summary>
        /// Emergency contacts bind State directly instead of a State.Code path as the address grid
        /// does, so the cell shows whatever that property itself holds.
        /// </summary>
        void DisplayEmergency(User SelectedEmployee)
        {
            List<HREmergencyInfo> emergencyInfoList = hrEmergencyInfoManager.FindAllByUserId(SelectedEmployee.Id);
            lvData.ItemsSource = emergencyInfoList;
            GridView gridView = lvData.View as GridView;
            string name = LorraniaGUILanguage.GetGUIText("HREmergencyWindow", "RelationshipColumn");
            LorraniaListViewColumn newColumn = GUISetup.TextBorderColumn(name, 100, "UserCodeItem.Code");
            gridView.Columns.Add(newColumn);

            name = LorraniaGUILanguage.GetGUIText("HREmergencyWindow", "NameColumn");
            newColumn = GUISetup.TextBorderColumn(name, 100, "Name");
            gridView.Columns.Add(newColumn);

            name = LorraniaGUILanguage.GetGUIText("HREmergencyWindow", "PhoneColumn");
            newColumn = GUISetup.TextBorderColumn(name, 75, "Phone");
            gridView.Columns.Add(newColumn);

            name = LorraniaGUILanguage.GetGUIText("HREmergencyWindow", "AddressColumn");
            newColumn = GUISetup.TextBorderColumn(name, 150, "Address");
            gridView.Columns.Add(newColumn);

            name = LorraniaGUILanguage.GetGUIText("HREmergencyWindow", "CityColumn");
            newColumn = GUISetup.TextBorderColumn(name, 100, "City");
            gridView.Columns.Add(newColumn);

            name = LorraniaGUILanguage.GetGUIText("HREmergencyWindow", "StateColumn");
            newColumn = GUISetup.TextBorderColumn(name, 50, "State");
            gridView.Columns.Add(newColumn);

            name = LorraniaGUILanguage.GetGUIText("HREmergencyWindow", "ZipCodeColumn");
            newColumn = GUISetup.TextBorderColumn(name, 50, "ZipCode");
            gridView.Columns.Add(newColumn);

            name = LorraniaGUILanguage.GetGUIText("HREmergencyWindow", "NoteColumn");
            newColumn = GUISetup.TextBorderColumn(name, 150, "Note");
            gridView.Columns.Add(newColumn);
        }

        /// <summary>
        /// Evaluation type comes from the related type's Name. The score column binds to a property
        /// named ScoreColumn.
        /// </summary>
        void DisplayEvaluation(User SelectedEmployee)
        {
            List<HREvaluation> evaluationList = hrEvaluationManager.FindAllByUserId(SelectedEmployee.Id);
            lvData.ItemsSource = evaluationList;
            GridView gridView = lvData.View as GridView;
            string name = LorraniaGUILanguage.GetGUIText("HREvaluationWindow", "EvaluationTypeHeader");
            LorraniaListViewColumn newColumn = GUISetup.TextBorderColumn(name, 100, "HREvaluationType.Name");
            gridView.Columns.Add(newColumn);

            name = LorraniaGUILanguage.GetGUIText("HREvaluationWindow", "EvaluatorHeader");
            newColumn = GUISetup.TextBorderColumn(name, 100, "EvaluatedBy");
            gridView.Columns.Add(newColumn);

            name = LorraniaGUILanguage.GetGUIText("HREvaluationWindow", "SubmitDateHeader");
            newColumn = GUISetup.TextBorderColumn(name, 75, "SubmitDate");
            gridView.Columns.Add(newColumn);

            name = LorraniaGUILanguage.GetGUIText("HREvaluationWindow", "ScoreHeader");
            newColumn = GUISetup.TextBorderColumn(name, 75, "ScoreColumn");
            gridView.Columns.Add(newColumn);
        }

        /// <summary>
        /// Class and grade columns read the Code of their related entities. The remaining columns
        /// are plain values of the training record.
        /// </summary>
        void DisplayTraining(User SelectedEmployee)
        {
            List<HRTraining> trainingList = hrTrainingManager.FindAllByUserId(SelectedEmployee.Id);
            lvData.ItemsSource = trainingList;
            GridView gridView = lvData.View as GridView;
            string name = LorraniaGUILanguage.GetGUIText("HRTrainingWindow", "TrainingClassColumn");
            LorraniaListViewColumn newColumn = GUISetup.TextBorderColumn(name, 75, "TrainingClass.Code");
            gridView.Columns.Add(newColumn);

            name = LorraniaGUILanguage.GetGUIText("HRTrainingWindow", "GradeColumn");
            newColumn = GUISetup.TextBorderColumn(name, 75, "Grade.Code");
            gridView.Columns.Add(newColumn);

            name = LorraniaGUILanguage.GetGUIText("HRTrainingWindow", "FromDateColumn");
            newColumn = GUISetup.TextBorderColumn(name, 75, "FromDate");
            gridView.Columns.Add(newColumn);

            name = LorraniaGUILanguage.GetGUIText("HRTrainingWindow", "ToDateColumn");
            newColumn = GUISetup.TextBorderColumn(name, 75, "ToDate");
            gridView.Columns.Add(newColumn);

            name = LorraniaGUILanguage.GetGUIText("HRTrainingWindow", "InstructorColumn");
            newColumn = GUISetup.TextBorderColumn(name, 75, "Instructor");
            gridView.Columns.Add(newColumn);

            name = LorraniaGUILanguage.GetGUIText("HRTrainingWindow", "LocationColumn");
            newColumn = GUISetup.TextBorderColumn(name, 75, "Location");
            gridView.Columns.Add(newColumn);
        }

        /// <summary>
        /// Warning rows show the warning type code, the issuer description and the issue date.
        /// </summary>
        void DisplayWarning(User SelectedEmployee)
        {
            List<HRWarning> warningList = hrWarningManager.FindAllByUserId(SelectedEmployee.Id);
            lvData.ItemsSource = warningList;
            GridView gridView = lvData.View as GridView;
            string name = LorraniaGUILanguage.GetGUIText("HRWarningWindow", "WarningTypeColumn");
            LorraniaListViewColumn newColumn = GUISetup.TextBorderColumn(name, 125, "WarningType.Code");
            gridView.Columns.Add(newColumn);

            name = LorraniaGUILanguage.GetGUIText("HRWarningWindow", "IssuedByColumn");
            newColumn = GUISetup.TextBorderColumn(name, 75, "IssuedByDescription");
            gridView.Columns.Add(newColumn);

            name = LorraniaGUILanguage.GetGUIText("HRWarningWindow", "IssuedDateColumn");
            newColumn = GUISetup.TextBorderColumn(name, 75, "IssuedDate");
            gridView.Columns.Add(newColumn);
        }

        /// <summary>
        /// Work history has ten columns, beginning with a bool column for IsCurrent. Department
        /// here is bound as a property of the history row itself, not through a related entity's
        /// Code.
        /// </summary>
        void DisplayWorkHistory(User SelectedEmployee)
        {
            List<HRWorkHistory> workHistoryList = hrWorkHistoryManager.FindAllByUserId(SelectedEmployee.Id);
            lvData.ItemsSource = workHistoryList;
            GridView gridView = lvData.View as GridView;
            string name = LorraniaGUILanguage.GetGUIText("HRWorkHistoryWindow", "Current");
            LorraniaListViewColumn newColumn = GUISetup.BoolBorderColumn(name, 75, "IsCurrent", true, null);
            gridView.Columns.Add(newColumn);

            name = LorraniaGUILanguage.GetGUIText("HRWorkHistoryWindow", "Department");
            newColumn = GUISetup.TextBorderColumn(name, 100, "Department");
            gridView.Columns.Add(newColumn);

            name = LorraniaGUILanguage.GetGUIText("HRWorkHistoryWindow", "WorkTitle");
            newColumn = GUISetup.TextBorderColumn(name, 75, "Title");
            gridView.Columns.Add(newColumn);

            name = LorraniaGUILanguage.GetGUIText("HRWorkHistoryWindow", "JobPosition");
            newColumn = GUISetup.TextBorderColumn(name, 75, "Position");
            gridView.Columns.Add(newColumn);

            name = LorraniaGUILanguage.GetGUIText("HRWorkHistoryWindow", "Reason");
            newColumn = GUISetup.TextBorderColumn(name, 75, "Reason");
            gridView.Columns.Add(newColumn);

            name = LorraniaGUILanguage.GetGUIText("HRWorkHistoryWindow", "From");
            newColumn = GUISetup.TextBorderColumn(name, 75, "FromDate");
            gridView.Columns.Add(newColumn);

            name = LorraniaGUILanguage.GetGUIText("HRWorkHistoryWindow", "To");
            newColumn = GUISetup.TextBorderColumn(name, 75, "ToDate");
            gridView.Columns.Add(newColumn);

            name = LorraniaGUILanguage.GetGUIText("HRWorkHistoryWindow", "Supervisor");
            newColumn = GUISetup.TextBorderColumn(name, 75, "Supervisor");
            gridView.Columns.Add(newColumn);

            name = LorraniaGUILanguage.GetGUIText("HRWorkHistoryWindow", "PayAmount");
            newColumn = GUISetup.TextBorderColumn(name, 75, "PayAmount");
            gridView.Columns.Add(newColumn);

            name = LorraniaGUILanguage.GetGUIText("HRWorkHistoryWindow", "PayRate");
            newColumn = GUISetup.TextBorderColumn(name, 75, "PayRate");
            gridView.Columns.Add(newColumn);
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Address history switches the document button off whether or not an employee is selected.
        /// Like every category button, it then stores the category and calls OnChangeHRType.
        /// </summary>
        private void AddressHistoryButton_Click(object sender, RoutedEventArgs e)
        {
            if (documentButton.IsEnabled)
            {
                documentButton.IsEnabled = false;
            }

            currentHRType = HRType.AddressHistory;
            OnChangeHRType();
        }

        /// <summary>
        /// Awards turns the document button on, but only if an employee is already selected. The
        /// enabled state is decided here when the category is chosen, not when the selected
        /// employee later changes.
        /// </summary>
        private void AwardsButton_Click(object sender, RoutedEventArgs e)
        {
            if (!documentButton.IsEnabled && SelectedEmployee != null)
            {
                documentButton.IsEnabled = true;
            }

            currentHRType = HRType.Awards;
            OnChangeHRType();
        }

        /// <summary>
        /// Benefits always switches the document button off, the same as address history.
        /// </summary>
        private void btnBenefits_Click(object sender, RoutedEventArgs e)
        {
            if (documentButton.IsEnabled)
            {
                documentButton.IsEnabled = false;
            }

            currentHRType = HRType.Benefits;
            OnChangeHRType();
        }

        /// <summary>
        /// Certifications enables documents when an employee is selected, following the awards
        /// pattern.
        /// </summary>
        private void btnCertificate_Click(object sender, RoutedEventArgs e)
        {
            if (!documentButton.IsEnabled && SelectedEmployee != null)
            {
                documentButton.IsEnabled = true;
            }

            currentHRType = HRType.Certifications;
            OnChangeHRType();
        }

        /// <summary>
        /// Dependents always switches the document button off.
        /// </summary>
        private void btnDependents_Click(object sender, RoutedEventArgs e)
        {
            if (documentButton.IsEnabled)
            {
                documentButton.IsEnabled = false;
            }

            currentHRType = HRType.Dependent;
            OnChangeHRType();
        }

        /// <summary>
        /// Education enables documents when an employee is selected.
        /// </summary>
        private void btnEducation_Click(object sender, RoutedEventArgs e)
        {
            if (!documentButton.IsEnabled && SelectedEmployee != null)
            {
                documentButton.IsEnabled = true;
            }

            currentHRType = HRType.Education;
            OnChangeHRType();
        }

        /// <summary>
        /// Emergency disables the document button only while an employee is selected. With no
        /// selection, the button keeps its current state.
        /// </summary>
        private void btnEmergency_Click(object sender, RoutedEventArgs e)
        {
            if (documentButton.IsEnabled && SelectedEmployee != null)
            {
                documentButton.IsEnabled = false;
            }

            currentHRType = HRType.Emergency;
            OnChangeHRType();
        }

        /// <summary>
        /// Evaluations enables documents when an employee is selected.
        /// </summary>
        private void btnEvaluation_Click(object sender, RoutedEventArgs e)
        {
            if (!documentButton.IsEnabled && SelectedEmployee != null)
            {
                documentButton.IsEnabled = true;
            }

            currentHRType = HRType.Evaluations;
            OnChangeHRType();
        }

        /// <summary>
        /// Training enables documents when an employee is selected.
        /// </summary>
        private void btnTraining_Click(object sender, RoutedEventArgs e)
        {
            if (!documentButton.IsEnabled && SelectedEmployee != null)
            {
                documentButton.IsEnabled = true;
            }

            currentHRType = HRType.Training;
            OnChangeHRType();
        }

        /// <summary>
        /// Warnings enables documents when an employee is selected.
        /// </summary>
        private void btnWarnings_Click(object sender, RoutedEventArgs e)
        {
            if (!documentButton.IsEnabled && SelectedEmployee != null)
            {
                documentButton.IsEnabled = true;
            }

            currentHRType = HRType.Warnings;
            OnChangeHRType();
        }

        /// <summary>
        /// Work history enables documents when an employee is selected.
        /// </summary>
        private void btnWorkHistory_Click(object sender, RoutedEventArgs e)
        {
            if (!documentButton.IsEnabled && SelectedEmployee != null)
            {
                documentButton.IsEnabled = true;
            }

            currentHRType = HRType.WorkInformation;
            OnChangeHRType();
        }

        /// <summary>
        /// Row add button registered through ShowButtons. It creates a record for the selected
        /// employee in the current category.
        /// </summary>
        void HrDataGrid_Add(object sender, RoutedEventArgs e)
        {
            AddNewEntry();
        }

        /// <summary>
        /// The grid button carries its row's record in ObjectData, which is cast to the common
        /// entity base and handed to EditEntry for the category-specific cast.
        /// </summary>
        void HrDataGrid_Edit(object sender, RoutedEventArgs e)
        {
            LorraniaDataGridButton button = sender as LorraniaDataGridButton;
            EditEntry((BusinessEntityBase)button.ObjectData);
        }

        /// <summary>
        /// Same lookup as edit. The confirmation prompt and the actual delete happen in
        /// DeleteEntry.
        /// </summary>
        void HrDataGrid_Delete(object sender, RoutedEventArgs e)
        {
            LorraniaDataGridButton button = sender as LorraniaDataGridButton;
            DeleteEntry((BusinessEntityBase)button.ObjectData);
        }

        /// <summary>
        /// One tooltip instance is shared by every row, so just before it opens it is pointed at
        /// the hovered item's record. Content that is not an entity leaves the tooltip with null.
        /// </summary>
        private void ListViewItemToolTipOpening(object sender, RoutedEventArgs e)
        {
            if (toolTip != null)
            {
                ListViewItem item = (ListViewItem)e.Source;
                BusinessEntityBase content = item.Content as BusinessEntityBase;
                toolTip.BusinessObject = content;
            }
        }

        /// <summary>
        /// Double-clicking a row opens the same edit window as the edit button. EditEntry ignores
        /// content that is not an entity.
        /// </summary>
        private void ItemMouseDoubleClick(object sender, RoutedEventArgs e)
        {
            ListViewItem item = (ListViewItem)e.Source;
            EditEntry(item.Content as BusinessEntityBase);
        }

        /// <summary>
        /// Tracks the selected employee and refreshes the detail side: tab header, photo, record
        /// grid and document count caption. A null selection only clears SelectedEmployee, and the
        /// header, photo and grid keep showing the previous employee.
        /// </summary>
        private void EmployeeListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SelectedEmployee = (User)EmployeeListView.SelectedItem;
            if (SelectedEmployee != null)
            {
                detailsInformationTabItem.Header = SelectedEmployee.FullName;

                //Find the user´s picture
                if (SelectedEmployee != null && SelectedEmployee.PictureFK != null)
                {
                    Picture picture = null;
                    //if the user exists in the user photos dictionary, get the photo object from there
                    if (UserPictures.Keys.Contains(SelectedEmployee.Id))
                    {
                        // Cache hit: no picture manager query is made, even when the stored value
                        // is null.
                        picture = UserPictures[SelectedEmployee.Id];
                    }
                    //if the user does not exist in the user photos dictionary, query the photo object and put it there
                    else
                    {
                        // Cache miss: the photo record is loaded by its key and stored under the
                        // user's Id, so selecting this user again uses the dictionary.
                        picture = _pictureManager.FindById((int)SelectedEmployee.PictureFK);
                        UserPictures.Add(SelectedEmployee.Id, picture);
                    }
                    // if there is a photo, display it
                    if (picture != null)
                    {
                        // The stored binary photo is converted into an image source for the
                        // picture control.
                        idPhotoImage.Source = GUIUtil.GetImageFromBinary(picture.Photo);
                    }
                    // if there is not a photo, make sure that the control has nothing on it.
                    else
                    {
                        idPhotoImage.Source = null;
                    }
                }
                else
                {
                    // Without a picture key, the image is cleared so the previous employee's photo
                    // does not stay on screen.
                    idPhotoImage.Source = null;
                }
                // Category records are loaded before the count, so the grid updates even if the
                // document lookup is slow. The count is passed as a format argument to the
                // localized Documents caption.
                ShowData();
                decimal resultDocumentCount = GetDocumentCount();
                documentButton.Content = LorraniaGUILanguage.GetGUIText("Common", "Documents", resultDocumentCount.ToString());
            }

        }

        /// <summary>
        /// The search button, combo changes, every text change and the Enter key all run the same
        /// full filter pass. Typing in the search box already refilters, so Enter and the button
        /// repeat that work.
        /// </summary>
        private void SearchUsersButton_Click(object sender, RoutedEventArgs e)
        {
            FilterEmployeeList();
        }

        private void Filter_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            FilterEmployeeList();
        }

        private void SearchTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            FilterEmployeeList();
        }

        private void NameSearchTextBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                FilterEmployeeList();
            }
        }

        /// <summary>
        /// Header that was clicked last, so its arrow can be removed and a repeat click can flip
        /// the direction.
        /// </summary>
        private GridViewColumnHeader _lastHeaderClicked = null;

        /// <summary>
        /// Direction used for the last sort; only read when the same header is clicked again.
        /// </summary>
        private ListSortDirection _lastDirection = ListSortDirection.Ascending;

        /// <summary>
        /// Sorts the list view whose header was clicked. A click on a new header sorts ascending;
        /// repeated clicks on the same header alternate. For example, FromDate clicked three times
        /// gives ascending, descending, ascending. The padding header after the last column is
        /// ignored. The sender is cast to ListView, so this handler is expected to be attached to a
        /// list view.
        /// </summary>
        private void GridViewColumnHeaderClickedHandler(object sender, RoutedEventArgs e)
        {
            GridViewColumnHeader headerClicked = e.OriginalSource as GridViewColumnHeader;
            if (headerClicked != null)
            {
                if (headerClicked.Role != GridViewColumnHeaderRole.Padding)
                {
                    ListSortDirection direction;
                    if (headerClicked != _lastHeaderClicked)
                    {
                        direction = ListSortDirection.Ascending;
                    }
                    else
                    {
                        if (_lastDirection == ListSortDirection.Ascending)
                        {
                            direction = ListSortDirection.Descending;
                        }
                        else
                        {
                            direction = ListSortDirection.Ascending;
                        }
                    }


                    string header = "";
                    // The exact type check means only LorraniaListViewColumn itself uses its
                    // binding path as the sort key, such as State.Code. Any other column falls
                    // back to its header text, which sorts by a property only when the header
                    // matches a property name.
                    if (headerClicked.Column.GetType().Equals(typeof(LorraniaListViewColumn)))
                    {
                        LorraniaListViewColumn column = (LorraniaListViewColumn)headerClicked.Column;
                        header = column.BindingText;
                    }
                    else
                    {
                        header = headerClicked.Column.Header as string;
                    }

                    Sort(header, direction, (ListView)sender);

                    // The clicked header gets an up or down arrow template matching the new
                    // direction, and the previous header's template is cleared so only one arrow
                    // shows.
                    if (direction == ListSortDirection.Ascending)
                    {
                        headerClicked.Column.HeaderTemplate =
                          Resources["HeaderTemplateArrowUp"] as DataTemplate;
                    }
                    else
                    {
                        headerClicked.Column.HeaderTemplate =
                          Resources["HeaderTemplateArrowDown"] as DataTemplate;
                    }

                    // Remove arrow from previously sorted header 
                    if (_lastHeaderClicked != null && _lastHeaderClicked != headerClicked)
                    {
                        _lastHeaderClicked.Column.HeaderTemplate = null;
                    }

                    _lastHeaderClicked = headerClicked;
                    _lastDirection = direction;
                }
            }
        }

        /// <summary>
        /// Replaces any existing sort on the list's default collection view with a single sort key
        /// and refreshes it. Any exception, such as a sort path the view cannot use, is swallowed,
        /// so the rows may stay unsorted while the header arrow still changes.
        /// </summary>
        private void Sort(string sortBy, ListSortDirection direction, ListView lv)
        {
            try
            {
                ICollectionView dataView =
                  CollectionViewSource.GetDefaultView(lv.ItemsSource);

                // Clearing first keeps exactly one active sort description instead of adding a
                // secondary key on each click.
                dataView.SortDescriptions.Clear();
                SortDescription sd = new SortDescription(sortBy, direction);
                dataView.SortDescriptions.Add(sd);
                dataView.Refresh();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Opens the document picker for the selected employee, with the user Id passed as a
        /// string, under the cached document type whose code is "016". FirstOrDefault passes null
        /// when no cached type has that code. The button caption count is reloaded after the picker
        /// call returns.
        /// </summary>
        private void DocumentButton_Click(object sender, RoutedEventArgs e)
        {
            if (SelectedEmployee == null)
            {
                return;
            }
            DocumentType documentType = CachedData.DocumentTypeList.Where(documentType1 => documentType1.Code == "016").FirstOrDefault();
            GUIUIManager.ShowPickDocumentWindow(SelectedEmployee.Id.ToString(), documentType);
            LoadDocumentAmount();
        }

        /// <summary>
        /// Counts the documents linked to the selected user, passing false as the second lookup
        /// argument as it stands. It returns zero when no employee is selected or when the manager
        /// returns null. The count is widened to decimal for the caption.
        /// </summary>
        private decimal GetDocumentCount()
        {
            if (SelectedEmployee == null)
            {
                return new decimal(0);
            }
            List<Document> DocumentList = _documentManager.FindByUserId(SelectedEmployee.Id, false);
            if (DocumentList == null)
            {
                return new decimal(0);
            }
            return DocumentList.Count;
        }

        /// <summary>
        /// Refreshes the document button caption from a new count query. It is called at setup and
        /// after the picker closes, so the caption follows documents added there.
        /// </summary>
        private void LoadDocumentAmount()
        {
            decimal resultAmount = GetDocumentCount();
            documentButton.Content = LorraniaGUILanguage.GetGUIText("Common", "Documents", resultAmount.ToString());
        }

        #endregion
    }
}

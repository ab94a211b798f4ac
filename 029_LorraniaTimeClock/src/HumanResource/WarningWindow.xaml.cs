/*
 * Runs a maintenance dialog for one HR warning record belonging to a single user: creating,
 * editing, deleting and printing it. The protected overrides are hooks of the base dialog.
 * Initialize fills the two combo boxes from cached lists and sets the report and permission codes.
 * CreateData or the HRWarning constructor supplies WorkingData, and SetBinding ties controls to
 * its properties by name. The permission-based status methods enable the buttons or close the
 * window, and the save and delete methods pass HRObject to the warning manager from
 * ManagerFactory.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Lorrania.BusinessObjects;
using Lorrania.Client.UIManager;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.HumanResource.Service;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.Cache;
using Lorrania.Client.Controls;
using Lorrania.Controls;
using Lorrania.TimeClock.Report.Design;
namespace Lorrania.TimeClock.HumanResource
{
    /// <summary>
    /// Interaction logic for WarningWindow.xaml
    /// </summary>
    public partial class WarningWindow : LorraniaMaintenanceDialogUserControl
    {
        /// <summary>
        /// Typed view over the base WorkingData; because of the as cast, the getter returns null
        /// when WorkingData holds anything other than an HRWarning.
        /// </summary>
        private HRWarning HRObject
        {
            get { return WorkingData as HRWarning; }
            set { WorkingData = value; }
        }

        /// <summary>
        /// Both managers are resolved once per window, as field initializers, before either
        /// constructor body runs; GetData, SaveData and DeleteData check the warning manager for
        /// null before use.
        /// </summary>
        private IHRWarningManager _HRWarningManager = ManagerFactory.GetInstance().GetManager<IHRWarningManager>();
        private IUserManager _UserManager = ManagerFactory.GetInstance().GetManager<IUserManager>();

        public int Window_Width = 550;
        public int Window_Height = 565;

        /// <summary>
        /// The employee the warning is about; CreateData copies it onto a newly created warning.
        /// </summary>
        private User _User;

        /// <summary>
        /// Opens an existing warning: it becomes both WorkingData and EditData, and its User
        /// becomes the warning's subject, all before InitializeComponent.
        /// </summary>
        public WarningWindow(HRWarning HRWarning)
        {
            HRObject = HRWarning;
            EditData = HRObject;
            _User = HRObject.User;
            InitializeComponent();
        }

        /// <summary>
        /// Starts a new warning for the given user; no WorkingData is set here, CreateData builds
        /// it.
        /// </summary>
        public WarningWindow(User user)
        {
            _User = user;
            InitializeComponent();
        }

       public override void Initialize()
        {
            LoadWarningComboBox();
            LoadUserList();
            // Codes are assigned before base.Initialize is called; the report type "033001"
            // handled in CreateReport starts with this group code.
            ReportGroupCode = "033";
            MaintenanceModuleCode = "416";
            MaintenanceModulePermissionCode = "416001";
            base.Initialize();
        }

       /// <summary>
       /// Copies the current division's cached users into a fresh ObservableCollection for the
       /// issued-by combo, shows them by FullName and clears any selection, with IsProcessing
       /// raised for the duration.
       /// </summary>
       private void LoadUserList()
       {
           IsProcessing = true;
           ObservableCollection<User> users = new ObservableCollection<User>();
           foreach (User user in CachedData.UserFromCurrentDivisionList)
           {
               users.Add(user);
           }
           cboIssuedBy.ComboBox.ItemsSource = users;
           cboIssuedBy.DisplayMemberPath = "FullName";
           cboIssuedBy.ComboBox.SelectedItem = null;
           IsProcessing = false;
       }

       /// <summary>
       /// Same pattern as LoadUserList for the warning types, which are displayed by their Code.
       /// </summary>
       private void LoadWarningComboBox()
       {
           IsProcessing = true;
           ObservableCollection<UserCodeItem> warningTypes = new ObservableCollection<UserCodeItem>();
           foreach (UserCodeItem warningType in CachedData.HRWarningClassTypeList)
           {
               warningTypes.Add(warningType);
           }
           cboWarningType.ComboBox.ItemsSource = warningTypes;
           cboWarningType.DisplayMemberPath = "Code";
           cboWarningType.ComboBox.SelectedItem = null;
           IsProcessing = false;
       }
        /// <summary>
        /// A new warning is issued by the logged-in user by default, with that user's FullName as
        /// the issuer description.
        /// </summary>
        protected override void CreateData()
        {
            HRObject = new HRWarning();
            HRObject.User = _User;
            HRObject.IssuedByUser = UserContext.CurrentUser;
            HRObject.IssuedByDescription = UserContext.CurrentUser.FullName;
        }

        protected override void LoadControlsData()
        {
            base.LoadControlsData();
        }

        protected override void SetBinding()
        {
            // Paths are property names on the bound data object; the issuer text box bound to
            // IssuedByDescription is also overwritten by cboIssuedBy_Changed when a user is
            // picked.
            cboWarningType.ComboBox.SetBinding(ComboBox.SelectedItemProperty, "UserCodeItem");
            cboIssuedBy.ComboBox.SetBinding(Selector.SelectedItemProperty, "User1");
            datepickerIsseued.DatePicker.SetBinding(Lorrania.Controls.LorraniaDatePicker.ValueProperty, "IssuedDate");
            txtIssuer.TextBox.SetBinding(TextBox.TextProperty, "IssuedByDescription");
            txtActionTaken.SetBinding(TextBox.TextProperty, "ActionTaken");
            txtEmployeeComment.SetBinding(TextBox.TextProperty, "EmployeeComments");
            txtSummary.SetBinding(TextBox.TextProperty, "Summary");
        }

        protected override void SetControlsStatus()
        {
            // Without access privilege the window closes at once and no further control setup
            // runs.
            if (MaintenancePermission.AccessPrivilege != true)
            { 
                CloseWindow(); 
                return; 
            }
            
            // Whether the detail fields are editable comes from SecurityUtil for this record and
            // permission set.
            detailsInformationGrid.IsEnabled = Lorrania.Client.Util.SecurityUtil.SetControlSecurity(WorkingData, MaintenancePermission);
            
            if (IsNew)
            {
                deleteButton.IsEnabled = false;
                resetButton.IsEnabled = false;
            }
        }

        protected override void LoadControlsDataForCreateNew()
        {
        }

        protected override void SetupControlsForCreateNew()
        {
            cboWarningType.Focus();
            base.SetupControlsForCreateNew();
        }

        protected override void LoadControlsDataForOpenExist()
        {
            base.LoadControlsDataForOpenExist();
        }

        protected override void SetupControlsForOpenExist()
        {
            cboWarningType.Focus();
            base.SetupControlsForOpenExist();
            
        }

        protected override void LoadData()
        {
            IsProcessing = true;
            base.LoadData();
            IsProcessing = false;
        }

        /// <summary>
        /// New records follow the add privilege, existing ones the modify privilege, and both need
        /// IsEdit; delete stays off for new records. Example: existing record, IsEdit true,
        /// ModifyPrivilege true, DeletePrivilege false gives save and reset enabled, delete
        /// disabled.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {         
            if (IsNew)
            {
                if (IsEdit == false)
                {
                    saveButton.IsEnabled = false;
                    resetButton.IsEnabled = false;
                }
                else
                {
                    saveButton.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    resetButton.IsEnabled = MaintenancePermission.AddPrivilege == true;
                }
                deleteButton.IsEnabled = false;
                return;
            }
            
            if (IsEdit == false)
            {
                saveButton.IsEnabled = false; 
                resetButton.IsEnabled = false; 
            }
            else
            {
                saveButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true; 
                resetButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
            }
            
            deleteButton.IsEnabled = MaintenancePermission.DeletePrivilege == true;
        }

        /// <summary>
        /// Reloads the warning by its Id through the manager; returns null when the given entity is
        /// not an HRWarning or no manager was resolved.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase result = null;

            if (existData is HRWarning && _HRWarningManager != null)
            {
                result = _HRWarningManager.FindById((existData as HRWarning).Id);
            }
            return result;
        }

        /// <summary>
        /// Only warning type and issued date are required, checked in that order; the first gap
        /// shows a localized warning, focuses its control and returns false.
        /// </summary>
        protected override bool ValidateSaveData()
        {
            if (HRObject.UserCodeItem == null)
            {
                
                Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("HRWarningWindow", "MissingWarningTypeError"));
                cboWarningType.Focus();
                return false;
            }
            if (!HRObject.IssuedDate.HasValue)
            {
                Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("HRWarningWindow", "MissingIssuedDateError"));
                datepickerIsseued.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// On success IsEdit is cleared; on an exception the exception text goes into a localized
        /// error box, IsProcessing is reset and false is returned. If HRObject or the manager is
        /// null, nothing is saved and true is returned.
        /// </summary>
        protected override bool SaveData()
        {
            if (HRObject != null && _HRWarningManager != null)
            {
                IsProcessing = true;

                try
                {
                    _HRWarningManager.Save(HRObject); 
                    IsEdit = false;

                }
                catch (Exception e)
                {
                   Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", new string[] { e.ToString() }));
                   IsProcessing = false;
                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }

        /// <summary>
        /// Mirrors SaveData: the manager deletes HRObject, failures show a localized error and
        /// return false, and a null object or manager returns true without deleting.
        /// </summary>
        protected override bool DeleteData()
        {
            if (HRObject != null && _HRWarningManager != null)
            {
                IsProcessing = true;

                try
                {
                    _HRWarningManager.Delete(HRObject); 
                    IsEdit = false;

                }
                catch (Exception e)
                {
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage", new string[] { e.ToString() }));
                   
                    IsProcessing = false;
                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }

        /// <summary>
        /// Reports receive a one-element list holding the current warning.
        /// </summary>
        protected override object LoadReportData()
        {
            List<HRWarning> HRWarnings = new List<HRWarning> { HRObject };
            return HRWarnings;
        }

        /// <summary>
        /// Only report type "033001" maps to WarningSignOffReport; any other code, or a null
        /// division or report, returns null.
        /// </summary>
        protected override LorraniaReport CreateReport(ReportDivision reportDivision)
        {
            LorraniaReport report = null;
            if (reportDivision != null && reportDivision.Report != null)
            {
                switch (reportDivision.Report.ReportType.Code)
                {
                    case "033001":
                        report = new Report.Design.WarningSignOffReport();
                        break;
                }
            }
            return report;
        }

        #region Event Handling

        /// <summary>
        /// Combo, date and text handlers all just call ChangeEditStatus so that IsEdit drives the
        /// main buttons.
        /// </summary>
        private void Combo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ChangeEditStatus(); 
        }

        private void datepickerDate_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            ChangeEditStatus(); ;
        }

        private void Text_TextChanged(object sender, TextChangedEventArgs e)
        {
            ChangeEditStatus();
        }

        private void cboIssuedBy_Changed(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // The IsLoaded check skips selection changes made before the window is loaded; the
            // cast to User assumes the combo holds only the users set by LoadUserList.
            if (cboIssuedBy.ComboBox.SelectedItem != null && this.IsLoaded)
            {
                User user = cboIssuedBy.ComboBox.SelectedItem as User;
                txtIssuer.Text = user.FullName;
            }
        }

        #endregion Event Handling
    }
}

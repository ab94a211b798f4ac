/*
 * Provides a dialog for creating, editing and deleting an award record tied to a user, built on
 * the shared maintenance dialog base class. One constructor wraps an existing award as both
 * working and edit data. The other only keeps the user, so that CreateData can build a fresh award
 * for that user. Initialize sets the module and permission codes, calls the base, then fills the
 * type combo box from cached code items. Bindings tie the controls to the award's properties.
 * Saving and deleting go through the award manager from the manager factory, with the processing
 * flag set around each call and failures reported in an error box.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using Lorrania.Client.Controls;
using Lorrania.Client.Util;
using Lorrania.Client.UIManager;
using Lorrania.Client;
using Lorrania.BusinessObjects;
using Lorrania.Controls;
using Lorrania.Services.Cache;
using Lorrania.Services;
using Lorrania.Services.HumanResource.Service;
using Lorrania.Services.HumanResource.ServiceImpl;
using Lorrania.Persistence;
using Lorrania.TimeClock.HumanResource;
using Lorrania.Resources;
using System.Windows.Threading;


namespace Lorrania.TimeClock.HumanResource
{
    /// <summary>
    /// Interaction logic for AwardsWindow.xaml of HR TimeClock
    /// </summary>
    public partial class AwardsWindow : LorraniaMaintenanceDialogUserControl
    {
        private BusinessObjects.User User;
        /// <summary>
        /// Typed view over WorkingData; reading gives null whenever the working data is not an
        /// HRAward.
        /// </summary>
        private HRAward HRObject
        {
            get { return WorkingData as HRAward; }
            set { WorkingData = value; }
        }

        public int Window_Width = 450;
        public int Window_Height = 260;

        /// <summary>
        /// Service Object
        /// </summary>
        private HRAwardManager _hrAwardManager = ManagerFactory.GetInstance().GetManager<IHRAwardManager>() as HRAwardManager;
        /// <summary>
        /// Both managers are cast with as, so either is null if the factory returns another
        /// implementation; GetData, SaveData and DeleteData check for that and then do no work.
        /// </summary>
        private UserCodeItemManager _userCodeItemManager = ManagerFactory.GetInstance().GetManager<IUserCodeItemManager>() as UserCodeItemManager;
        /// <summary>
        /// The award must not be null, because its User is read straight away to fill the User
        /// field.
        /// </summary>
        public AwardsWindow(HRAward hrAward)
        {
            this.HRObject = hrAward;
            this.EditData = this.HRObject;

            User = HRObject.User;

            InitializeComponent();
        }

       
        /// <summary>
        /// Used for a new award; HRObject is left unset here and is later built from this user by
        /// CreateData.
        /// </summary>
        public AwardsWindow(BusinessObjects.User user)
        {
            this.User = user;
            
            InitializeComponent();
        }

        public override void Initialize()
        {
            // The codes are assigned before base.Initialize runs, so they are already in place
            // during that call.
            this.MaintenanceModuleCode = "416";
            this.MaintenanceModulePermissionCode = "416001";

            base.Initialize();

            this.LoadTypeComboBox();
        }

        protected override void CreateData()
        {
            // A new award belongs to the stored user and starts on today's date, with no time
            // part.
            this.HRObject = new HRAward();
            this.HRObject.User = User;
            this.HRObject.FromDate = DateTime.Today;

        }

        #region MaintenanceToolbar event handle methods
        
        protected override void LoadControlsData()
        {
            base.LoadControlsData();
        }
        
        private void LoadTypeComboBox()
        {
            base.IsProcessing = true;

            // Fills the inner combo box from the cached award type list; DisplayMemberPath makes
            // each item show its Code property.
            GenericUtil<UserCodeItem>.LoadComboBoxCachedData(CachedData.HRAwardsTypeList, typeComboBox.ComboBox);
            typeComboBox.ComboBox.DisplayMemberPath = "Code";

            base.IsProcessing = false;
        }
        #endregion

        #region Override LorraniaMaintenanceUserControl

       
        protected override void SetBinding()
        {
            // The bindings give no source, so they resolve against the current data context, and
            // the property names must match those on HRAward.
            this.authorizedByTextBox.TextBox.SetBinding(TextBox.TextProperty,"AuthorizedBy");
            this.noteTextBox.SetBinding(TextBox.TextProperty, "Note");
            this.fromDatePicker.DatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "FromDate");
            this.typeComboBox.ComboBox.SetBinding(ComboBox.SelectedItemProperty, "UserCodeItem");
        }

        protected override void SetControlsStatus()
        {
            // Any value other than true closes the window and skips the rest of the setup.
            if (this.MaintenancePermission.AccessPrivilege != true)
            {
                //As no permission, exit and close current operation.
                this.CloseWindow();

                return;
            }

            //Change controls status by security code
            this.detailsInformationGrid.IsEnabled = SecurityUtil.SetControlSecurity(this.WorkingData, this.MaintenancePermission);
            // A new record has nothing stored yet to delete or reset to.
            if (this.IsNew)
            {
                this.deleteButton.IsEnabled = false;
                this.resetButton.IsEnabled = false;
            }
        }
        
        #endregion

        #region override LorraniaMaintenanceDialogUserControl methods

        protected override void LoadControlsDataForCreateNew()
        {
        }

        protected override void LoadControlsDataForOpenExist()
        {
            base.LoadControlsDataForOpenExist();
        }

        protected override void SetupControlsForOpenExist()
        {
            base.SetupControlsForOpenExist();
        }

        protected override  void LoadData()
        {
            //Set Loading Indicator
            base.IsProcessing = true;
            // The processing flag stays set for the whole of the base load.
            base.LoadData();
            base.IsProcessing = false;
        }

        protected override void SetMainButtonsStatus()
        {
            // New records take save and reset rights from AddPrivilege, existing ones from
            // ModifyPrivilege, and both are only possible once IsEdit is true. For example, an
            // existing record with IsEdit false and DeletePrivilege true has save and reset off
            // and delete on.
            if (this.IsNew)
            {
                //Because new record so we must disable save button
                if (this.IsEdit == false)
                {
                    this.saveButton.IsEnabled = false;
                    this.resetButton.IsEnabled = false;
                }
                else
                {
                    this.saveButton.IsEnabled = (this.MaintenancePermission.AddPrivilege == true) ? true : false;
                    this.resetButton.IsEnabled = (this.MaintenancePermission.AddPrivilege == true) ? true : false;
                }
                this.deleteButton.IsEnabled = false;
            }
            else
            {
                //This record exist because we get it from db, we can save it again.
                if (this.IsEdit == false)
                {
                    this.saveButton.IsEnabled = false;
                    this.resetButton.IsEnabled = false;
                }
                else
                {
                    this.saveButton.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true) ? true : false;
                    this.resetButton.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true) ? true : false;

                }
                // Delete is only ever enabled for records that already exist.
                this.deleteButton.IsEnabled = (this.MaintenancePermission.DeletePrivilege == true) ? true : false;
            }
        }

        /// <summary>
        /// Reloads the award from the manager by its Id; the result is null when the given entity
        /// is not an HRAward or no manager is available.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            HRAward result = null;
            HRAward award = existData as HRAward;
            if ((award != null) && (_hrAwardManager != null))
            {
                result = this._hrAwardManager.FindById(award.Id);
            }

            return result;
        }

        protected override Boolean ValidateSaveData()

        {
            // Type is checked before date, so only the first missing field is reported each time.
            if ((this.typeComboBox.ComboBox.SelectedItem) == null)
            {
                MessageBox.Show(LorraniaGUILanguage.GetGUIText("AwardsWindow", "RequireTypeError"), "Missing Info", MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }
            else if ((this.fromDatePicker.DatePicker.Value) == null)
            {
                MessageBox.Show(LorraniaGUILanguage.GetGUIText("AwardsWindow", "RequireDateError"), "Missing Info", MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }
          return true;
        }
        protected override Boolean SaveData()
        {
            // When there is no award or manager, nothing is saved and the method still returns
            // true.
            if (HRObject != null && _hrAwardManager != null)
            {
                base.IsProcessing = true;
                try
                {
                    _hrAwardManager.Save(HRObject);
                    // IsEdit is only cleared after a successful save. On failure it stays set, so
                    // the dialog keeps its edited state.
                    base.IsEdit = false;
                }
                catch (Exception ex)
                {
                    // The full exception text is passed into the localized message.
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", ex.ToString()));
                    base.IsProcessing = false;
                    return false;
                }
                base.IsProcessing = false;
            }
            return true;
        }

        protected override Boolean DeleteData()
        {
            // Works the same way as SaveData, but calls Delete and uses the delete error message.
            if (HRObject != null && _hrAwardManager != null)
            {
                base.IsProcessing = true;
                try
                {
                    _hrAwardManager.Delete(HRObject);

                    base.IsEdit = false;
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage", ex.ToString()));
                    base.IsProcessing = false;
                    return false;
                }
                base.IsProcessing = false;
            }
            return true;
        }

        #endregion

        #region Controls event handle methods
        /// <summary>
        /// Treats a click on the check box as an edit by calling ChangeEditStatus.
        /// </summary>
        private void CurrentCheckBox_Click(object sender, RoutedEventArgs e)
        {
            ChangeEditStatus();
        }

        #endregion
    }

    // End of class AwardsWindow
}
// End of namespace Lorrania.TimeClock.HumanResource

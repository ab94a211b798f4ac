/*
 * Edits one schedule resource exception (a description, an exception type, a start date and a
 * duration in hours) by overriding the hooks of the base maintenance dialog. One constructor
 * supplies an existing exception as EditData; the other supplies only the owning ScheduleResource,
 * which CreateNew attaches to a fresh exception defaulting to now and Unavailable. Controls are
 * bound by property path, and any property change on the entity marks it changed and refreshes the
 * edit status. Save is enabled only in edit mode with modify privilege, runs ValidateSaveData
 * first, and delete is offered only for records that already exist.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Lorrania.Client.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Persistence;
using Lorrania.BusinessObjects;
using Lorrania.Controls;
using Lorrania.Services;
using Lorrania.Services.WorkOrders.Service;
using Lorrania.Resources;
using Lorrania.Client.Dictionary;

namespace Lorrania.WorkOrders.Scheduling
{
    /// <summary>
    /// Interaction logic for ScheduleResourceExceptionEditWindow.xaml
    /// </summary>
    public partial class ScheduleResourceExceptionEditWindow : LorraniaMaintenanceDialogUserControl
    {
        /// <summary>
        /// Default dialog size values, kept as public static fields so callers can read them
        /// without an instance.
        /// </summary>
        public static int WINDOW_WIDTH = 400;
        public static int WINDOW_HEIGHT = 175;

        /// <summary>
        /// Typed view over WorkingData; it yields null whenever WorkingData holds something other
        /// than a ScheduleResourceException.
        /// </summary>
        public ScheduleResourceException ScheduleResourceException
        {
            get { return WorkingData as ScheduleResourceException; }
            set { WorkingData = value; }
        }
        /// <summary>
        /// Owner given to the create-mode constructor; CreateNew copies it onto the new exception,
        /// and in edit mode it stays null.
        /// </summary>
        public ScheduleResource ScheduleResource { get; set; }

        private IScheduleResourceExceptionManager _scheduleResourceExceptionManager = ManagerFactory.GetInstance().GetManager<IScheduleResourceExceptionManager>();
        private IScheduleResourceManager _scheduleResourceManager = ManagerFactory.GetInstance().GetManager<IScheduleResourceManager>();

        /// <summary>
        /// Edit mode: the existing record is handed over as EditData before InitializeComponent
        /// runs.
        /// </summary>
        public ScheduleResourceExceptionEditWindow(ScheduleResourceException scheduleResourceException)
        {
            EditData = scheduleResourceException;
            InitializeComponent();
        }

        /// <summary>
        /// Create mode: only the owning resource is stored, and the exception itself is built later
        /// by CreateNew.
        /// </summary>
        public ScheduleResourceExceptionEditWindow(ScheduleResource scheduleResource)
        {
            ScheduleResource = scheduleResource;
            InitializeComponent();
        }

        #region Base Methods

        /// <summary>
        /// Create a new ScheduleResourceException
        /// </summary>
        protected override void CreateNew()
        {
            // Each new exception starts at the current date and time with the Unavailable type, so
            // the dialog opens with a valid date and type already filled in.
            ScheduleResourceException = new ScheduleResourceException();            
            ScheduleResourceException.ExceptionDate = System.DateTime.Now;
            ScheduleResourceException.ScheduleResourceExceptionType = ScheduleResourceExceptionType.Unavailable;
            ScheduleResourceException.ScheduleResource = this.ScheduleResource;

            base.CreateNew();          
        }

        public override void Initialize()
        {
            //Allow delete function when the display data is existing record.
            if ((ScheduleResourceException == null) || (ScheduleResourceException.IsNew))
            {
                // New or missing records have nothing to delete, so the button is hidden rather
                // than disabled.
                deleteButton.Visibility = Visibility.Hidden;
            }

            base.Initialize();

            // Every property change raised by the entity from here on flips IsChanged and lets the
            // base class update its edit state.
            ScheduleResourceException.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(ScheduleResourceException_PropertyChanged);
        }

        void ScheduleResourceException_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            ScheduleResourceException.IsChanged = true;
            base.ChangeEditStatus();
        }

        protected override void LoadControlsData()
        {

            base.LoadControlsData();
            LoadTypeComboBox();

        }

        private void LoadTypeComboBox()
        {
             //Show waiting cursor before load the combo box data.
            base.IsProcessing = true;
           

            //Clear and reload the combo box data
            TypeComboBox.ItemsSource = null;
            // Entries are key/value pairs: the grid shows Value, and the bound SelectedValue
            // carries Key, the enum value.
            TypeComboBox.ItemsSource = ScheduleResourceExceptionTypeDictionary.ScheduleResourceTypeList;
            TypeComboBox.DisplayMemberPath = "Value";
            TypeComboBox.SelectedValuePath = "Key";
            // Unavailable is preselected, matching the default that CreateNew assigns.
            TypeComboBox.SelectedValue = ScheduleResourceExceptionType.Unavailable;

            base.IsProcessing = false;
            
        }

        /// <summary>
        /// Reloads a fresh copy by Id from the manager; it returns null when the given entity is
        /// not a ScheduleResourceException or no manager was obtained.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase result = null;
            ScheduleResourceException scheduleResourceExceptionExistData = existData as ScheduleResourceException;
            if (scheduleResourceExceptionExistData != null && _scheduleResourceExceptionManager != null)
            {               
                result = _scheduleResourceExceptionManager.FindById(scheduleResourceExceptionExistData.Id);
            }

            return result;
        }

        protected override void SetBinding()
        {
            // The paths name entity properties and resolve against the control's data context.
            DescriptionTextBox.SetBinding(TextBox.TextProperty, "Description");
            TypeComboBox.SetBinding(ComboBox.SelectedValueProperty, "ScheduleResourceExceptionType");
            StartDatePicker.SetBinding(LorraniaDateTimePicker.ValueProperty, "ExceptionDate");
            DurationTextBox.SetBinding(TextBox.TextProperty, "DurationHours");
        }

        protected override void SetMainButtonsStatus()
        {
            if (base.IsEdit)
            {
                // A null ModifyPrivilege counts as no permission, so save is enabled only when it
                // is explicitly true.
                saveButton.IsEnabled = base.MaintenancePermission.ModifyPrivilege ?? false;
            }
            else
            {
                saveButton.IsEnabled = false;
            }
        }

        /// <summary>
        /// Checks run in order and stop at the first failure, which shows a localized message and
        /// moves focus to the offending control.
        /// </summary>
        protected override bool ValidateSaveData()
        {
            if (DescriptionTextBox.Text.Length == 0)
            {
                 UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DescriptionBlankValidationDialogMessage"));
                 DescriptionTextBox.Focus();
                 return false;
            }

            if(StartDatePicker.Value == null)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("ScheduleResourceExceptionEditWindow", "MissingStartDateMessage"));
                StartDatePicker.Focus();
                return false;
            }

            // Zero hours passes and only negative or empty values fail; for example, 0 is
            // accepted, while -0.5 shows InvalidDurationMessage.
            if(DurationTextBox.Value == null || (decimal?)DurationTextBox.Value < 0)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("ScheduleResourceExceptionEditWindow", "InvalidDurationMessage"));
                DurationTextBox.Focus();
                return false;
            }

            return true;
        }

        protected override bool SaveData()
        {
            // The processing flag is cleared on both the success and failure paths, so the waiting
            // state never outlasts the call.
            this.IsProcessing = true;

            try
            {
                _scheduleResourceExceptionManager.Save(ScheduleResourceException);
                // Leaving edit mode after a successful save also disables the save button through
                // SetMainButtonsStatus.
                IsEdit = false;
            }
            catch (Exception ex)
            {
                // The full exception text is passed into the localized message so the error
                // details reach the user.
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", ex.ToString()));
                this.IsProcessing = false;
                return false;
            }

            this.IsProcessing = false;
            return true;
        }

        /// <summary>
        /// Returns true only when an existing record was deleted; a null or new record returns
        /// false silently, and a failed delete shows a message before returning false.
        /// </summary>
        protected override bool DeleteData()
        {
            try
            {
                if ((ScheduleResourceException != null) && (!ScheduleResourceException.IsNew))
                {
                    _scheduleResourceExceptionManager.Delete(ScheduleResourceException);

                    return true;
                }
            }
            catch
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage"));               

            }
            return false; 
        }

        #endregion
    }
}

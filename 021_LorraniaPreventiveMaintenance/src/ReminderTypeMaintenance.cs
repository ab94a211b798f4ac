namespace Lorrania.PreventiveMaintenance
{
    #region Using Framework Directives

	using Lorrania.Resources;
    using Lorrania.Client.Controls;
	using System;
	using System.ComponentModel;
	using System.Windows;
	using System.Windows.Controls;
	using System.Collections.Generic;
    using Lorrania.Client.UIManager;
    using Lorrania.BusinessObjects;
    using Lorrania.Controls;
    using Lorrania.Services.Maintenance.Service;

    #endregion

    /// <summary>
    /// Interaction logic for ReminderTypeMaintenance.xaml
    /// </summary>
    public partial class ReminderTypeMaintenance : LorraniaMaintenanceWindowUserControl
    {
        #region Private Members

        private IReminderTypeManager _reminderTypeManager;

        #endregion

        #region Public Properties

        /// <summary>
        /// Get or set the bind object of page.
        /// </summary>
        private ReminderType ReminderType
        {
            get { return WorkingData as ReminderType; }
            set { this.WorkingData = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Default Constructor
        /// </summary>
        public ReminderTypeMaintenance()
        {
            InitializeComponent();
        }

        #endregion

        #region Methods
        /// <summary>
        /// Custom Initialize function for this user control.
        /// </summary>
        public override void Initialize()
        {
            _reminderTypeManager = Lorrania.Services.ManagerFactory.GetInstance().GetManager<IReminderTypeManager>();

            MaintenanceModuleCode = "808";
            MaintenanceModulePermissionCode = "808001";

            // This is very important: tell the base user control to use reminder type list control.
            this.MainListControl = reminderTypeListListView;

            // Call base Initialize() method
            base.Initialize();
        }

        /// <summary>
        /// Load data of main list control.
        /// </summary>
        protected override void LoadMainListControlData()
        {
            // Make sure manager and main list control are existing
            if (_reminderTypeManager != null && this.MainListControl != null)
            {
                // Set IsProcessing flag to true
                this.IsProcessing = true;

                // Load all data interactions into user control
                Client.Util.GenericUtil<ReminderType>.LoadListViewCachedData(Lorrania.Services.Cache.CachedData.ReminderTypeList, this.MainListControl as LorraniaListView);
                this.reminderTypeListListView.Items.SortDescriptions.Add(new SortDescription("Code", ListSortDirection.Ascending));

                // Set IsProcessing flag to false
                this.IsProcessing = false;
                
                base.LoadMainListControlData();
            }
        }

        /// <summary>
        /// Custom setup and find controls for main list control
        /// </summary>
        protected override void SetupMainListControl()
        {

            GridView gv = new GridView();
            gv.AllowsColumnReorder = true;
            gv.Columns.Clear();

            System.Windows.Controls.GridViewColumn column = Client.Setup.Setup.AddListViewTextColumn(
                                                            ColumnMode.ClipLongText,
                                                            LorraniaGUILanguage.GetGUIText("Common", "Code"),
                                                            TextAlignment.Center,
                                                            "Code",
                                                            TextAlignment.Left,
                                                            null, 
                                                            double.NaN
                                                            );
            gv.Columns.Insert(0, column);

            column = Client.Setup.Setup.AddListViewTextColumn(
                                                            ColumnMode.ClipLongText,
                                                            LorraniaGUILanguage.GetGUIText("Common", "Description"),
                                                            TextAlignment.Center,
                                                            "Description",
                                                            TextAlignment.Left,
                                                            null,
                                                            double.NaN
                                                            );

            gv.Columns.Insert(1, column);

            // Apply custom GridView to List View control
            this.reminderTypeListListView.View = gv;
        }

        /// <summary>
        /// Create new data. SetupControlsForCreateNew() will be called to setup new data successfully.
        /// </summary>
        protected override void CreateData()
        {
            // Create new instance of ReminderType and assign to workingData property.
            // Note: WorkingData is BusinessEntityBase instance.
            this.ReminderType = new ReminderType();
        }

        /// <summary>
        /// Setup binding for controls
        /// </summary>
        protected override void SetBinding()
        {
            // SetBinding
            this.codeTextBox.SetBinding(TextBox.TextProperty, "Code");
            this.descriptionTextBox.SetBinding(TextBox.TextProperty, "Description");
            this.displayTextBox.SetBinding(TextBox.TextProperty, "Name");
            this.notesTextBox.SetBinding(TextBox.TextProperty, "Notes");
        }

        /// <summary>
        /// Set the status of data-entered controls.
        /// </summary>
        protected override void SetControlsStatus()
        {
            // Get access right privileges
            if (MaintenancePermission.AccessPrivilege == null || MaintenancePermission.AccessPrivilege == false)
            {
                CloseWindow();
                return;
            }
            // - IsNew
            if (IsNew)
            {
                // Add privillege
                this.codeTextBox.IsEnabled = (this.MaintenancePermission.AddPrivilege != null && (bool)this.MaintenancePermission.AddPrivilege) ? true : false;
                this.descriptionTextBox.IsEnabled = (this.MaintenancePermission.AddPrivilege != null && (bool)this.MaintenancePermission.AddPrivilege) ? true : false;
                this.displayTextBox.IsEnabled = (this.MaintenancePermission.AddPrivilege != null && (bool)this.MaintenancePermission.AddPrivilege) ? true : false;
                this.notesTextBox.IsEnabled = (this.MaintenancePermission.AddPrivilege != null && (bool)this.MaintenancePermission.AddPrivilege) ? true : false;
            }
            else
            {
                // Modify privillege
                this.codeTextBox.IsEnabled = (this.MaintenancePermission.ModifyPrivilege != null && (bool)this.MaintenancePermission.ModifyPrivilege) ? true : false;
                this.descriptionTextBox.IsEnabled = (this.MaintenancePermission.ModifyPrivilege != null && (bool)this.MaintenancePermission.ModifyPrivilege) ? true : false;
                this.displayTextBox.IsEnabled = (this.MaintenancePermission.ModifyPrivilege != null && (bool)this.MaintenancePermission.ModifyPrivilege) ? true : false;
                this.notesTextBox.IsEnabled = (this.MaintenancePermission.ModifyPrivilege != null && (bool)this.MaintenancePermission.ModifyPrivilege) ? true : false;
            }
        }

        /// <summary>
        /// Set the status of main buttons (New, Save, Delete and Reset).
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            if (IsNew)
            {
                this.newButton.IsEnabled = false;

                if (!IsEdit)
                {
                    this.saveButton.IsEnabled = false;
                    this.resetButton.IsEnabled = false;
                }
                else
                {
                    this.saveButton.IsEnabled = (this.MaintenancePermission.AddPrivilege != null && (bool)this.MaintenancePermission.AddPrivilege) ? true : false;
                    this.resetButton.IsEnabled = (this.MaintenancePermission.AddPrivilege != null && (bool)this.MaintenancePermission.AddPrivilege) ? true : false;
                }

                this.deleteButton.IsEnabled = false;
            }
            else
            {
                // Add privillege
                this.newButton.IsEnabled = (this.MaintenancePermission.AddPrivilege != null && (bool)this.MaintenancePermission.AddPrivilege) ? true : false;

                if (!IsEdit)
                {
                    this.saveButton.IsEnabled = false;
                    this.resetButton.IsEnabled = false;
                }
                else
                {
                    this.saveButton.IsEnabled = (this.MaintenancePermission.ModifyPrivilege != null && (bool)this.MaintenancePermission.ModifyPrivilege) ? true : false;
                    this.resetButton.IsEnabled = (this.MaintenancePermission.ModifyPrivilege != null && (bool)this.MaintenancePermission.ModifyPrivilege) ? true : false;
                }

                this.deleteButton.IsEnabled = (this.MaintenancePermission.DeletePrivilege != null && (bool)this.MaintenancePermission.DeletePrivilege) ? true : false;
            }
        }

        /// <summary>
        /// Setup some control status for new data case.
        /// </summary>
        protected override void SetupControlsForCreateNew()
        {
            // Set focus to Code textbox
            this.codeTextBox.Focus();

            // Call base method
            base.SetupControlsForCreateNew();
        }

        /// <summary>
        /// Verify data before save.
        /// </summary>
        protected override bool ValidateSaveData()
        {
            // Default is true
            return true;
        }

        /// <summary>
        /// Get entity that updated lastest.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase latestData = null;

            BusinessObjects.ReminderType Customer = existData as BusinessObjects.ReminderType;
            if (Customer != null && _reminderTypeManager != null)
            {
                latestData = _reminderTypeManager.FindById(Customer.Id);
            }

            return latestData;
        }

        /// <summary>
        /// Setup some control status for open exist data case.
        /// </summary>
        protected override void SetupControlsForOpenExist()
        {
            // Set focus to Code textbox
            this.codeTextBox.Focus();

            // Call base method
            base.SetupControlsForOpenExist();
        }

        /// <summary>
        /// Save default function on Maintenance window.
        /// </summary>
        protected override bool SaveData()
        {
            if (ReminderType != null && _reminderTypeManager != null)
            {
                // Set IsProcessing flag to true
                this.IsProcessing = true;
                
                try
                {
                    _reminderTypeManager.Save(ReminderType);
                    IsEdit = false;
                }
                catch (Exception ex)
                {
                    Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", ex.ToString()));
                    this.IsProcessing = false;
                    return false;
                }

                // Reset IsProcessing flag to false.
                this.IsProcessing = false;
            }

            // Return result
            return true;
        }

        /// <summary>
        /// Delete default function on Maintenance window.
        /// </summary>
        protected override bool DeleteData()
        {
            if (ReminderType != null && _reminderTypeManager != null)
            {
                // Set IsProcessing flag to true
                this.IsProcessing = true;

                try
                {
                    _reminderTypeManager.Delete(ReminderType);
                    IsEdit = false;
                }
                catch (Exception ex)
                {
                    Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage", ex.ToString()));
                    this.IsProcessing = false;
                    return false;
                }

                // Reset IsProcessing flag to false.
                this.IsProcessing = false;
            }

            // Return result
            return true;
        }

        #endregion
    }
}

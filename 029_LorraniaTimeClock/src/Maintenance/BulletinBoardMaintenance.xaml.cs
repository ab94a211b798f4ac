/*
 * Maintenance screen for bulletin messages. Initialize gets the manager from the factory and makes
 * the list view the main list before the base setup runs. The department, payroll-cycle and shift
 * combos and the message list are all filled from cached lists and sorted by Name. GetData decides
 * which record becomes the working data, and that record is reached through the BulletinMessage
 * property. Save and delete go through the manager; afterwards the cached message list is
 * reloaded, because the list view is filled from that cache. Button states follow the add, modify
 * and delete flags of MaintenancePermission.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Lorrania.BusinessObjects;
using Lorrania.Client;
using Lorrania.Client.Controls;
using Lorrania.Client.Setup;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.TimeClock.Service;

namespace Lorrania.TimeClock.Maintenance
{
    /// <summary>
    /// Interaction logic for BulletinMessageMaintenance.xaml
    /// </summary>
    public partial class BulletinMessageMaintenance : LorraniaMaintenanceWindowUserControl
    {
        public const int MAX_DAYS_IN_MONTH = 31;

        private IBulletinMessageManager _bulletinMessageManager;

        /// <summary>
        /// Typed view of the base class's WorkingData. Because it uses `as`, it yields null when
        /// the working data is not a BulletinMessage, and the save and delete paths skip their work
        /// in that case.
        /// </summary>
        private BulletinMessage BulletinMessage
        {
            get { return WorkingData as BulletinMessage; }
            set { WorkingData = value; }
        }

        public BulletinMessageMaintenance()
        {
            InitializeComponent();
        }

        public override void Initialize()
        {
            // The manager and MainListControl are set before base.Initialize. The data methods
            // below check both for null and do nothing while either is unset.
            this._bulletinMessageManager = ManagerFactory.GetInstance().GetManager<IBulletinMessageManager>();
            this.MainListControl = bulletinBoardListView;
            
            base.Initialize();
        }

        #region Data

        protected override void LoadControlsData()
        {
            this.LoadDepartmentCombo();
            this.LoadPayrollCycleCombo();
            this.LoadShiftCombo();

            base.LoadControlsData();
        }

        private void LoadDepartmentCombo()
        {
            // IsProcessing is raised around the combo fill and cleared once the items and sort are
            // in place.
            this.IsProcessing = true;
            // Items come from the department list cached for the current division, not from a
            // fresh query.
            GenericUtil<Department>.LoadComboBoxCachedData(CachedData.DepartmentFromCurrentDivisionList, this.departmentComboBox.ComboBox);
            this.departmentComboBox.DisplayMemberPath = "Name";
            // This sorts the combo's view by Name ascending, whatever order the cache holds. Name
            // is also the displayed member.
            departmentComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            this.IsProcessing = false;
        }

        private void LoadPayrollCycleCombo()
        {
            this.IsProcessing = true;
            GenericUtil<PayrollCycle>.LoadComboBoxCachedData(CachedData.PayrollCycleList, this.payrollCycleComboBox.ComboBox);
            this.payrollCycleComboBox.DisplayMemberPath = "Name";
            payrollCycleComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            this.IsProcessing = false;
        }

        private void LoadShiftCombo()
        {
            this.IsProcessing = true;
            GenericUtil<Shift>.LoadComboBoxCachedData(CachedData.ShiftList, this.shiftComboBox.ComboBox);
            this.shiftComboBox.DisplayMemberPath = "Name";
            shiftComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            this.IsProcessing = false;
        }

        /// <summary>
        /// A new record is returned as it is, since it has nothing stored to reload. An existing
        /// one is fetched again by Id, so editing starts from its stored state; for example, a
        /// selected message with Id 7 becomes FindById(7). The method returns null when existData
        /// is not a BulletinMessage, or when it is an existing record and no manager is available.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase data = null;

            BulletinMessage obj = existData as BulletinMessage;
            if (obj != null)
            {
                if (obj.IsNew)
                {
                    UserDivision userDivision = new UserDivision();
                    userDivision.CopyIncludeChildrenFrom(obj);
                    data = obj;
                }
                else
                {
                    if (_bulletinMessageManager != null)
                    {
                        data = _bulletinMessageManager.FindById(obj.Id);
                    }
                }
            }
            return data;
        }

        protected override void CreateData()
        {
            // A blank BulletinMessage becomes the working data through the property's setter.
            this.BulletinMessage = new BulletinMessage();
        }

        protected override void LoadMainListControlData()
        {
            if (_bulletinMessageManager != null)
            {
                if (null != MainListControl)
                {
                    this.IsProcessing = true;
                    // The list is filled from the cached bulletin message list, not from the
                    // manager, so it shows whatever the cache last loaded. EndSaveData and
                    // EndDeleteData reload that cache.
                    GenericUtil<BulletinMessage>.LoadListViewCachedData(CachedData.BulletinMessageList, bulletinBoardListView);
                    this.bulletinBoardListView.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
                    this.IsProcessing = false;
                    base.LoadMainListControlData();
                }
            }
        }
        #endregion

        #region List View

        protected override void SetupMainListControl()
        {
			// The grid view has a single reorderable Name column inserted at index 0. Its header
			// text comes from the "Common"/"Name" GUI language entry.
			GridView gridView = new GridView();
			gridView.AllowsColumnReorder = true;
			gridView.Columns.Clear();
			GridViewColumn gridViewColumn;
			gridViewColumn = Lorrania.Client.Setup.Setup.AddListViewTextColumn(Lorrania.Controls.ColumnMode.FillBestFitWidth, LorraniaGUILanguage.GetGUIText("Common", "Name"), TextAlignment.Left,
				"Name", TextAlignment.Left, null, double.NaN);
			gridView.Columns.Insert(0, gridViewColumn);

            this.bulletinBoardListView.View = gridView;
        }
        #endregion

        #region Control's Database Bindings
       
        protected override void SetBinding()
        {
        }
        #endregion

        #region Control's Light Bindings

        protected override void SetControlsStatus()
        {
            // Anything other than an explicit true for AccessPrivilege closes the window and skips
            // any further status setup.
            if (MaintenancePermission.AccessPrivilege != true)
            {
                this.CloseWindow();
                return;
            }
        }

        /// <summary>
        /// For a new record, New and Delete are always off, and Save and Reset depend on
        /// AddPrivilege while editing. For an existing record, New follows AddPrivilege, Delete
        /// follows DeletePrivilege, and Save and Reset follow ModifyPrivilege while editing. For
        /// example, an existing unedited message with DeletePrivilege true leaves Save and Reset
        /// off and Delete on.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            if (IsNew)
            {
                this.newButton.IsEnabled = false;
                if (IsEdit)
                {
                    this.saveButton.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    this.resetButton.IsEnabled = MaintenancePermission.AddPrivilege == true;
                }
                else
                {
                    this.saveButton.IsEnabled = false;
                    this.resetButton.IsEnabled = false;
                }
                this.deleteButton.IsEnabled = false;
            }
            else
            {
                this.newButton.IsEnabled = (MaintenancePermission.AddPrivilege == true);
                if (IsEdit)
                {
                    this.saveButton.IsEnabled = (MaintenancePermission.ModifyPrivilege == true);
                    this.resetButton.IsEnabled = (MaintenancePermission.ModifyPrivilege == true);
                }
                else
                {
                    this.saveButton.IsEnabled = false;
                    this.resetButton.IsEnabled = false;
                }
                this.deleteButton.IsEnabled = (MaintenancePermission.DeletePrivilege == true);
            }
        }
        protected override void SetupControlsForCreateNew()
        {
            base.SetupControlsForCreateNew();
        }

        protected override void SetupControlsForOpenExist()
        {
            base.SetupControlsForOpenExist();
        }
        #endregion

        #region Control's Event Handlers
        private bool ValidateSaveData()
        {
            return true;
        }

        private bool SaveData()
        {
            // The method returns true without saving when there is no working message or no
            // manager, so true does not prove a save happened.
            if (null != BulletinMessage && null != _bulletinMessageManager)
            {
                this.IsProcessing = true;

                try
                {
                    this._bulletinMessageManager.Save(BulletinMessage);
                    // Clearing IsEdit after a successful save takes the screen out of edit mode.
                    // It is skipped on failure, so the edits stay pending.
                    this.IsEdit = false;
                }
                catch (Exception ex)
                {
                    // The full exception text is inserted into the localized error message.
                    // IsProcessing is reset here because this path returns early.
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common",
                        "UnableSaveDataErrorDialogMessage", new string[] { ex.ToString() }));
                    this.IsProcessing = false;

                    return false;
                }
                this.IsProcessing = false;
            }

            return true;
        }

        protected override void EndSaveData()
        {
            // The cache is reloaded before the base handling continues, so later list loads read
            // the saved state.
            CachedData.LoadBulletinMessageList();

            base.EndSaveData();
        }

        protected override bool DeleteData()
        {
            // This follows the same pattern as SaveData: it returns true with nothing deleted when
            // the message or manager is missing, and false after showing the error when Delete
            // throws.
            if (null != BulletinMessage && null != _bulletinMessageManager)
            {
                this.IsProcessing = true;
                try
                {
                    _bulletinMessageManager.Delete(BulletinMessage);
                    this.IsEdit = false;
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common",
                        "UnableDeleteDataErrorDialogMessage", new string[] { ex.ToString() }));
                    this.IsProcessing = false;

                    return false;
                }
                this.IsProcessing = false;
            }
            return true;
        }

        protected override void EndDeleteData()
        {
            // The cache is reloaded so the deleted message no longer appears when the list is next
            // filled from it.
            CachedData.LoadBulletinMessageList();

            base.EndDeleteData();
        }

        private void DepartmentComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        private void ShiftComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        private void PayrollComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }
        #endregion
    }
}

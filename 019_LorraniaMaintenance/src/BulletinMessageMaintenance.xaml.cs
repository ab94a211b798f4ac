using System;
using System.Collections.Generic;
using System.Windows.Controls;

using Lorrania.BusinessObjects;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.TimeClock.Service;

namespace Lorrania.Maintenance
{
	/// <summary>
	/// Interaction logic for BulletinMessageMaintenance.xaml
	/// </summary>
	public partial class BulletinMessageMaintenance
	{
        private BulletinMessage BulletinMessage
        {
            get { return (WorkingData as BulletinMessage); }
            set { WorkingData = value; }
        }

        private IBulletinMessageManager _bulletinMessageManager;

        /// <summary>
		/// Normal constructor
		/// </summary>
		public BulletinMessageMaintenance()
		{
			InitializeComponent();
		}

		#region Initialize

		/// <summary>
		/// Initialize overrided function
		/// Initialize form variables and GUI
		/// </summary>
		public override void Initialize()
		{
            _bulletinMessageManager = ManagerFactory.GetInstance().GetManager<IBulletinMessageManager>();

			MaintenanceModuleCode = "050";
			MaintenanceModulePermissionCode = "050001";
            MainListControl = bulletinMessageListListView;

            companyRadio.IsChecked = true;

            SetupGUIControls();

			//finish initialize, must be last row call
			base.Initialize();
		}

		/// <summary>
		/// Load controls data.
		/// </summary>
		protected override void LoadControlsData()
		{
            LoadDepartmentComboBoxData();
            LoadUserComboBoxData();

			//finish load, must be last row call
			base.LoadControlsData();
		}

		/// <summary>
		/// Load Department ComboBox Data.
		/// </summary>
		private void LoadDepartmentComboBoxData()
		{
			IsProcessing = true;

            GenericUtil<Department>.LoadComboBoxCachedData(CachedData.DepartmentFromCurrentDivisionList, new ComboBox[] { departmentComboBox.ComboBox });

            //sort
            departmentComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Name", System.ComponentModel.ListSortDirection.Ascending));

            //display 
            departmentComboBox.DisplayMemberPath = "Name";

			IsProcessing = false;
		}

        /// <summary>
		/// Load User ComboBox Data.
		/// </summary>
		private void LoadUserComboBoxData()
		{
			IsProcessing = true;

            GenericUtil<User>.LoadComboBoxCachedData(CachedData.UserList, new ComboBox[] { userComboBox.ComboBox });

            //sort
            userComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("FullName", System.ComponentModel.ListSortDirection.Ascending));

            //display
            userComboBox.DisplayMemberPath = "FullName";
                        
			IsProcessing = false;
		}
		#endregion

		#region Main List Control

		/// <summary>
		/// Setup MainListControl
		/// Must be invoke after LoadControlsData
		/// </summary>
		protected override void SetupMainListControl()
		{
			//setup listview column
			var bulletinMessageColumnGridView = new GridView { AllowsColumnReorder = true };
            bulletinMessageColumnGridView.Columns.Clear();

            var listViewTextColumn  = Client.Setup.Setup.AddListViewTextColumn(ColumnMode.Default, LorraniaGUILanguage.GetGUIText("Common", "Message"), System.Windows.TextAlignment.Center, "ShortenMessage", System.Windows.TextAlignment.Left);
            bulletinMessageColumnGridView.Columns.Insert(0, listViewTextColumn);
            int columnNumber = 1;

            if (departmentRadio.IsChecked == true)
            {
                listViewTextColumn = Client.Setup.Setup.AddListViewTextColumn(ColumnMode.Default, LorraniaGUILanguage.GetGUIText("Kiosk", "DepartmentGridLabel"), System.Windows.TextAlignment.Center, "Department.Name", System.Windows.TextAlignment.Left);
                bulletinMessageColumnGridView.Columns.Insert(columnNumber, listViewTextColumn);
                columnNumber  += 1;
            }
            else
            {
                if (userRadio.IsChecked == true)
                {
                    listViewTextColumn = Client.Setup.Setup.AddListViewTextColumn(ColumnMode.Default, LorraniaGUILanguage.GetGUIText("Kiosk", "UserGridLabel"), System.Windows.TextAlignment.Center, "User.FullName", System.Windows.TextAlignment.Left);
                    bulletinMessageColumnGridView.Columns.Insert(columnNumber, listViewTextColumn);
                    columnNumber += 1;
                }
            }

            listViewTextColumn = Client.Setup.Setup.AddListViewTextColumn(ColumnMode.Default, LorraniaGUILanguage.GetGUIText("Kiosk", "PostedDateGridLabel"), System.Windows.TextAlignment.Center, "PostedDate", System.Windows.TextAlignment.Left);
            bulletinMessageColumnGridView.Columns.Insert(columnNumber, listViewTextColumn);
            columnNumber += 1;

            listViewTextColumn = Client.Setup.Setup.AddListViewTextColumn(ColumnMode.Default, LorraniaGUILanguage.GetGUIText("Kiosk", "EndDateGridLabel"), System.Windows.TextAlignment.Center, "EndDate", System.Windows.TextAlignment.Left);
            bulletinMessageColumnGridView.Columns.Insert(columnNumber, listViewTextColumn);

            bulletinMessageListListView.View = bulletinMessageColumnGridView;
		}

		#endregion

		#region Binding
		/// <summary>
		/// Set control data binding.
		/// </summary>
		protected override void SetBinding()
		{
			//combobox
            //department relation
            this.departmentComboBox.ComboBox.SetBinding(ComboBox.SelectedItemProperty, "Department");

            //user relation
            this.userComboBox.ComboBox.SetBinding(ComboBox.SelectedItemProperty, "User");
            
            this.postedDateDatePicker.Value = this.BulletinMessage.PostedDate;

            this.endDateDatePicker.Value = this.BulletinMessage.EndDate;

            //text
            this.messageTextBox.SetBinding(TextBox.TextProperty, "Message");
		}
		#endregion

		#region Checking
		/// <summary>
		/// Determine whether GUI controls are in initialization mode to set button status.
		/// </summary>
		protected override void SetMainButtonsStatus()
		{
			if (IsNew)
			{
				newButton.IsEnabled = false;

				//Enable save & reset button if users make any changes.
				if (IsEdit)
				{
					saveButton.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);
					resetButton.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);

				}
				else
				{
					saveButton.IsEnabled = false;
					resetButton.IsEnabled = false;
				}

				//New alayws disable delete button
				deleteButton.IsEnabled = false;
			}
			else
			{
				newButton.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);

				//Enable save & reset button if users make any changes.
				if (IsEdit)
				{
					saveButton.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);
					resetButton.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);
				}
				else
				{
					saveButton.IsEnabled = false;
					resetButton.IsEnabled = false;
				}

				deleteButton.IsEnabled = (this.MaintenancePermission.DeletePrivilege == true);
			}
		}
		#endregion

		#region Data Management
		/// <summary>
		/// Retrieve data from persistence layer.
		/// </summary>
		/// <param name="existData">existed data entity</param>
		/// <returns>data entity</returns>
		protected override BusinessEntityBase GetData(BusinessEntityBase existData)
		{
			BusinessEntityBase data = null;

            var existBulletinMessage = existData as BulletinMessage;

            if ((existBulletinMessage != null) && (_bulletinMessageManager != null))
			{
                data = _bulletinMessageManager.FindById(existBulletinMessage.Id);
			}

			return data;
		}

		/// <summary>
		/// Create data.
		/// </summary>
        protected override void CreateData()
        {
            BulletinMessage = new BulletinMessage();
            DateTime dateTimeNow = DateTime.Today;

            BulletinMessage.PostedDate = dateTimeNow;
            BulletinMessage.EndDate = dateTimeNow;
		}

		/// <summary>
		/// Before saving to persistence layer, correct some business property
		/// </summary>
		protected override void CorrectSaveData()
		{
			IsProcessing = true;
            BulletinMessage.PostedDate = this.postedDateDatePicker.Value;
            BulletinMessage.EndDate = this.endDateDatePicker.Value;
			IsProcessing = false;
		}

		/// <summary>
		/// Save data and return result.
		/// </summary>
		/// <returns>true if success; false if error</returns>
		protected override bool SaveData()
		{
			if ((BulletinMessage != null) && (_bulletinMessageManager != null))
			{
				IsProcessing = true;
				try
				{
					//Save data to persistence layer
					_bulletinMessageManager.Save(BulletinMessage);

					IsEdit = false;
				}
				catch (System.Exception ex)
				{
					UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", new string[] { ex.ToString() }));
					IsProcessing = false;
					return false;
				}
				IsProcessing = false;
			}

			return true;
		}

		/// <summary>
		/// End of save data. Show messages, reload data and enable/disable GUI controls
		/// </summary>
		protected override void EndSaveData()
		{
			//finish save, must be last row call
			base.EndSaveData();
		}

		/// <summary>
		/// Delete data id.
		/// </summary>
		/// <returns>true is success, false if error</returns>
		protected override bool DeleteData()
		{
			if ((BulletinMessage != null) && (_bulletinMessageManager != null))
			{
				IsProcessing = true;
				try
				{
					//delete from persistence layer
					BulletinMessage bufferEntity = BulletinMessage;
					_bulletinMessageManager.Delete(bufferEntity);

					IsEdit = false;
				}
				catch (System.Exception ex)
				{
					UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage", new string[] { ex.ToString() }));
					IsProcessing = false;
					return false;
				}
				IsProcessing = false;
			}

			return true;
		}

		/// <summary>
		/// End of delete data action. Show messages, reload data and enable/disable GUI controls
		/// </summary>
		protected override void EndDeleteData()
		{
			//finish delete, must be last row call
			base.EndDeleteData();
		}

        private void SetupGUIControls()
        {
            if (companyRadio.IsChecked == true)
            {
                // ComboBoxes are not visible
                this.rowDepartment.Height = new System.Windows.GridLength(0);
                this.rowUser.Height = new System.Windows.GridLength(0);
                this.userComboBox.ComboBox.SelectedIndex = -1;
                this.departmentComboBox.ComboBox.SelectedIndex = -1;
            }
            else
            {
                if (departmentRadio.IsChecked == true)
                {
                    // User ComboBox is not visible
                    this.rowDepartment.Height = new System.Windows.GridLength(30);
                    this.rowUser.Height = new System.Windows.GridLength(0);
                    this.userComboBox.ComboBox.SelectedIndex = -1;
                }
                else
                {
                    if (userRadio.IsChecked == true)
                    {
                        // Department ComboBox is not visible
                        this.rowDepartment.Height = new System.Windows.GridLength(0);
                        this.rowUser.Height = new System.Windows.GridLength(30);
                        this.departmentComboBox.ComboBox.SelectedIndex = -1;
                    }
                }
            }
        }

		/// <summary>
		/// Occur when a company, department or user radio button is clicked
		/// Must be invoke after LoadControlsData
		/// </summary>
		private void SearchRadio_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			base.Initialize();
			SetupGUIControls();
            SetupMainListControl();
            LoadMainListControlData();
		}
		#endregion
	}
}

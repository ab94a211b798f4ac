#region Using Directives

using System;
using System.Windows;
using System.Windows.Controls;

using Lorrania.BusinessObjects;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Client;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Controls.AdvControls;
using Lorrania.Resources;
using Lorrania.PreventiveMaintenance.Reports.Design;

#endregion

namespace Lorrania.PreventiveMaintenance
{
	/// <summary>
	/// Interaction logic for MachineTypeMaintenance.xaml
	/// </summary>
	public partial class MachineTypeMaintenance
	{
		#region Private Members

		private IMachineTypeManager _machineTypeManager;

		#endregion

		#region Private Properties

		private MachineType MachineType
		{
			set { WorkingData = value; }
			get { return WorkingData as MachineType; }
		}

		#endregion

		#region Constructor
		/// <summary>
		/// Constructor Method for MachineTypeMaintenance.
		/// </summary>
		public MachineTypeMaintenance()
		{
			// Needed to initialize all XAML Components
			this.InitializeComponent();
		}

		#endregion

		#region Abstract/Virtual Methods of LorraniaMaintenanceWindowUserControl

		/// <summary>
		/// Method to Initialize.
		/// </summary>
		public override void Initialize()
		{
			// Get instance of manager object.
			this._machineTypeManager = ManagerFactory.GetInstance().GetManager<IMachineTypeManager>();



			// Get Maintenance Module Code.
			this.MaintenanceModuleCode = "803";

			// Get Maintenance Module Permission Code.
			this.MaintenanceModulePermissionCode = "803001";

			// Get Report Group Code.
			this.ReportGroupCode = "025";

			// Set the MainListControl.
			this.MainListControl = this.machineTypeListListView;

			// Call base initialize.
			base.Initialize();
		}

		/// <summary>
		/// Method to load MainListControl data.
		/// </summary>
		protected override void LoadMainListControlData()
		{
			if (this._machineTypeManager != null)
			{
				if (this.MainListControl != null)
				{
					/// Set the initial grid as is processing.
					this.IsProcessing = true;

					// Load the ListView.
					GenericUtil<MachineType>.LoadListViewCachedData(CachedData.MachineTypeList, this.MainListControl as LorraniaListView);

					// Set the initial grid as not processing.
					this.IsProcessing = false;

					/// Continue the load.
					base.LoadMainListControlData();
				}
			}
		}

		/// <summary>
		/// Method to setup the MainListControl.
		/// </summary>
		protected override void SetupMainListControl()
		{
			// Define grid view.
			GridView theGridView = new GridView();
			theGridView.AllowsColumnReorder = true;
			theGridView.Columns.Clear();

			// Add Code Column.
			GridViewColumn theCodeColumn = Client.Setup.Setup.AddListViewTextColumn(
																					ColumnMode.String,
																					LorraniaGUILanguage.GetGUIText("Common", "Code"),
																					TextAlignment.Center,
																					"Code",
																					TextAlignment.Left,
																					null,
																					Double.NaN);
			theGridView.Columns.Insert(0, theCodeColumn);

			// Add Description Column.
			GridViewColumn theDescriptionColumn = Client.Setup.Setup.AddListViewTextColumn(
																					ColumnMode.String,
																					LorraniaGUILanguage.GetGUIText("Common", "Description"),
																					TextAlignment.Center,
																					"Description",
																					TextAlignment.Left,
																					null,
																					Double.NaN);
			theGridView.Columns.Insert(1, theDescriptionColumn);	// Insert column in index 1.

			// Sort ascending.
			this.machineTypeListListView.Sort("Description", System.ComponentModel.ListSortDirection.Ascending);

			// Set the new grid view.
			this.machineTypeListListView.View = theGridView;
		}

		/// <summary>
		/// Method to create new data.
		/// </summary>
		protected override void CreateData()
		{
			// Create a new machine type.
			this.MachineType = new MachineType();
		}

		/// <summary>
		/// Method to set Binding.
		/// </summary>
		protected override void SetBinding()
		{
			// Code.
			this.codeTextBox.TextBox.SetBinding(TextBox.TextProperty, "Code");

			// Description.
			this.descriptionTextBox.SetBinding(TextBox.TextProperty, "Description");

			// Notes.
			this.notesTextBox.SetBinding(TextBox.TextProperty, "Notes");
		}

		/// <summary>
		/// Method to handle some Controls.
		/// </summary>
		protected override void SetControlsStatus()
		{
			// Handle when Module Permission = Dont Have Access.
			if (this.MaintenancePermission.AccessPrivilege == false || this.MaintenancePermission.AccessPrivilege == null)
			{
				this.CloseWindow();
			}
			else
			{
				if (this.IsNew == true)
				{
					// New privilege.
					this.codeTextBox.IsEnabled = (this.MaintenancePermission.AddPrivilege == true) ? true : false;
					this.descriptionTextBox.IsEnabled = (this.MaintenancePermission.AddPrivilege == true) ? true : false;
					this.notesTextBox.IsEnabled = (this.MaintenancePermission.AddPrivilege == true) ? true : false;
				}
				else
				{
					// Open/Modify privilege.
					this.codeTextBox.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true) ? true : false;
					this.descriptionTextBox.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true) ? true : false;
					this.notesTextBox.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true) ? true : false;
				}
			}
		}

		/// <summary>
		/// Method to handle main buttons (new, save, delete, reset) status.
		/// </summary>
		protected override void SetMainButtonsStatus()
		{
			if (this.IsNew == true)
			{
				this.newButton.IsEnabled = false;

				/// if (IsNew == true and IsEdit == false), means just open - not doing anything - so you can't save or reset.
				if (this.IsEdit == false)
				{
					this.saveButton.IsEnabled = false;
					this.resetButton.IsEnabled = false;
				}
				else /// if (IsNew == true and IsEdit == true), means user has typed - so you can save or reset.
				{
					this.saveButton.IsEnabled = (this.MaintenancePermission.AddPrivilege == true) ? true : false;
					this.resetButton.IsEnabled = (this.MaintenancePermission.AddPrivilege == true) ? true : false;
				}

				/// if (IsNew == true), means delete button always disabled (because data not saved yet)
				this.deleteButton.IsEnabled = false;
			}
			else /// if (IsNew == false), means open a record.
			{
				this.newButton.IsEnabled = (this.MaintenancePermission.AddPrivilege == true) ? true : false;

				/// if (IsNew == false and IsEdit == false), means just open a record - so you can't save or reset.
				if (this.IsEdit == false)
				{
					this.saveButton.IsEnabled = false;
					this.resetButton.IsEnabled = false;
				}
				else /// if (IsNew == false and IsEdit == true), means user has typed - so you can save or reset.
				{
					this.saveButton.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true) ? true : false;
					this.resetButton.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true) ? true : false;
				}

				/// if (IsNew == false), means user have an unsaved or saved record is opened the, the delete button always enabled.
				this.deleteButton.IsEnabled = (this.MaintenancePermission.DeletePrivilege == true) ? true : false;
			}
		}

		#endregion

		#region Method For SetupControlsForCreateNew

		/// <summary>
		/// Method to setup control for create new.
		/// </summary>
		protected override void SetupControlsForCreateNew()
		{
			// Set focus to Code text box.
			this.codeTextBox.Focus();

			// Call base method.
			base.SetupControlsForCreateNew();
		}

		#endregion

		#region Method For SetupControlsForOpenExist

		/// <summary>
		/// Method to validate the data before saving.
		/// </summary>
		protected override bool ValidateSaveData()
		{
			/// if code is blank.
			if (this.codeTextBox.TextBox.Text.Trim() == String.Empty)
			{
				/// Show Error Message.
				Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "CodeBlankValidationDialogMessage"));

				// Focus on Code Textbox.
				this.codeTextBox.Focus();

				return false;
			}

			return true;
		}

		/// <summary>
		/// Method to Get Data.
		/// </summary>
		/// <param name="existData"></param>
		protected override BusinessEntityBase GetData(BusinessEntityBase existData)
		{
			BusinessEntityBase existingBusinessEntityBase = null;

			MachineType machineType = existData as MachineType;
			if ((this._machineTypeManager != null) && (machineType != null))
			{
				existingBusinessEntityBase = this._machineTypeManager.FindById(machineType.Id);
			}

			return existingBusinessEntityBase;
		}

		/// <summary>
		/// Method to Setup Controls For Open Exist.
		/// </summary>
		protected override void SetupControlsForOpenExist()
		{
			// Set focus to Code text box.
			this.codeTextBox.Focus();

			// Call base method.
			base.SetupControlsForOpenExist();
		}

		#endregion

		#region Method for Save

		/// <summary>
		/// Method to Save machine type.
		/// </summary>
		protected override bool SaveData()
		{
			if ((this.MachineType != null) && (this._machineTypeManager != null))
			{
				/// Set the initial grid as is processing.
				this.IsProcessing = true;

				try
				{
					// Save the machine type.
					this._machineTypeManager.Save(this.MachineType);

					/// Set IsEditing to false, means there is no changed when the data save.
					this.IsEdit = false;

				}
				catch (Exception exc)
				{
					/// Show Error Message.
					Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", exc.ToString()));

					/// Set the initial grid as not processing.
					this.IsProcessing = false;

					return false;
				}

				/// Set the initial grid as not processing.
				this.IsProcessing = false;
			}

			return true;
		}

		protected override void EndSaveData()
		{
			/// Load the machine type list cached data.
			CachedData.LoadMachineTypeList();

			/// Continue end save task.
			base.EndSaveData();
		}
		#endregion

		#region Method for Delete

		/// <summary>
		/// Method to Delete.
		/// </summary>
		protected override bool DeleteData()
		{
			/// If machine type is not null.
			if ((this.MachineType != null) && (this._machineTypeManager != null))
			{
				/// Set the initial grid as is processing.
				this.IsProcessing = true;

				try
				{
					// Delete the machine type.
					this._machineTypeManager.Delete(this.MachineType);

					/// Set IsEditing to false, means there is no changed when the data save.
					this.IsEdit = false;
				}
				catch (Exception exc)
				{
					/// Show Error Message.
					Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage", exc.ToString()));

					/// Set the initial grid as not processing.
					this.IsProcessing = false;

					return false;
				}

				/// Set the initial grid as not processing.
				this.IsProcessing = false;
			}

			return true;
		}

		/// <summary>
		/// Method to end of the delete for MachineType.
		/// </summary>
		protected override void EndDeleteData()
		{
			/// Load the machine type list cached data.
			CachedData.LoadMachineTypeList();

			/// Continue end delete task.
			base.EndDeleteData();
		}

		#endregion

		#region Form Buttons Method

		#region Method for Print

		protected override Lorrania.Controls.LorraniaReport CreateReport(Lorrania.BusinessObjects.ReportDivision reportDivision)
		{
			Lorrania.Controls.LorraniaReport theReport = null;

			if (reportDivision != null)
			{
				Lorrania.BusinessObjects.Report theBORReport = reportDivision.Report;

				if (theBORReport != null)
				{
					Lorrania.BusinessObjects.ReportType theReportType = theBORReport.ReportType;

					switch (theReportType.Code)
					{
						case "025001":
							theReport = new MachineTypeReport();
							break;
					}
				}
			}
			
			return theReport;
		}

		protected override Object LoadReportData()
		{
			return CachedData.MachineTypeList;
		}

		#endregion

		#endregion

		#region Control Events

		/// <summary>
		/// Comment Edit Button Click Event Handler
		/// </summary>
		private void CommentTextBoxEditButton_Click(object sender, RoutedEventArgs e)
		{
			// Comment Editor
			String commentContent = Client.UIManager.UIManager.ShowCommentEditorPopup("803", this.notesTextBox.Text);
			if (commentContent != null)
			{
				this.MachineType.Notes = commentContent;
			}
		}

		#endregion
	}
}

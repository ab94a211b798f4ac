/*
 * A maintenance screen for machine setup records, built by overriding the template methods of
 * LorraniaMaintenanceWindowUserControl. Initialize gets the manager and names the list view as the
 * main list. The overrides then fill the list from the cached setup list and the type combo box
 * from the cached type list, and bind the editors to the working MachineSetup. Controls and
 * buttons are enabled from the nullable permission flags, each read as false when null. Save and
 * delete go through the manager, and the End overrides then reload the cached list that the list
 * view is filled from.
 */
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Maintenance.Report.Design;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using Lorrania.Client.Setup;
using System.ComponentModel;

namespace Lorrania.Maintenance
{
	/// <summary>
	/// Interaction logic for MachineSetupMaintenance.xaml
	/// </summary>
	public partial class MachineSetupMaintenance : LorraniaMaintenanceWindowUserControl
	{
		#region Fields

		/// <summary>
		/// Set only in Initialize and null until then; the list load, GetData, SaveData and
		/// DeleteData skip their work while it is null.
		/// </summary>
		private IMachineSetupManager _machineSetupManager;

		#endregion

		#region Constructors and Destructor

		/// <summary>
		/// Constructor.
		/// </summary>
		public MachineSetupMaintenance()
		{
			InitializeComponent();
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets working data.
		/// </summary>
		private MachineSetup MachineSetup
		{
			// Typed view of the base class's WorkingData; the as cast yields null when WorkingData
			// is null or not a MachineSetup, which the null checks in SaveData and DeleteData rely
			// on.
			get { return WorkingData as MachineSetup; }
			set { WorkingData = value; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Initializes.
		/// </summary>
		public override void Initialize()
		{
			// The manager, module codes, report group and main list are all assigned before
			// base.Initialize is called, so they are in place when the base initialization runs.
			_machineSetupManager = ManagerFactory.GetInstance().GetManager<IMachineSetupManager>();
			MaintenanceModuleCode = "024";
			MaintenanceModulePermissionCode = "024001";
			this.ReportGroupCode = "011";

			// LoadMainListControlData casts this back to LorraniaListView, so the main list must
			// stay that control type.
			MainListControl = machineSetupListListView;

			base.Initialize();
		}

		/// <summary>
		/// Loads controls data.
		/// </summary>
		protected override void LoadControlsData()
		{
			// The combo box is filled before the base loading continues.
			LoadMachineSetupTypeComboBoxData();

			base.LoadControlsData();
		}

		/// <summary>
		/// Loads machine setup type combo box data.
		/// </summary>
		private void LoadMachineSetupTypeComboBoxData()
		{
			// IsProcessing is raised around the load and lowered afterwards; nothing here catches
			// an exception from the load.
			IsProcessing = true;
			GenericUtil<MachineSetupType>.LoadComboBoxCachedData(CachedData.MachineSetupTypeList, machineSetupTypeComboBox.ComboBox);
			// The sort is added to the items view, so entries show by Description ascending
			// whatever order the cache holds, and DisplayMemberPath makes each entry show its
			// Description text.
			machineSetupTypeComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));
			machineSetupTypeComboBox.DisplayMemberPath = "Description";

			IsProcessing = false;
		}

		/// <summary>
		/// Loads main list control data.
		/// </summary>
		protected override void LoadMainListControlData()
		{
			// If Initialize has not run, neither this load nor base.LoadMainListControlData
			// happens.
			if ((_machineSetupManager != null) && (MainListControl != null))
			{
				IsProcessing = true;
				GenericUtil<MachineSetup>.LoadListViewCachedData(CachedData.MachineSetupList, MainListControl as LorraniaListView);
				IsProcessing = false;

				base.LoadMainListControlData();
			}
		}

		/// <summary>
		/// Setups main list control.
		/// </summary>
		protected override void SetupMainListControl()
		{
			// A fresh GridView is built on each call, with six read-only columns whose header text
			// comes from the "Common" language group and whose bindings name MachineSetup
			// properties; the insert indexes 0 to 5 fix the order Description, TopTrim,
			// BottomTrim, LeftTrim, RightTrim, PartsSpacing.
			GridView gridView = new GridView();

			gridView.AllowsColumnReorder = true;
			gridView.Columns.Clear();

			//Columns
			GridViewColumn column = Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Description"), TextAlignment.Center, "Description", TextAlignment.Left, null, double.NaN);
			gridView.Columns.Insert(0, column);

			column = Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "TopTrim"), TextAlignment.Center, "TopTrim", TextAlignment.Left, null, double.NaN);
			gridView.Columns.Insert(1, column);

			column = Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "BottomTrim"), TextAlignment.Center, "BottomTrim", TextAlignment.Left, null, double.NaN);
			gridView.Columns.Insert(2, column);

			column = Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "LeftTrim"), TextAlignment.Center, "LeftTrim", TextAlignment.Left, null, double.NaN);
			gridView.Columns.Insert(3, column);

			column = Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "RightTrim"), TextAlignment.Center, "RightTrim", TextAlignment.Left, null, double.NaN);
			gridView.Columns.Insert(4, column);

			column = Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "PartsSpacing"), TextAlignment.Center, "PartsSpacing", TextAlignment.Left, null, double.NaN);
			gridView.Columns.Insert(5, column);

			machineSetupListListView.View = gridView;
			// The sort is applied after the view is assigned, on the Description column.
			machineSetupListListView.Sort("Description", System.ComponentModel.ListSortDirection.Ascending);
		}

		/// <summary>
		/// Creates data.
		/// </summary>
		protected override void CreateData()
		{
			// A new record starts with its five measurements at 0, so the decimal boxes show 0
			// rather than empty; the other properties keep MachineSetup's defaults.
			MachineSetup = new MachineSetup();
			MachineSetup.TopTrim = 0;
			MachineSetup.BottomTrim = 0;
			MachineSetup.LeftTrim = 0;
			MachineSetup.RightTrim = 0;
			MachineSetup.PartsSpacing = 0;
		}

		/// <summary>
		/// Sets bindings.
		/// </summary>
		protected override void SetBinding()
		{
			// These bindings name no source, so each path resolves against the control's
			// DataContext. The description and combo bindings target the inner TextBox and
			// ComboBox of those wrapper controls.
			bottomTrimTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "BottomTrim");
			descriptionTextBox.TextBox.SetBinding(TextBox.TextProperty, "Description");
			leftTrimTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "LeftTrim");
			machineIdTextBox.SetBinding(TextBox.TextProperty, "MachineId");
			// WPF matches SelectedItem by equality against the combo's items, which come from the
			// cached type list, so a record's MachineSetupType shows as selected only if it equals
			// one of those cached objects.
			machineSetupTypeComboBox.ComboBox.SetBinding(ComboBox.SelectedItemProperty, "MachineSetupType");
			manufacturingDetailSpecificationsTextBox.SetBinding(TextBox.TextProperty, "ManufacturingDetailSpecification");
			partsSpacingTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "PartsSpacing");
			rightTrimTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "RightTrim");
			topTrimTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "TopTrim");
		}

		/// <summary>
		/// Sets controls status.
		/// </summary>
		protected override void SetControlsStatus()
		{
			// A null AccessPrivilege counts as no access: the window closes and no control state
			// is changed.
			if(!(MaintenancePermission.AccessPrivilege ?? false))
			{
				CloseWindow();
				return;
			}

			// New records are gated by AddPrivilege and existing ones by ModifyPrivilege, with all
			// nine editors switched together; a new editor added to the form needs a line in both
			// branches.
			if (IsNew)
			{
				bottomTrimTextBox.IsEnabled = (MaintenancePermission.AddPrivilege ?? false);
				descriptionTextBox.IsEnabled = (MaintenancePermission.AddPrivilege ?? false);
				leftTrimTextBox.IsEnabled = (MaintenancePermission.AddPrivilege ?? false);
				machineIdTextBox.IsEnabled = (MaintenancePermission.AddPrivilege ?? false);
				machineSetupTypeComboBox.IsEnabled = (MaintenancePermission.AddPrivilege ?? false);
				manufacturingDetailSpecificationsTextBox.IsEnabled = (MaintenancePermission.AddPrivilege ?? false);
				partsSpacingTextBox.IsEnabled = (MaintenancePermission.AddPrivilege ?? false);
				rightTrimTextBox.IsEnabled = (MaintenancePermission.AddPrivilege ?? false);
				topTrimTextBox.IsEnabled = (MaintenancePermission.AddPrivilege ?? false);
			}
			else
			{
				bottomTrimTextBox.IsEnabled = (MaintenancePermission.ModifyPrivilege ?? false);
				descriptionTextBox.IsEnabled = (MaintenancePermission.ModifyPrivilege ?? false);
				leftTrimTextBox.IsEnabled = (MaintenancePermission.ModifyPrivilege ?? false);
				machineIdTextBox.IsEnabled = (MaintenancePermission.ModifyPrivilege ?? false);
				machineSetupTypeComboBox.IsEnabled = (MaintenancePermission.ModifyPrivilege ?? false);
				manufacturingDetailSpecificationsTextBox.IsEnabled = (MaintenancePermission.ModifyPrivilege ?? false);
				partsSpacingTextBox.IsEnabled = (MaintenancePermission.ModifyPrivilege ?? false);
				rightTrimTextBox.IsEnabled = (MaintenancePermission.ModifyPrivilege ?? false);
				topTrimTextBox.IsEnabled = (MaintenancePermission.ModifyPrivilege ?? false);
			}
		}

		/// <summary>
		/// Setups main buttons status.
		/// </summary>
		protected override void SetMainButtonsStatus()
		{
			// Example: an existing, unedited record with AddPrivilege true and DeletePrivilege
			// false gives New on, Save and Reset off, and Delete off. A new record never enables
			// New or Delete.
			if (IsNew)
			{
				newButton.IsEnabled = false;

				if (IsEdit)
				{
					saveButton.IsEnabled = (MaintenancePermission.AddPrivilege ?? false);
					resetButton.IsEnabled = (MaintenancePermission.AddPrivilege ?? false);
				}
				else
				{
					saveButton.IsEnabled = false;
					resetButton.IsEnabled = false;
				}

				deleteButton.IsEnabled = false;
			}
			else
			{
				newButton.IsEnabled = (MaintenancePermission.AddPrivilege ?? false);

				if (IsEdit)
				{
					saveButton.IsEnabled = (MaintenancePermission.ModifyPrivilege ?? false);
					resetButton.IsEnabled = (MaintenancePermission.ModifyPrivilege ?? false);
				}
				else
				{
					saveButton.IsEnabled = false;
					resetButton.IsEnabled = false;
				}

				deleteButton.IsEnabled = (MaintenancePermission.DeletePrivilege ?? false);
			}
		}

		/// <summary>
		/// Setups controls for create new.
		/// </summary>
		protected override void SetupControlsForCreateNew()
		{
			// Focus is moved before the base method runs.
			descriptionTextBox.Focus();

			base.SetupControlsForCreateNew();
		}

		/// <summary>
		/// Validates save data.
		/// </summary>
		/// <returns>Validate Valid:True/Invalid:False</returns>
		protected override bool ValidateSaveData()
		{
			// The check reads the text box rather than the bound property, and Trim makes a text
			// of only spaces count as blank; on failure a warning is shown, focus returns to the
			// field and false is returned.
			if (descriptionTextBox.TextBox.Text.Trim() == string.Empty)
			{
				UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DescriptionBlankValidationDialogMessage"));
				descriptionTextBox.Focus();
				return false;
			}

			return true;
		}

		/// <summary>
		/// Gets data.
		/// </summary>
		/// <param name="existData">Exist Data.</param>
		/// <returns>Data.</returns>
		protected override BusinessEntityBase GetData(BusinessEntityBase existData)
		{
			BusinessEntityBase data = null;

			// A fresh copy is read by Id through the manager rather than reusing the list item;
			// null is returned when existData is not a MachineSetup or the manager is missing.
			MachineSetup machineReject = existData as MachineSetup;

			if ((machineReject != null) && (_machineSetupManager != null))
			{
				data = _machineSetupManager.FindById(machineReject.Id);
			}

			return data;
		}

		/// <summary>
		/// Setups controls for open exist.
		/// </summary>
		protected override void SetupControlsForOpenExist()
		{
			descriptionTextBox.Focus();

			base.SetupControlsForOpenExist();
		}

		/// <summary>
		/// Saves data.
		/// </summary>
		/// <returns>Save Data Successful:True/Failed:False</returns>
		protected override bool SaveData()
		{
			// When the record or the manager is null, nothing is saved and true is still returned.
			if ((MachineSetup != null) && (_machineSetupManager != null))
			{
				IsProcessing = true;

				try
				{
					_machineSetupManager.Save(MachineSetup);
					// IsEdit is cleared only after Save returns without an exception. On an
					// exception the message includes the full exception text, IsProcessing is
					// lowered, IsEdit stays set and false is returned.
					IsEdit = false;
				}
				catch (Exception ex)
				{
					UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", ex.ToString()));
					IsProcessing = false;
					return false;
				}

				IsProcessing = false;
			}

			return true;
		}

		/// <summary>
		/// Ends save data.
		/// </summary>
		protected override void EndSaveData()
		{
			// The list view is filled from CachedData.MachineSetupList, so the cache is reloaded
			// before the base end step for the saved record to show.
			CachedData.LoadMachineSetupList();

			base.EndSaveData();
		}

		/// <summary>
		/// Deletes data.
		/// </summary>
		/// <returns>Delete Data Successful:True/Failed:False</returns>
		protected override bool DeleteData()
		{
			// Same pattern as SaveData: a null record or manager deletes nothing and returns true,
			// and an exception shows its text and returns false.
			if ((MachineSetup != null) && (_machineSetupManager != null))
			{
				IsProcessing = true;

				try
				{
					_machineSetupManager.Delete(MachineSetup);
					IsEdit = false;
				}
				catch (Exception ex)
				{
					UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage", ex.ToString()));
					IsProcessing = false;
					return false;
				}

				IsProcessing = false;
			}

			return true;
		}

		/// <summary>
		/// Ends delete data.
		/// </summary>
		protected override void EndDeleteData()
		{
			// Reloads the cache so the deleted record drops out of the list view before the base
			// end step runs.
			CachedData.LoadMachineSetupList();

			base.EndDeleteData();
		}

		/// <summary>
		/// Creates report.
		/// </summary>
		/// <param name="reportDivision">Report Division.</param>
		/// <returns>Report.</returns>
		protected override LorraniaReport CreateReport(ReportDivision reportDivision)
		{
			LorraniaReport report = null;

			if ((reportDivision != null) && (reportDivision.Report != null))
			{
				// Only the report type code handled here produces a report; any other code, or a
				// missing division or report, returns null.
				switch (reportDivision.Report.ReportType.Code)
				{
					case "011001":
						report = new MachineSetupReport();
						break;

					default:
						break;
				}
			}

			return report;
		}

		/// <summary>
		/// Loads report data.
		/// </summary>
		/// <returns>Report Data.</returns>
		protected override object LoadReportData()
		{
			// The report reads every setup straight from the manager instead of the cache and
			// wraps the result in an ObservableCollection.
			ObservableCollection<MachineSetup> machineSetupsCollection = new ObservableCollection<MachineSetup>(_machineSetupManager.FindAll());

			return machineSetupsCollection;
		}

		#endregion

		private void machineIdTextBox_TextChanged(object sender, TextChangedEventArgs e)
		{

		}
	}
}

/*
 * Provides a WPF maintenance screen for company benefit records, built on a maintenance base
 * control that calls the overrides below. Initialize fetches the benefit manager, sets the module
 * and permission codes and the main list view, then hands over to the base. The list and both
 * cycle type combo boxes are filled from CachedData. A picked record is reread by Id through the
 * manager, and the edit controls bind to it. Saving and deleting go through the manager, then
 * reload the cached list so the list view reflects the change. Control and button states depend on
 * the permission flags together with IsNew and IsEdit.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Lorrania.BusinessObjects;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Client.Controls;
using Lorrania.Client.Util;
using Lorrania.Client.Setup;

namespace Lorrania.Maintenance
{
	/// <summary>
	/// Interaction logic for CompanyBenefitMaintenance.xaml
	/// </summary>
	public partial class CompanyBenefitMaintenance : LorraniaMaintenanceWindowUserControl
	{
		private ICompanyBenefitManager _companyBenefitManager;
		/// <summary>
		/// Typed view of the base WorkingData. The getter yields null when WorkingData holds no
		/// CompanyBenefit, and the save and delete paths check for that.
		/// </summary>
		private CompanyBenefit CompanyBenefit
		{
			get { return WorkingData as CompanyBenefit; }
			set { WorkingData = value; }
		}

		/// <summary>
		/// Public class constructor.
		/// </summary>
		public CompanyBenefitMaintenance()
		{
			InitializeComponent();
		}
		#region Public Override Methods
		public override void Initialize()
		{
			// The load, lookup, save and delete overrides skip their work while this manager is
			// null.
			_companyBenefitManager = ManagerFactory.GetInstance().GetManager<ICompanyBenefitManager>();
			MaintenanceModuleCode = "410";
			MaintenanceModulePermissionCode = "410001";
			MainListControl = companyBenefitListListView;
			base.Initialize();
		}
		#endregion
		#region Protected Override Methods
		protected override void LoadControlsData()
		{
			LoadCycleTypeComboBoxesData();

			// Call base LoadControlsData()
			base.LoadControlsData();
		}

		private void LoadCycleTypeComboBoxesData()
		{
			IsProcessing = true;

			// One call fills both combo boxes from the same cached cycle type list, so both offer
			// the same choices.
			ComboBox[] cycleTypeComboBoxes = new ComboBox[] { eligibilityTypeComboBox.ComboBox, continuesTypeComboBox.ComboBox };
			GenericUtil<CycleType>.LoadComboBoxCachedData(CachedData.CycleTypeList, cycleTypeComboBoxes);

			// The sort goes on the inner ComboBox's item view, while DisplayMemberPath is set on
			// the wrapper control.
			eligibilityTypeComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));
			eligibilityTypeComboBox.DisplayMemberPath = "Description";

			continuesTypeComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));
			continuesTypeComboBox.DisplayMemberPath = "Description";

			IsProcessing = false;
		}

		protected override void LoadMainListControlData()
		{
			// Make sure manager is valid.
			if (_companyBenefitManager != null && MainListControl != null)
			{
				IsProcessing = true;

				// Items come from the client cache, not the manager. The list therefore shows
				// whatever CachedData last loaded, which is why EndSaveData and EndDeleteData
				// reload it.
				GenericUtil<CompanyBenefit>.LoadListViewCachedData(CachedData.CompanyBenefitList, MainListControl as LorraniaListView);
				
				IsProcessing = false;

				// Call base LoadMainLstControlData()
				base.LoadMainListControlData();
			}
		}

		protected override void SetupMainListControl()
		{
			// The view is rebuilt on each call and has one stretched Description column, with a
			// centered header and left-aligned text.
			GridView gridView = new GridView();
			gridView.AllowsColumnReorder = true;
			gridView.Columns.Clear();

			GridViewColumn column = Setup.AddListViewTextColumn(ColumnMode.Stretch, LorraniaGUILanguage.GetGUIText("Common", "Description"), TextAlignment.Center, "Description", TextAlignment.Left, null, Double.NaN);
			gridView.Columns.Insert(0, column);

			companyBenefitListListView.View = gridView;
		}

		protected override void CreateData()
		{
			// Create new company benefit.
			CompanyBenefit = new CompanyBenefit();
			// New benefits take the current user context's division, and no other field is preset.
			CompanyBenefit.Division = UserContext.CurrentDivision;
		}

		protected override void SetBinding()
		{
			// These binding paths name no source, so they resolve against the controls'
			// DataContext.
			descriptionTextBox.TextBox.SetBinding(TextBox.TextProperty, "Description");
			eligibilityNumberTextBox.TextBox.SetBinding(TextBox.TextProperty, "EligibilityNumber");
			// Eligibility type binds to CycleType1 and continues type binds to CycleType. Swapping
			// these paths would store each cycle in the other field.
			eligibilityTypeComboBox.ComboBox.SetBinding(Selector.SelectedItemProperty, "CycleType1");
			continuesNumberTextBox.TextBox.SetBinding(TextBox.TextProperty, "ContinuesNumber");
			continuesTypeComboBox.ComboBox.SetBinding(Selector.SelectedItemProperty, "CycleType");
			commentTextBox.TextBox.SetBinding(TextBox.TextProperty, "Comment");
		}

		protected override void SetupControlsForCreateNew()
		{
			descriptionTextBox.Focus();
			base.SetupControlsForCreateNew();
		}

		protected override void SetControlsStatus()
		{
			// Check permissions.
			if (MaintenancePermission.AccessPrivilege != true)
			{
				// Go back.
				CloseWindow();
				return;
			}
			if (IsNew)
			{
				// Only the description box is toggled. A new record needs add rights, and an
				// existing one needs modify rights.
				descriptionTextBox.IsEnabled = (MaintenancePermission.AddPrivilege == true);
			}
			else
			{
				descriptionTextBox.IsEnabled = (MaintenancePermission.ModifyPrivilege == true);
			}
		}

		protected override void SetMainButtonsStatus()
		{
			// A new record can't be created again or deleted. Save and reset follow the add right
			// only after editing starts.
			if (IsNew)
			{
				newButton.IsEnabled = false;
				resetButton.IsEnabled = false;

				if (IsEdit)
				{
					saveButton.IsEnabled = (MaintenancePermission.AddPrivilege == true);
					resetButton.IsEnabled = (MaintenancePermission.AddPrivilege == true);
				}

				deleteButton.IsEnabled = false;
			}
			else
			{
				// For an existing record, save and reset are enabled only while IsEdit is true and
				// the modify right is granted.
				newButton.IsEnabled = (MaintenancePermission.AddPrivilege == true);

				if (IsEdit)
				{
					saveButton.IsEnabled = (MaintenancePermission.ModifyPrivilege == true);
					resetButton.IsEnabled = (MaintenancePermission.ModifyPrivilege == true);
				}
				else
				{
					saveButton.IsEnabled = false;
					resetButton.IsEnabled = false;
				}

				deleteButton.IsEnabled = (MaintenancePermission.DeletePrivilege == true);
			}
		}		
		protected override BusinessEntityBase GetData(BusinessEntityBase existData)
		{
			// Initialize return value.
			BusinessEntityBase retVal = null;
			CompanyBenefit existCompany = existData as CompanyBenefit;
			if (existCompany != null && _companyBenefitManager != null)
			{
				// Returns null when the argument is not a CompanyBenefit or when the manager is
				// missing.
				retVal = _companyBenefitManager.FindById(existCompany.Id);
			}
			return retVal;
		}

		protected override void SetupControlsForOpenExist()
		{
			descriptionTextBox.Focus();
			base.SetupControlsForOpenExist();
		}

		protected override bool SaveData()
		{
			// With no record or no manager, nothing is saved but true is still returned. False
			// comes only from a thrown exception, and after that IsEdit stays true.
			if (CompanyBenefit != null && _companyBenefitManager != null)
			{
				IsProcessing = true;

				try
				{
					_companyBenefitManager.Save(CompanyBenefit);
					IsEdit = false;
				}
				catch (Exception e)
				{
					// IsProcessing is reset before returning, so the screen does not stay marked
					// as busy after the error box.
					UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", e.ToString()));
					IsProcessing = false;
					return false;
				}

				IsProcessing = false;
			}

			return true;
		}

		protected override void EndSaveData()
		{
			// The list view is filled from this cache, so reloading it here makes the saved change
			// appear.
			CachedData.LoadCompanyBenefitList();
			base.EndSaveData();
		}

		protected override bool ValidateSaveData()
		{
			// Only an exactly empty string fails this check. A description of a single space, for
			// example, passes.
			if (descriptionTextBox.TextBox.Text == string.Empty)
			{
				UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DescriptionBlankValidationDialogMessage"));
				descriptionTextBox.Focus();
				return false;
			}

			return true;
		}

		protected override bool DeleteData()
		{
			// Follows the same pattern as SaveData: true is returned unless Delete throws, and
			// IsEdit is cleared only on success.
			if (CompanyBenefit != null && _companyBenefitManager != null)
			{
				IsProcessing = true;

				try
				{
					_companyBenefitManager.Delete(CompanyBenefit);
					IsEdit = false;
				}
				catch (Exception e)
				{
					UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage", e.ToString()));
					IsProcessing = false;
					return false;
				}

				IsProcessing = false;
			}

			return true;
		}

		protected override void EndDeleteData()
		{
			// Reloading the cache drops the deleted benefit from the list on its next load.
			CachedData.LoadCompanyBenefitList();
			base.EndDeleteData();
		}
		#endregion		

		private void CommentTextBoxEditButton_Click(object sender, RoutedEventArgs e)
		{
			// A null result leaves the comment unchanged. Any other result is written to the
			// entity, not to the text box.
			string comment = UIManager.UIManager.ShowCommentEditorPopup("108", commentTextBox.Text);
			if (comment != null)
			{
				CompanyBenefit.Comment = comment;
			}
		}

    }	
}

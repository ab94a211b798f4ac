/*
 * Maintenance dialog for one address record in a user's address history, editing an HRAddress held
 * as the base class's WorkingData: either an existing record passed in, or a new one built by
 * CreateData for a given user. Initialize fetches the address manager and the cached country,
 * region and state lists. SetBinding binds the text, date and checkbox controls, fills the three
 * combo boxes and then binds their selections. Changing the country refilters states and regions
 * and clears both selections. ValidateSaveData checks required fields and the date range, and
 * SaveData and DeleteData pass the record to the manager; the shared IsProcessing flag makes the
 * country handler ignore changes made while lists are being reloaded.
 */
#region Namespace

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.Util;
using Lorrania.Client.UIManager;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.HumanResource.Service;
using Lorrania.Services.Cache;
using System.ComponentModel;
using System.Collections;
#endregion

namespace Lorrania.TimeClock.HumanResource
{
	public partial class AddressHistoryWindow : LorraniaMaintenanceDialogUserControl
	{
		#region Manager

		/// <summary>
		/// Used by GetData, SaveData and DeleteData; it stays null until Initialize runs, and those
		/// methods then do nothing.
		/// </summary>
		private IHRAddressManager _hrAddressManager = null;

		/// <summary>
		/// Taken from the cache in Initialize; states and regions are later filtered by matching
		/// their CountryFK to the selected country's Id.
		/// </summary>
		private ObservableCollection<Country> _countries = null;
		private ObservableCollection<Region> _regions = null;
		private ObservableCollection<State> _states = null;

		#endregion

		#region Properties

		/// <summary>
		/// Typed view of WorkingData; it reads as null whenever WorkingData is not an HRAddress.
		/// </summary>
		private HRAddress HRObject { get { return WorkingData as HRAddress; } set { WorkingData = value; } }

		/// <summary>
		/// Owner of the address; CreateData copies it onto each new record.
		/// </summary>
		private User User;

		#endregion

		#region Window Size

		public int Window_Width = 470;
		public int Window_Height = 450;

		#endregion

		#region Constructor

		/// <summary>
		/// Opens an existing record; hrAddress must not be null, because its User is read straight
		/// away.
		/// </summary>
		public AddressHistoryWindow(HRAddress hrAddress)
		{
			this.HRObject = hrAddress;
			this.EditData = HRObject;
			this.User = HRObject.User;
			InitializeComponent();
		}

		/// <summary>
		/// Opens the dialog for a new address; only the owner is kept here, and the record itself
		/// comes from CreateData.
		/// </summary>
		public AddressHistoryWindow(User user)
		{
			this.User = user;
			InitializeComponent();
		}

		#endregion

		#region LorraniaMaintenanceDialogUserControl Members

		#region Initialize Members

		public override void Initialize()
		{
			_hrAddressManager = ManagerFactory.GetInstance().GetManager<IHRAddressManager>();

			_countries = CachedData.CountryList;
			_regions = CachedData.RegionList;
			_states = CachedData.StateList;

			MaintenanceModuleCode = "416";
			MaintenanceModulePermissionCode = "416001";

			base.Initialize();
		}

		#endregion

		#region CreateData Methods

		protected override void CreateData()
		{
			HRObject = new HRAddress();
			HRObject.User = User;
			// A new record starts on today's date with a localized default label.
			HRObject.FromDate = DateTime.Today;
			HRObject.Label = LorraniaGUILanguage.GetGUIText("AddressHistoryScreen", "DefaultLabel");
		}

		#endregion

		#region LoadControlsData Methods

		protected override void LoadControlsData()
		{
			// Countries are loaded first because the state and region loaders read the country
			// selection.
			LoadCountryComboBoxData();
			LoadStateComboBoxData();
			LoadRegionComboBoxData();

			base.LoadControlsData();
		}

		
		private void LoadStateComboBoxData()
		{
			IList<State> filteredStates;

			// The flag is held while the list is rebuilt, so selection changes during the reload
			// are not treated as user edits.
			IsProcessing = true;
			stateComboBox.ComboBox.ItemsSource = null;

			Country selectedCountry = countryComboBox.ComboBox.SelectedItem as Country;

			if (selectedCountry != null)
			{
				// For example, a selected country with Id 5 keeps only the states whose CountryFK
				// is 5.
				filteredStates = _states.Where(s => s.CountryFK == selectedCountry.Id).ToList();
			}
			else
			{
				// With no country selected every state is offered, whereas the region list stays
				// empty in that case.
				filteredStates = _states.ToList();
			}

            if (filteredStates != null)
            {
                ObservableCollection<State> stateList = new ObservableCollection<State>(filteredStates);

                GenericUtil<State>.LoadComboBoxCachedData(stateList, stateComboBox.ComboBox);
                stateComboBox.DisplayMemberPath = "Description";
                // The view sorts the items by Description in ascending order.
                stateComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));
            }
			IsProcessing = false;
		}

		private void LoadCountryComboBoxData()
		{
			IsProcessing = true;
			countryComboBox.ComboBox.ItemsSource = null;

			// If the cache holds no countries, the combo box is left without items.
			if (_countries.Count > 0)
			{
				GenericUtil<Country>.LoadComboBoxCachedData(_countries, countryComboBox.ComboBox);
				countryComboBox.DisplayMemberPath = "Description";
				countryComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));
			}

			IsProcessing = false;
		}

		private void LoadRegionComboBoxData()
		{
			IsProcessing = true;
			regionComboBox.ComboBox.ItemsSource = null;

			Country selectedCountry = countryComboBox.ComboBox.SelectedItem as Country;

			if (selectedCountry != null)
			{
				// Regions are offered only for a selected country, so with none selected the box
				// stays empty.
				IList<Region> filteredRegion = _regions.Where(r => r.CountryFK == selectedCountry.Id).ToList();

				if (filteredRegion != null)
				{
					ObservableCollection<Region> regionList = new ObservableCollection<Region>(filteredRegion);
				
					GenericUtil<Region>.LoadComboBoxCachedData(regionList, regionComboBox.ComboBox);
					regionComboBox.DisplayMemberPath = "Description";
					regionComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));
				}
			}
			IsProcessing = false;
		}
		#endregion

		#region SetBinding Methods

		protected override void SetBinding()
		{
			nameTextBox.TextBox.SetBinding(TextBox.TextProperty, "Label");
			currentCheckBox.SetBinding(CheckBox.IsCheckedProperty, "IsCurrent");
			fromDatePicker.DatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "FromDate");
			toDatePicker.DatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "ToDate");

			address1TextBox.TextBox.SetBinding(TextBox.TextProperty, "Address1");
			address2TextBox.TextBox.SetBinding(TextBox.TextProperty, "Address2");
			addressAltTextBox.TextBox.SetBinding(TextBox.TextProperty, "AddressAlt");

			cityTextBox.TextBox.SetBinding(TextBox.TextProperty, "City");
			zipCodeTextBox.TextBox.SetBinding(TextBox.TextProperty, "ZipCode");

			// The combo boxes are filled between the two groups of bindings, so their SelectedItem
			// bindings are set after the items exist. No country is selected yet at this point, so
			// all states are listed and no regions.
			LoadControlsData();

			countryComboBox.ComboBox.SetBinding(ComboBox.SelectedItemProperty, "Country");
			stateComboBox.ComboBox.SetBinding(ComboBox.SelectedItemProperty, "State");
			regionComboBox.ComboBox.SetBinding(ComboBox.SelectedItemProperty, "Region");
		}

		#endregion

		#region SetControlsStatus Methods

		protected override void SetControlsStatus()
		{
			// Any value other than true closes the dialog at once.
			if (MaintenancePermission.AccessPrivilege != true)
			{
				CloseWindow();
			}
			else
			{
				// The whole details grid is enabled or disabled according to SecurityUtil's result
				// for this record.
				detailsInformationGrid.IsEnabled = SecurityUtil.SetControlSecurity(WorkingData, MaintenancePermission);

				if (IsNew)
				{
					deleteButton.IsEnabled = false;
					resetButton.IsEnabled = false;
				}
			}
		}

		#endregion

		#region LoadControlsDataForCreateNew Methods

		protected override void LoadControlsDataForCreateNew()
		{
		}

		#endregion

		#region SetupControlsForCreateNew Methods

		protected override void SetupControlsForCreateNew()
		{
			// New records default to the country whose Code is "US", and the selection stays null
			// if no such country exists. Setting the selection raises the country change handler,
			// which refilters states and regions.
			countryComboBox.ComboBox.SelectedItem = _countries.Where(w => w.Code == "US").FirstOrDefault();

			nameTextBox.Focus();

			base.SetupControlsForCreateNew();
		}

		#endregion

		#region LoadControlsDataForOpenExist Methods

		protected override void LoadControlsDataForOpenExist()
		{
			base.LoadControlsDataForOpenExist();
		}

		#endregion

		#region SetupControlsForOpenExist Methods

		protected override void SetupControlsForOpenExist()
		{
			nameTextBox.Focus();

			base.SetupControlsForOpenExist();
		}

		#endregion

		#region LoadData Methods

		protected override void LoadData()
		{
			IsProcessing = true;

			base.LoadData();

			IsProcessing = false;
		}

		#endregion

		#region SetMainButtonsStatus Methods

		protected override void SetMainButtonsStatus()
		{
			// Save and Reset are enabled only after an edit: new records need the Add privilege
			// and existing ones need Modify. Delete is allowed only for existing records that have
			// the Delete privilege.
			if (IsNew)
			{
				if (!IsEdit)
				{
					this.saveButton.IsEnabled = false;
					this.resetButton.IsEnabled = false;
				}
				else
				{
					this.saveButton.IsEnabled = MaintenancePermission.AddPrivilege == true;
					this.resetButton.IsEnabled = MaintenancePermission.AddPrivilege == true;
				}

				this.deleteButton.IsEnabled = false;
			}
			else
			{
				if (!IsEdit)
				{
					this.saveButton.IsEnabled = false;
					this.resetButton.IsEnabled = false;
				}
				else
				{
					this.saveButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
					this.resetButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
				}

				this.deleteButton.IsEnabled = MaintenancePermission.DeletePrivilege == true;
			}
		}

		#endregion

		#region Data Methods

		/// <summary>
		/// Reloads the record by Id through the manager. The result is null when existData is not
		/// an HRAddress or no manager is available.
		/// </summary>
		protected override BusinessEntityBase GetData(BusinessEntityBase existData)
		{
			BusinessEntityBase returnData = null;

			HRAddress newData = existData as HRAddress;

			if (newData != null && _hrAddressManager != null)
			{
				returnData = _hrAddressManager.FindById(newData.Id);
			}

			return returnData;
		}

		protected override bool ValidateSaveData()
		{
			// Checks run in order, and the first failure shows a warning, focuses the field
			// concerned and stops the save.
			if (this.nameTextBox.Text == string.Empty)
			{
				UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "NameBlankValidationDialogMessage"));
				nameTextBox.Focus();

				return false;
			}

			if (address1TextBox.Text == string.Empty)
			{
				UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("AddressHistoryScreen", "NoAddressDialogMessage"));
				address1TextBox.Focus();

				return false;
			}

			if (cityTextBox.Text == string.Empty)
			{
				UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("AddressHistoryScreen", "NoCityDialogMessage"));
				cityTextBox.Focus();

				return false;
			}

			Country currentCountry = countryComboBox.ComboBox.SelectedItem as Country;

			// State and zip code are required only when the selected country's Code is "US".
			if (currentCountry != null && currentCountry.Code == "US" && stateComboBox.ComboBox.SelectedItem == null)
			{
				UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("AddressHistoryScreen", "NoStateDialogMessage"));
				stateComboBox.ComboBox.Focus();

				return false;
			}

			if (currentCountry != null && currentCountry.Code == "US" &&  zipCodeTextBox.Text == string.Empty)
			{
				UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("AddressHistoryScreen", "NoZipCodeDialogMessage"));
				zipCodeTextBox.Focus();

				return false;
			}

			// The range is checked only when both dates are set. Equal dates pass because the
			// comparison is a strict greater-than.
			if (HRObject.FromDate != null)
			{
				if (HRObject.ToDate != null)
				{
					if (HRObject.FromDate > HRObject.ToDate)
					{
						UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("AddressHistoryScreen", "InvalidDateRange"));
						fromDatePicker.Focus();

						return false;
					}
				}
			}

			return true;
		}

		/// <summary>
		/// Also returns true when there is no record or no manager, without saving anything. On an
		/// exception it shows the error, clears IsProcessing and returns false, and IsEdit keeps
		/// its current value.
		/// </summary>
		protected override bool SaveData()
		{
			if (HRObject != null && _hrAddressManager != null)
			{
				IsProcessing = true;

				try
				{
					_hrAddressManager.Save(HRObject);
					IsEdit = false;
				}
				catch (Exception exception)
				{
					UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", exception.ToString()));
					IsProcessing = false;

					return false;
				}

				IsProcessing = false;
			}

			return true;
		}

		/// <summary>
		/// Follows the same pattern as SaveData: true when nothing is attempted or the delete
		/// succeeds, false after showing an error.
		/// </summary>
		protected override bool DeleteData()
		{
			if (HRObject != null && _hrAddressManager != null)
			{
				IsProcessing = true;

				try
				{
					_hrAddressManager.Delete(HRObject);

					IsEdit = false;
				}
				catch (Exception exception)
				{
					UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage", exception.ToString()));
					IsProcessing = false;

					return false;
				}

				IsProcessing = false;
			}

			return true;
		}
		#endregion
		#endregion

		#region Event Methods
		
		/// <summary>
		/// Ignored while IsProcessing is set, so changes made by the loaders or by this handler do
		/// not cascade. The state and region lists are rebuilt for the new country, their
		/// selections are cleared with the flag held, and then ChangeEditStatus is called.
		/// </summary>
		private void CountryComboBox_Changed(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			if (IsProcessing)
			{
				return;
			}

			LoadStateComboBoxData();
			LoadRegionComboBoxData();

			IsProcessing = true;
			stateComboBox.ComboBox.SelectedIndex = -1;
			regionComboBox.ComboBox.SelectedIndex = -1;
			IsProcessing = false;

			ChangeEditStatus();
		}

		/// <summary>
		/// Clicking the checkbox is passed to ChangeEditStatus in the same way as a country change.
		/// </summary>
		private void CurrentCheckBox_Click(object sender, RoutedEventArgs e)
		{
			ChangeEditStatus();
        }

        #endregion
    }
}

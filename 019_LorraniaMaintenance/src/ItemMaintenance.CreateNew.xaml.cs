/*
 * Sets up the item maintenance screen for a new item and keeps the archive checkbox in step with
 * the item's state. Calculation type choices are limited to the current item's type. Control setup
 * clears list selections and the vendor, category and division fields, resets the date ranges and
 * the selected tab, and applies the current division's defaults before the base setup runs.
 * Whether the item can be archived depends on the archive permission, the inactive date and the
 * summed inventory quantities. Most routines set IsProcessing while they work and clear it at the
 * end.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System;

using Lorrania.BusinessObjects;
using Lorrania.Client.Search;
using Lorrania.Client.Controls;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;


namespace Lorrania.Maintenance
{
	/// <summary>
	/// Interaction logic for ItemMaintenance.xaml
	/// </summary>
	public partial class ItemMaintenance : LorraniaMaintenanceWindowUserControl
	{
		/// <summary>
		/// Archivable Status
		/// </summary>
		private void ArchivableStatus()
		{
			IsProcessing = true;

			// Without the archive privilege the checkbox is disabled and only shows whether an
			// inactive date exists.
			if (_archivePermission.AccessPrivilege.Value)
			{
				if (Item.InactiveDate == null)
				{
					archiveCheckBox.IsChecked = false;
					// An active item can be archived only when demand, on-hand and work-in-process
					// sum to zero; for example, 0 + 5 + 0 = 5 leaves the box disabled.
					archiveCheckBox.IsEnabled = GetInventoryAmount() == 0;
					archiveDateLabel.Content = string.Empty;
				}
				else
				{
					var date = Convert.ToDateTime(Item.InactiveDate);
					archiveDateLabel.Content = date.ToShortDateString();
					archiveCheckBox.IsChecked = true;
					// An archived item keeps the box enabled whatever its stock.
					archiveCheckBox.IsEnabled = true;
				}
			}
			else
			{
				archiveCheckBox.IsEnabled = false;
				archiveCheckBox.IsChecked = Item.InactiveDate != null;
			}

			IsProcessing = false;
		}

		/// <summary>
		/// Gets Inventory Amount
		/// </summary>
		/// <returns>Returns Inventory Amount</returns>
		private decimal GetInventoryAmount()
		{
			// A null item, a null inventory or any null quantity adds nothing, so the result is 0
			// when nothing is known.
			var amount = 0.0m;

			if (Item != null)
			{
				var inventory = Item.ItemInventory;
				if (inventory != null)
				{
					if (inventory.QuantityDemand != null) amount += inventory.QuantityDemand.Value;
					if (inventory.QuantityOnHand != null) amount += inventory.QuantityOnHand.Value;
					if (inventory.QuantityWorkInProcess != null) amount += inventory.QuantityWorkInProcess.Value;
				}
			}

			return amount;
		}

		/// <summary>
		/// Loads the controls data for when a new mode is required
		/// </summary>
		protected override void LoadControlsDataForCreateNew()
		{
			LoadCalculationTypeComboBoxData();
		}

		/// <summary>
		/// Loads Calculation type combo box data
		/// </summary>
		private void LoadCalculationTypeComboBoxData()
		{
			IsProcessing = true;

			// The binding and the source are cleared first, so an item with no type leaves the
			// combo empty and unbound.
			BindingOperations.ClearBinding(calculationTypeComboBox.ComboBox, Selector.SelectedItemProperty);
			calculationTypeComboBox.ComboBox.ItemsSource = null;

			if (Item != null && Item.ItemType != null)
			{
				// Only calculation types whose item type code matches the item's are offered; the
				// sort added below orders the combo's view by Description.
				var calculationType = CachedData.CalculationTypeList.Where(c => c.ItemType.Code == Item.ItemType.Code).ToList();
				var localCalculationType = new ObservableCollection<CalculationType>(calculationType);
				calculationTypeComboBox.ComboBox.ItemsSource = localCalculationType;
				calculationTypeComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));
				calculationTypeComboBox.DisplayMemberPath = "Description";
			}

			IsProcessing = false;
		}

		/// <summary>
		/// Setups controls for create new
		/// </summary>
		protected override void SetupControlsForCreateNew()
		{
			IsProcessing = true;
			itemInventoryLocationsListView.SelectedIndex = -1;
			breakOutDataGrid.SelectedIndex = -1;
			partiesListView.SelectedIndex = -1;
			_itemVendor = null;
			partyBreakOutDataGrid.SelectedIndex = -1;
			categoriesListView.SelectedIndex = -1;
			_itemCatalogCategory = null;
			divisionsListView.SelectedIndex = -1;
			_itemDivision = null;

			// The transaction, activity and history ranges all default to the month ending today.
			inventoryTransactionsDateRangePicker.StartDate = DateTime.Today.AddMonths(-1);
			inventoryTransactionsDateRangePicker.EndDate = DateTime.Today;

			activityDateRangePicker.StartDate = DateTime.Today.AddMonths(-1);
			activityDateRangePicker.EndDate = DateTime.Today;

			historyDateRangePicker.StartDate = DateTime.Today.AddMonths(-1);
			historyDateRangePicker.EndDate = DateTime.Today;

			if (!detailsInformationTabItem.IsSelected) detailsInformationTabItem.IsSelected = true;

			if (UserContext.CurrentDivision != null)
			{
				if (UserContext.CurrentDivision.DivisionParameter != null)
				{
					if (UserContext.CurrentDivision.DivisionParameter.StandardCalculation != null)
					{
						// FirstOrDefault leaves the selection null when no cached calculation type
						// has the division's standard code; the price type below is chosen the
						// same way.
						calculationTypeComboBox.ComboBox.SelectedItem = (CachedData.CalculationTypeList.Where(ctl => ctl.Code == UserContext.CurrentDivision.DivisionParameter.StandardCalculation.Code)).FirstOrDefault();
					}
					if (UserContext.CurrentDivision.DivisionParameter.PriceType != null)
					{
						defaultRequestForQuotePriceTypeComboBox.ComboBox.SelectedItem = (CachedData.PriceTypeList.Where(ctl => ctl.Code == UserContext.CurrentDivision.DivisionParameter.PriceType.Code)).FirstOrDefault();
					}
				}
			}

			documentButton.Content = LorraniaGUILanguage.GetGUIText("Common", "Documents", "0");

			// Runs after the division defaults are applied and while IsProcessing is still set.
			ChangeGeneralLedgerAccountComboboxes();

			IsProcessing = false;
			partNumberTextBox.Focus();

			// Replacing the list drops any activity logs held from an item shown earlier.
			_activityLogs = new List<ActivityLog>();
			base.SetupControlsForCreateNew();
		}
		
		/// <summary>
		/// Selects the main list control item
		/// </summary>
		protected override void SelectMainListControlItem(int index)
		{
			// Passes the index straight to the item search control.
			itemSearchUserControl.Select(index);
		}
	}
}

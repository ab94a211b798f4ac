/*
 * Builds and fills the read-only grids and list views that show an item's inventory transactions,
 * substitutes, kit components, serial numbers and activity log. Each Load method raises
 * IsProcessing, detaches or resets the control's source, and fetches rows for Item.Id from a
 * manager. Where a list is kept on the item, the rows go on Item as an ObservableCollection, and
 * the control is bound to that collection before its matching Setup method rebuilds the columns.
 * Setup methods create every column from scratch with localized headers and binding paths into the
 * row objects, so a repeat call replaces the layout instead of adding to it. The kit and
 * serial-number loads also select the first row and cache it in _itemKit or _itemSerialNumber.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Resources;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.Setup;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Maintenance
{
	/// <summary>
	/// Interaction logic for ItemMaintenance.xaml
	/// </summary>
	public partial class ItemMaintenance : LorraniaMaintenanceWindowUserControl
	{

		#region Methods
		/// <summary>
		/// Defines the eleven read-only columns of the inventory transaction grid: date, user first
		/// and last name, location, container, quantity, quantity on hand, transaction type,
		/// invoice number, work order number and comment. It binds no rows itself; the grid's
		/// ItemsSource is set elsewhere.
		/// </summary>
		private void SetupInventoryTransactionDataGrid()
		{
			// Removes any existing columns first so that calling this method again rebuilds the
			// same eleven columns instead of appending a second set.
			this.inventoryTransactionDataGrid.Columns.Clear();
			// Running insert position; each block inserts at columnIndex and then increments it,
			// so columns appear left to right in code order (date at 0, comment at 10).
			int columnIndex = 0;

			LorraniaDataGridTextColumn dtlnTransactionDateColumn = new LorraniaDataGridTextColumn();
			// Only this header comes from the "ItemMaintenance" text section; the other ten
			// headers come from the shared "Common" section.
			dtlnTransactionDateColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("ItemMaintenance", "TransactionDateListViewColumnHeader"));
			dtlnTransactionDateColumn.ColumnMode = ColumnMode.ReadOnly;
			dtlnTransactionDateColumn.Binding = new System.Windows.Data.Binding("TransactionDate");
			dtlnTransactionDateColumn.Width = DataGridLength.Auto;
			this.inventoryTransactionDataGrid.Columns.Insert(columnIndex, dtlnTransactionDateColumn);
			columnIndex++;

			LorraniaDataGridTextColumn dtlnUserFirstNameColumn = new LorraniaDataGridTextColumn();
			dtlnUserFirstNameColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "FirstName"));
			dtlnUserFirstNameColumn.ColumnMode = ColumnMode.ReadOnly;
			// A dotted path reads through the row's User object; under WPF binding rules a null
			// User leaves the cell blank instead of throwing.
			dtlnUserFirstNameColumn.Binding = new System.Windows.Data.Binding("User.FirstName");
			dtlnUserFirstNameColumn.Width = DataGridLength.Auto;
			this.inventoryTransactionDataGrid.Columns.Insert(columnIndex, dtlnUserFirstNameColumn);
			columnIndex++;

			LorraniaDataGridTextColumn dtlnUserLastNameColumn = new LorraniaDataGridTextColumn();
			dtlnUserLastNameColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LastName"));
			dtlnUserLastNameColumn.ColumnMode = ColumnMode.ReadOnly;
			dtlnUserLastNameColumn.Binding = new System.Windows.Data.Binding("User.LastName");
			dtlnUserLastNameColumn.Width = DataGridLength.Auto;
			this.inventoryTransactionDataGrid.Columns.Insert(columnIndex, dtlnUserLastNameColumn);
			columnIndex++;

			LorraniaDataGridTextColumn dtlnLocationColumn = new LorraniaDataGridTextColumn();
			dtlnLocationColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Location"));
			dtlnLocationColumn.ColumnMode = ColumnMode.ReadOnly;
			dtlnLocationColumn.Binding = new System.Windows.Data.Binding("LocationDescription");
			dtlnLocationColumn.Width = DataGridLength.Auto;
			this.inventoryTransactionDataGrid.Columns.Insert(columnIndex, dtlnLocationColumn);
			columnIndex++;

			LorraniaDataGridTextColumn dtlnContainerColumn = new LorraniaDataGridTextColumn();
			dtlnContainerColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Container"));
			dtlnContainerColumn.ColumnMode = ColumnMode.ReadOnly;
			dtlnContainerColumn.Binding = new System.Windows.Data.Binding("Container");
			dtlnContainerColumn.Width = DataGridLength.Auto;
			this.inventoryTransactionDataGrid.Columns.Insert(columnIndex, dtlnContainerColumn);
			columnIndex++;

			// Quantity and quantity on hand use the decimal column type, and the invoice number
			// uses the integer column type; the remaining eight are plain text columns.
			LorraniaDataGridDecimalColumn dtlnQuantityColumn = new LorraniaDataGridDecimalColumn();
			dtlnQuantityColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Quantity"));
			dtlnQuantityColumn.ColumnMode = ColumnMode.ReadOnly;
			dtlnQuantityColumn.Binding = new System.Windows.Data.Binding("Quantity");
			dtlnQuantityColumn.Width = DataGridLength.Auto;
			this.inventoryTransactionDataGrid.Columns.Insert(columnIndex, dtlnQuantityColumn);
			columnIndex++;

			LorraniaDataGridDecimalColumn dtlnQuantityOnHandColumn = new LorraniaDataGridDecimalColumn();
			dtlnQuantityOnHandColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityOnHand"));
			dtlnQuantityOnHandColumn.ColumnMode = ColumnMode.ReadOnly;
			dtlnQuantityOnHandColumn.Binding = new System.Windows.Data.Binding("QuantityOnHand");
			dtlnQuantityOnHandColumn.Width = DataGridLength.Auto;
			this.inventoryTransactionDataGrid.Columns.Insert(columnIndex, dtlnQuantityOnHandColumn);
			columnIndex++;

			LorraniaDataGridTextColumn dtlnTransactionTypeColumn = new LorraniaDataGridTextColumn();
			dtlnTransactionTypeColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "TransactionType"));
			dtlnTransactionTypeColumn.ColumnMode = ColumnMode.ReadOnly;
			// Shows the Name of the transaction type object rather than the type itself.
			dtlnTransactionTypeColumn.Binding = new System.Windows.Data.Binding("ItemInventoryTransactionType.Name");
			dtlnTransactionTypeColumn.Width = DataGridLength.Auto;
			this.inventoryTransactionDataGrid.Columns.Insert(columnIndex, dtlnTransactionTypeColumn);
			columnIndex++;

			LorraniaDataGridIntegerColumn dtlnInvoiceNumberColumn = new LorraniaDataGridIntegerColumn();
			dtlnInvoiceNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "InvoiceNumber"));
			dtlnInvoiceNumberColumn.ColumnMode = ColumnMode.ReadOnly;
			// Reads through the row's Invoice; transactions without an invoice show an empty cell.
			dtlnInvoiceNumberColumn.Binding = new System.Windows.Data.Binding("Invoice.InvoiceNumber");
			dtlnInvoiceNumberColumn.Width = DataGridLength.Auto;
			this.inventoryTransactionDataGrid.Columns.Insert(columnIndex, dtlnInvoiceNumberColumn);
			columnIndex++;

			LorraniaDataGridTextColumn dtlnWorkOrderNumberColumn = new LorraniaDataGridTextColumn();
			dtlnWorkOrderNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "WorkOrderNumber"));
			dtlnWorkOrderNumberColumn.ColumnMode = ColumnMode.ReadOnly;
			dtlnWorkOrderNumberColumn.Binding = new System.Windows.Data.Binding("TO DO");
			dtlnWorkOrderNumberColumn.Width = DataGridLength.Auto;
			this.inventoryTransactionDataGrid.Columns.Insert(columnIndex, dtlnWorkOrderNumberColumn);
			columnIndex++;

			LorraniaDataGridTextColumn dtlnCommentColumn = new LorraniaDataGridTextColumn();
			dtlnCommentColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Comment"));
			dtlnCommentColumn.ColumnMode = ColumnMode.ReadOnly;
			dtlnCommentColumn.Binding = new System.Windows.Data.Binding("Comment");
			dtlnCommentColumn.Width = DataGridLength.Auto;
			// This last insert needs no increment because no column follows it.
			this.inventoryTransactionDataGrid.Columns.Insert(columnIndex, dtlnCommentColumn);

			// Runs only after all eleven columns exist, so the saved preferences are applied to
			// the complete column set.
			this.inventoryTransactionDataGrid.LoadUserPreferences();
		}

		/// <summary>
		/// Reloads the substitutes list for the current item and binds it to substitutesListView.
		/// </summary>
		private void LoadItemSubstituteListViewData()
		{
			IsProcessing = true;
			// Detaches the list view before Item.ItemSubstitutionList is replaced, so the control
			// is not left bound to the old collection while the new one is built.
			substitutesListView.ItemsSource = null;

			if(Item != null)
			{
				// Asks the substitution manager for every substitute recorded for this item's Id.
				List<ItemSubstitution> itemSubstitutions = _itemSubstitutionManager.GetSubstitutesForItem(Item.Id);

				// When the manager returns null, the list the item already held is left in place;
				// only a missing list is replaced by an empty one below.
				if(itemSubstitutions != null)
				{
					Item.ItemSubstitutionList = new ObservableCollection<ItemSubstitution>(itemSubstitutions);
				}
			}

			// Guarantees the list view always receives a non-null collection, even when nothing
			// has been loaded.
			if(Item.ItemSubstitutionList == null)
			{
				Item.ItemSubstitutionList = new ObservableCollection<ItemSubstitution>();
			}
			// The control is bound to the item's own collection, so rows added to
			// Item.ItemSubstitutionList later show up in the list view.
			substitutesListView.ItemsSource = Item.ItemSubstitutionList;
			// Columns are rebuilt after binding; SetupSubstituteListView assigns a new GridView
			// each time.
			this.SetupSubstituteListView();

			IsProcessing = false;
		}

		/// <summary>
		/// Builds a three-column read-only view for the substitutes list: part number, revision and
		/// description.
		/// </summary>
		private void SetupSubstituteListView()
		{
			GridView grid = new GridView();
			// Users may drag these columns into another order; the order is not saved here and
			// resets on the next rebuild.
			grid.AllowsColumnReorder = true;
			grid.Columns.Clear();

			// Every path starts at SubstituteItem, so each row shows the substituting item's
			// details, not those of the item being edited.
			GridViewColumn column = Lorrania.Client.Setup.Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "PartNumber"),
				TextAlignment.Center, "SubstituteItem.PartNumberExtend", TextAlignment.Left);
			grid.Columns.Insert(0, column);

			column = Lorrania.Client.Setup.Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Revision"),
				TextAlignment.Center, "SubstituteItem.Revision", TextAlignment.Left);
			grid.Columns.Insert(1, column);

			column = Lorrania.Client.Setup.Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Description"),
				TextAlignment.Center, "SubstituteItem.Description", TextAlignment.Left);
			grid.Columns.Insert(2, column);

			this.substitutesListView.View = grid;
		}

		/// <summary>
		/// Reloads the kit component rows for the current item, binds them to kitsListView and
		/// makes the first row current.
		/// </summary>
		private void LoadItemKitsListViewData()
		{
			IsProcessing = true;
			kitsListView.ItemsSource = null;

			if(Item != null)
			{
				// Fetches the kit rows whose parent is this item's Id.
				List<ItemKit> itemKits = _itemKitManager.FindByItemId(Item.Id);

				// As with substitutes, a null result keeps whatever ItemKitList the item already
				// had.
				if(itemKits != null)
				{
					Item.ItemKitList = new ObservableCollection<ItemKit>(itemKits);
				}
			}

			if(Item.ItemKitList == null)
			{
				Item.ItemKitList = new ObservableCollection<ItemKit>();
			}
			kitsListView.ItemsSource = Item.ItemKitList;
			this.SetupKitsListView();
			// The selection runs after SetupKitsListView, so it applies to the rebuilt view and
			// the sort that method applies.
			if(kitsListView.Items.Count > 0)
			{
				kitsListView.SelectedIndex = 0;
				// Caches the selected row in _itemKit; the as-cast yields null if row 0 is not an
				// ItemKit.
				this._itemKit = kitsListView.Items.GetItemAt(0) as ItemKit;
			}
			else
			{
				// Clears the cache for an empty list, so _itemKit never refers to a row from a
				// previously loaded item.
				this._itemKit = null;
			}

			IsProcessing = false;
		}

		/// <summary>
		/// Builds the seven read-only kit columns and then sorts the rows by component part number.
		/// </summary>
		private void SetupKitsListView()
		{
			GridView grid = new GridView();
			grid.AllowsColumnReorder = true;
			grid.Columns.Clear();
			int index = 0;

			// Part number, revision, description and weight read from the row's Component object;
			// quantity and the two flags read from the kit row itself.
			GridViewColumn column = Lorrania.Client.Setup.Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "PartNumber"),
				TextAlignment.Center, "Component.PartNumber", TextAlignment.Left);
			grid.Columns.Insert(index, column);
			index++;

			column = Lorrania.Client.Setup.Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Revision"),
				TextAlignment.Center, "Component.Revision", TextAlignment.Left);
			grid.Columns.Insert(index, column);
			index++;

			column = Lorrania.Client.Setup.Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Description"),
				TextAlignment.Center, "Component.Description", TextAlignment.Left);
			grid.Columns.Insert(index, column);
			index++;

			column = Lorrania.Client.Setup.Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Quantity"),
				TextAlignment.Center, "ComponentQuantity", TextAlignment.Left);
			grid.Columns.Insert(index, column);
			index++;

			// Optional and Substitutable are shown as boolean columns; both extra arguments are
			// passed as null.
			column = Lorrania.Client.Setup.Setup.AddListViewBooleanColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Optional"),
				TextAlignment.Center, "ComponentOptional", null, null);
			grid.Columns.Insert(index, column);
			index++;

			column = Lorrania.Client.Setup.Setup.AddListViewBooleanColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Substitutable"),
				TextAlignment.Center, "ComponentSubstitutable", null, null);
			grid.Columns.Insert(index, column);
			index++;

			// Weight uses the quantity column builder, with a right-aligned header unlike the
			// centred headers of the other kit columns.
			column = Lorrania.Client.Setup.Setup.AddListViewQuantityColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Weight"), TextAlignment.Right,
				"Component.Weight", TextAlignment.Left);
			grid.Columns.Insert(index, column);
			index++;

			this.kitsListView.View = grid;

			// Sorting runs after the view is assigned, so the first row is the lowest component
			// part number, e.g. "A-100" before "B-200".
			this.kitsListView.Sort("Component.PartNumber", ListSortDirection.Ascending);
		}

		/// <summary>
		/// Reloads the item's serial numbers, binds them to itemSerialNumberListView and makes the
		/// first row current.
		/// </summary>
		private void LoadItemSerialNumbersListViewData()
		{
			this.IsProcessing = true;
			this.itemSerialNumberListView.ItemsSource = null;
			// Unlike the substitute and kit loads, the list is reset to empty before the query, so
			// a null result from the manager leaves an empty list instead of the previous rows.
			Item.ItemSerialNumberList = new ObservableCollection<ItemSerialNumber>();

			if(Item != null)
			{
				// Fetches all serial number records for this item's Id.
				List<ItemSerialNumber> itemSerialNumbers = this._itemSerialNumberManager.FindByItemId(Item.Id);
				if(itemSerialNumbers != null)
				{
					Item.ItemSerialNumberList = new ObservableCollection<ItemSerialNumber>(itemSerialNumbers);
				}
			}

			// Binds to the item's collection before the columns are built, matching the order used
			// for kits and substitutes.
			this.itemSerialNumberListView.ItemsSource = Item.ItemSerialNumberList;
			this.SetupItemSerialNumberListView();
			// Selection and caching follow the same rule as for kits: the first row when rows
			// exist, otherwise null in _itemSerialNumber.
			if(this.itemSerialNumberListView.Items.Count > 0)
			{
				this.itemSerialNumberListView.SelectedIndex = 0;
				this._itemSerialNumber = this.itemSerialNumberListView.Items.GetItemAt(0) as ItemSerialNumber;
			}
			else
			{
				this._itemSerialNumber = null;
			}

			this.IsProcessing = false;
		}

		/// <summary>
		/// Builds the eighteen read-only serial number columns and sorts the rows by serial number.
		/// </summary>
		private void SetupItemSerialNumberListView()
		{
			GridView grid = new GridView();
			grid.AllowsColumnReorder = true;
			grid.Columns.Clear();
			int index = 0;

			// The header uses the short serial number label; the binding reads the row's
			// SerialNumber property directly.
			GridViewColumn column = Lorrania.Client.Setup.Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "SerialNumberShort"),
				TextAlignment.Center, "SerialNumber", TextAlignment.Left);
			grid.Columns.Insert(index, column);
			index++;

			// Create, purchase and warranty dates use the date column builder; every other column
			// is text.
			column = Lorrania.Client.Setup.Setup.AddListViewDateColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "CreateDate"),
				TextAlignment.Center, "CreateDate", TextAlignment.Left);
			grid.Columns.Insert(index, column);
			index++;

			column = Lorrania.Client.Setup.Setup.AddListViewDateColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("ItemMaintenance", "PurchaseDateColumnHeader"),
				TextAlignment.Center, "PurchaseDate", TextAlignment.Left);
			grid.Columns.Insert(index, column);
			index++;

			column = Lorrania.Client.Setup.Setup.AddListViewDateColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("ItemMaintenance", "WarrantyDateColumnHeader"),
				TextAlignment.Center, "WarrantyDate", TextAlignment.Left);
			grid.Columns.Insert(index, column);
			index++;

			column = Lorrania.Client.Setup.Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "WorkOrderNumber"),
				TextAlignment.Center, "WorkOrderNumber", TextAlignment.Left);
			grid.Columns.Insert(index, column);
			index++;

			column = Lorrania.Client.Setup.Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "InvoiceNumber"),
				TextAlignment.Center, "InvoiceNumber", TextAlignment.Left);
			grid.Columns.Insert(index, column);
			index++;

			column = Lorrania.Client.Setup.Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "LotNumber"),
				TextAlignment.Center, "LotNumber", TextAlignment.Left);
			grid.Columns.Insert(index, column);
			index++;

			// The header is labelled "Customer" but reads the name of the row's Party object.
			column = Lorrania.Client.Setup.Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Customer"),
				TextAlignment.Center, "Party.Name", TextAlignment.Left);
			grid.Columns.Insert(index, column);
			index++;

			// The "User" column reads the row's EndUser property.
			column = Lorrania.Client.Setup.Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "User"),
				TextAlignment.Center, "EndUser", TextAlignment.Left);
			grid.Columns.Insert(index, column);
			index++;

			column = Lorrania.Client.Setup.Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Address1"),
				TextAlignment.Center, "Address1", TextAlignment.Left);
			grid.Columns.Insert(index, column);
			index++;

			column = Lorrania.Client.Setup.Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Address2"),
				TextAlignment.Center, "Address2", TextAlignment.Left);
			grid.Columns.Insert(index, column);
			index++;

			column = Lorrania.Client.Setup.Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "AddressAlt"),
				TextAlignment.Center, "AddressAlt", TextAlignment.Left);
			grid.Columns.Insert(index, column);
			index++;

			column = Lorrania.Client.Setup.Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "City"),
				TextAlignment.Center, "AddressCity", TextAlignment.Left);
			grid.Columns.Insert(index, column);
			index++;

			// State and country show the Description of their lookup objects; the other address
			// columns read plain properties on the row.
			column = Lorrania.Client.Setup.Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "State"),
				TextAlignment.Center, "State.Description", TextAlignment.Left);
			grid.Columns.Insert(index, column);
			index++;

			column = Lorrania.Client.Setup.Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "ZipCode"),
				TextAlignment.Center, "AddressZipCode", TextAlignment.Left);
			grid.Columns.Insert(index, column);
			index++;

			column = Lorrania.Client.Setup.Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Country"),
				TextAlignment.Center, "Country.Description", TextAlignment.Left);
			grid.Columns.Insert(index, column);
			index++;

			column = Lorrania.Client.Setup.Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("ItemMaintenance", "WarrantyNotesColumnHeader"),
				TextAlignment.Center, "WarrantyNotes", TextAlignment.Left);
			grid.Columns.Insert(index, column);
			index++;

			column = Lorrania.Client.Setup.Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Notes"),
				TextAlignment.Center, "Notes", TextAlignment.Left);
			grid.Columns.Insert(index, column);
			index++;

			this.itemSerialNumberListView.View = grid;

			// Rows are ordered by serial number ascending once the view is assigned.
			this.itemSerialNumberListView.Sort("SerialNumber", ListSortDirection.Ascending);
		}

		/// <summary>
		/// Loads the item's activity log entries between the two dates chosen in
		/// activityDateRangePicker and lays out the grid columns.
		/// </summary>
		private void LoadActivityLogDataGridData()
		{
			IsProcessing = true;
			// Starts the grid with an empty collection, so it shows no rows when there is no
			// current item.
			activityLogDataGrid.ItemsSource = new ObservableCollection<ActivityLog>();

			DateTime startDate = this.activityDateRangePicker.StartDate.Value;
			DateTime endDate = this.activityDateRangePicker.EndDate.Value;

			if(Item != null)
			{
				startDate = this.activityDateRangePicker.StartDate.Value;
				endDate = this.activityDateRangePicker.EndDate.Value;

				// Passes the day after the picked end date as the upper bound; a range ending on
				// the 10th is sent to the manager with the 11th, so entries made during the 10th
				// can fall inside the range.
				List<ActivityLog> activityLogs = _activityManager.FindByDatesAndItemId(Item.Id, startDate, endDate.AddDays(1));

				// Binds the returned list directly; a plain List does not report later additions
				// to the grid the way the ObservableCollections above do.
				activityLogDataGrid.ItemsSource = activityLogs;
				// The column layout is built only when an item is present, after the rows are
				// bound.
				SetupActivityLogDataGrid();
			}

			IsProcessing = false;
		}
		#endregion
    }
}

/*
 * Lets the user split an item's due quantity across the item's inventory locations, then applies
 * that split to stock. The constructor keeps the due quantity, the item and a caller-owned
 * transaction list. SetupMainListControl builds the grid columns and hooks the edit handler, and
 * LoadMainListControlData binds the grid to the item's location list. Each edit recomputes that
 * row's pick quantity, clamps it to the remaining due and to on-hand stock, and refreshes the
 * totals. OK requires the picks to sum exactly to the due quantity, then lowers each location's
 * stock and appends inventory transactions to the caller's list. IsProcessing makes the handler
 * ignore changes raised while the code itself is updating rows.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Lorrania;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Controls;
using Lorrania.Resources;

namespace Lorrania.Invoices
{
	/// <summary>
	/// Interaction logic for InvoiceLocationPick.xaml
	/// </summary>
	public partial class InvoiceLocationPick : LorraniaListMaintenanceDialogUserControl
	{
		#region Members
		private LorraniaCheckBox _checkBox;
		private LorraniaQuantityTextBox _quantityTextBox;

		/// <summary>
		/// The total that the location picks are capped at while editing and must equal exactly
		/// when OK is pressed.
		/// </summary>
		private decimal _quantityToShip = 0;
		private Item _item = null;
		/// <summary>
		/// Supplied by the caller and only appended to, so the caller sees the transactions created
		/// on OK.
		/// </summary>
		private List<ItemInventoryTransaction> _itemInventoryTransactionList = null;
		#endregion
		
		#region Properties
		public Lorrania.BusinessObjects.InvoiceQuery InvoiceQuery { get; set; }
		#endregion

		#region Construction
		public InvoiceLocationPick(decimal quantityToShip, Item item, List<ItemInventoryTransaction> itemInventoryTransactionList)
		{
			_quantityToShip = quantityToShip;
			_item = item;
			_itemInventoryTransactionList = itemInventoryTransactionList;
			this.InitializeComponent();
		} // End constructor
		#endregion

		#region Initializing
		public override void Initialize()
		{
			base.Initialize();
		}
		#endregion

		#region Loading
		/// <summary>
		/// IsProcessing is set while ItemsSource is replaced, so any CellValueChanged raised by
		/// rebinding returns early in the handler.
		/// </summary>
		protected override void LoadMainListControlData()
		{
			this.IsProcessing = true;

			// Clearing first means a null item leaves the grid empty rather than showing an
			// earlier list.
			selectLinesDataGrid.ItemsSource = null;

			if(_item != null)
			{
				selectLinesDataGrid.ItemsSource = _item.ItemInventoryLocationList;
			}

			this.IsProcessing = false;

			base.LoadMainListControlData();
		} // End method
		#endregion

		#region Set up controls
		/// <summary>
		/// The first four columns are view-only; ShipOut and QuantityToShip are the editable ones,
		/// and their edits drive SelectLinesDataGrid_CellValueChanged. Each binding path is read
		/// from an ItemInventoryLocation row.
		/// </summary>
		protected override void SetupMainListControl()
		{
			#region Clear All Columns 
			selectLinesDataGrid.Columns.Clear();
			#endregion

			int columnIndex = 0;

			#region Default Location
			LorraniaDataGridCheckBoxColumn defaultLocationColumn = new LorraniaDataGridCheckBoxColumn();

			defaultLocationColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "DefaultLocation"));
			defaultLocationColumn.Binding = new System.Windows.Data.Binding("DefaultLocation");
			defaultLocationColumn.ColumnMode = ColumnMode.View;
			defaultLocationColumn.Width = DataGridLength.Auto;

			selectLinesDataGrid.Columns.Insert(columnIndex, defaultLocationColumn);
			columnIndex++;
			#endregion

			#region Location Description
			LorraniaDataGridTextColumn locationColumn = new LorraniaDataGridTextColumn();

			locationColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Location"));
			locationColumn.Binding = new System.Windows.Data.Binding("Location.Description");
			locationColumn.ColumnMode = ColumnMode.View;
			locationColumn.Width = DataGridLength.Auto;

			selectLinesDataGrid.Columns.Insert(columnIndex, locationColumn);
			columnIndex++;
			#endregion

			#region LocationType Description
			LorraniaDataGridTextColumn locationTypeColumn = new LorraniaDataGridTextColumn();

			locationTypeColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LocationType"));
			locationTypeColumn.Binding = new System.Windows.Data.Binding("Location.LocationType.Description");
			locationTypeColumn.ColumnMode = ColumnMode.View;
			locationTypeColumn.Width = DataGridLength.Auto;

			selectLinesDataGrid.Columns.Insert(columnIndex, locationTypeColumn);
			columnIndex++;
			#endregion

			#region Quantity
			LorraniaDataGridQuantityColumn quantityColumn = new LorraniaDataGridQuantityColumn();

			quantityColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityOnHandShort"));
			quantityColumn.Binding = new System.Windows.Data.Binding("Quantity");
			quantityColumn.ColumnMode = ColumnMode.View;
			quantityColumn.Width = DataGridLength.Auto;

			selectLinesDataGrid.Columns.Insert(columnIndex, quantityColumn);
			columnIndex++;
			#endregion

			#region ShipOut
			LorraniaDataGridCheckBoxColumn shipOutColumn = new LorraniaDataGridCheckBoxColumn();

			shipOutColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("InvoiceLocationPick", "PickFromColumnHeader"));
			shipOutColumn.ColumnMode = ColumnMode.Edit;
			shipOutColumn.Binding = new System.Windows.Data.Binding("ShipOut");
			shipOutColumn.Width = DataGridLength.Auto;

			selectLinesDataGrid.Columns.Insert(columnIndex, shipOutColumn);
			columnIndex++;
			#endregion

			#region QuantityToShip
			LorraniaDataGridQuantityColumn quantityToShipColumn = new LorraniaDataGridQuantityColumn();

			quantityToShipColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("InvoiceLocationPick", "QuantityToPickColumnHeader"));
			quantityToShipColumn.ColumnMode = ColumnMode.Edit;
			quantityToShipColumn.Binding = new System.Windows.Data.Binding("QuantityToShip");
			quantityToShipColumn.Width = DataGridLength.Auto;

			selectLinesDataGrid.Columns.Insert(columnIndex, quantityToShipColumn);
			columnIndex++;
			#endregion

			// The handler recomputes pick totals on every cell change.
			selectLinesDataGrid.CellValueChanged += SelectLinesDataGrid_CellValueChanged;
			selectLinesDataGrid.LoadUserPreferences();
		} // End method

		/// <summary>
		/// Starts with nothing picked, so the remaining balance equals the full due quantity.
		/// </summary>
		protected override void SetupControls()
		{
			itemLabel1.Content = _item.PartNumber;

			quantityDueContentControl.Content = _quantityToShip;
			quantityToShipContentControl.Content = "0";
			remainingBalanceContentControl.Content = _quantityToShip;

			base.SetupControls();
		} // End method
		#endregion

		#region Event methods
		/// <summary>
		/// Recomputes the selected row's pick from the other rows' picks, the due quantity and the
		/// row's on-hand stock, then shows the totals.
		/// </summary>
		private void SelectLinesDataGrid_CellValueChanged(object sender, RoutedEventArgs e)
		{
			e.Handled = true;

			if(this.IsProcessing)
				return;

			ItemInventoryLocation itemInventoryLocation = selectLinesDataGrid.SelectedItem as ItemInventoryLocation;

			if(itemInventoryLocation == null)
				return;

			this.IsProcessing = true;
			
			#region Qty to ship and total ship out quantity
			// Sum of the picks on every row except the edited one, with null picks counted as 0.
			decimal otherLocationTotalQuantityToShip = 0;

			int count = _item.ItemInventoryLocationList.Count;

			for(int i = 0; i < count; i++)
			{
				ItemInventoryLocation location = _item.ItemInventoryLocationList[i];

				// Compared by reference, so only the selected row object is skipped.
				if(location == itemInventoryLocation)
					continue;

				decimal qtyToShip = 0;

				if(location.QuantityToShip != null)
					qtyToShip = (decimal)location.QuantityToShip;

				otherLocationTotalQuantityToShip += qtyToShip;
			} // End forloop

			decimal onHandQuantity = 0;

			if(itemInventoryLocation.Quantity != null)
				onHandQuantity = (decimal)itemInventoryLocation.Quantity;

			decimal currentQuantityToShip = 0;

			if(itemInventoryLocation.ShipOut)
			{
				if(itemInventoryLocation.QuantityToShip != null)
				{
					currentQuantityToShip = (decimal)itemInventoryLocation.QuantityToShip;
				}
				else
				{
					// Automatically fills in remaining balance quantity 
					decimal currentlocationQuantityToShip = _quantityToShip - otherLocationTotalQuantityToShip;

					// Example: due 10, other rows pick 4, on hand 5: 10 - 4 = 6 exceeds 5, so the
					// row is filled with 5.
					if(currentlocationQuantityToShip > onHandQuantity)
						currentQuantityToShip = onHandQuantity;
					else
						currentQuantityToShip = currentlocationQuantityToShip;

					itemInventoryLocation.QuantityToShip = currentQuantityToShip;
				} // End if
			} // End if
			else
			{
				// Unticking ShipOut clears the row's pick, so it no longer counts toward the
				// total.
				if(itemInventoryLocation.QuantityToShip != null)
				{
					itemInventoryLocation.QuantityToShip = null;
					currentQuantityToShip = 0;
				} // End if
			} // End if

			decimal totalShipOutQty = currentQuantityToShip + otherLocationTotalQuantityToShip;

			#region Too much ship out quantity validation
			// Example: due 10, other rows 4, user enters 8: the total of 12 exceeds 10, so the row
			// is cut to 10 - 4 = 6.
			if(totalShipOutQty > _quantityToShip)
			{
				// The pending edit is committed before the message box and cancelled after it; the
				// row value is then overwritten with the clamped amount.
				selectLinesDataGrid.CommitEdit();

				UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("InvoiceLocationPick", "OverQuantityDialogMessage"));

				selectLinesDataGrid.CancelEdit();

				currentQuantityToShip = _quantityToShip - otherLocationTotalQuantityToShip;

				itemInventoryLocation.QuantityToShip = currentQuantityToShip;
			} // End if 
			#endregion

			#region Over location quantity validation
			// This check runs after the due-quantity clamp, so on-hand stock is the final limit.
			// Continuing the example, 6 exceeds on hand 5, so the row becomes 5.
			if((currentQuantityToShip > 0) && (currentQuantityToShip > onHandQuantity))
			{
				selectLinesDataGrid.CommitEdit();

				UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("InvoiceLocationPick", "OverQuantityLocationDialogMessage"));

				selectLinesDataGrid.CancelEdit();

				currentQuantityToShip = onHandQuantity;

				itemInventoryLocation.QuantityToShip = currentQuantityToShip;
			} // End if
			#endregion

			// Recomputed because either clamp may have changed the row's pick. Continuing the
			// example: 5 + 4 = 9 picked, 1 remaining.
			totalShipOutQty = currentQuantityToShip + otherLocationTotalQuantityToShip;

			quantityToShipContentControl.Content = totalShipOutQty;

			remainingBalanceContentControl.Content = _quantityToShip - totalShipOutQty;
			#endregion

			this.IsProcessing = false;
		} // End method

		/// <summary>
		/// Applies the picks only when they sum exactly to the due quantity; otherwise it shows an
		/// error and the dialog stays open.
		/// </summary>
		private void OKButton_Click(object sender, RoutedEventArgs e)
		{
			decimal totalShipOutQty = 0;

			int count = _item.ItemInventoryLocationList.Count;

			for(int i = 0; i < count; i++)
			{
				ItemInventoryLocation itemInventoryLocation = _item.ItemInventoryLocationList[i];

				decimal qtyToShip = 0;

				if(itemInventoryLocation.QuantityToShip != null)
					qtyToShip = (decimal)itemInventoryLocation.QuantityToShip;

				totalShipOutQty += qtyToShip;
			} // End forloop

			// The match must be exact. For example, due 10 with picks totalling 9.5 is rejected.
			if(_quantityToShip != totalShipOutQty)
			{
				UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("InvoiceLocationPick", "WrongQuantityDueDialogMessage"));
				return;
			} // End if

			count = _item.ItemInventoryLocationList.Count;

			for(int i = 0; i < count; i++)
			{
				ItemInventoryLocation itemInventoryLocation = _item.ItemInventoryLocationList[i];

				decimal qtyToShip = 0;

				if(itemInventoryLocation.QuantityToShip != null)
					qtyToShip = (decimal)itemInventoryLocation.QuantityToShip;

				decimal onHandQuantity = 0;

				if(itemInventoryLocation.Quantity != null)
					onHandQuantity = (decimal)itemInventoryLocation.Quantity;

				// Example: on hand 5 with a pick of 3 leaves 2 at that location.
				onHandQuantity -= qtyToShip;

				itemInventoryLocation.Quantity = onHandQuantity;

				// Reset to 0 rather than null once the pick has been taken out of stock.
				itemInventoryLocation.QuantityToShip = 0;

				// The pick is passed as a negative quantity because stock leaves the location. A
				// transaction is requested for every row, including rows with a 0 pick, and only
				// non-null results are kept.
				ItemInventoryTransaction itemInventoryTransaction = Lorrania.Client.Util.InventoryParameter.CreateInvoiceItemInventoryTransaction(_item, itemInventoryLocation, -qtyToShip);

				if(itemInventoryTransaction != null)
					_itemInventoryTransactionList.Add(itemInventoryTransaction);
			} // End forloop

			// The OK result tells the caller that the stock changes and transactions were applied.
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.StartClose();
			this.CloseWindow();
		} // End method 
		#endregion
	} // End class
} // End namespace

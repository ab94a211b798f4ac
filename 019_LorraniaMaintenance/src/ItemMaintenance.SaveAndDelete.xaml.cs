/*
 * Saves, validates, soft-deletes, copies and reports on the item shown in the item maintenance
 * window, and wires the checkbox and item-type radio button handlers that keep the form
 * consistent. The overridden hooks share the pending `_activityLogs` list. CorrectSaveData and
 * DeleteData append entries to it, and once the item is stored each entry's ItemFK is set to
 * Item.Id before LogActivity writes the whole list. `IsProcessing` is raised while data is being
 * changed, and the radio button handlers check it so that programmatic changes are not handled as
 * user clicks. SaveData writes the item together with its inventory, picture, division link and
 * default inventory location inside one LorraniaTransaction, then refreshes cached division and
 * location data.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Linq;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Windows.Media.Animation;

using Lorrania.Client.Controls;
using Lorrania.Client.Log;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Resources;

using Lorrania.Maintenance.Report.Design;

using Lorrania.Persistence;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.BusinessObjects;
using Lorrania.Maintenance.UIManager;
using Lorrania.Services.Accounting.Service;

#endregion

namespace Lorrania.Maintenance
{
	/// <summary>
	/// Interaction logic for ItemMaintenance.xaml
	/// </summary>
	public partial class ItemMaintenance : LorraniaMaintenanceWindowUserControl
	{
		#region Private Methods
		/// <summary>
		/// Rebuilds the activity log grid from scratch. It inserts six columns in a fixed order,
		/// each with a localized header and a binding path into the log entry (for example
		/// User.FirstName), then applies the user's stored grid preferences.
		/// </summary>
		private void SetupActivityLogDataGrid()
		{
			// Clearing first means calling this again does not add a second set of columns.
			activityLogDataGrid.Columns.Clear();

			// ACTIVITY_LOG_F_NAME
			int columnIndex = 0;
			LorraniaDataGridTextColumn firstNameColumn = new LorraniaDataGridTextColumn();
			firstNameColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText(@"Common", @"FirstName"));
			firstNameColumn.ColumnMode = ColumnMode.Fixed;
			firstNameColumn.Binding = new Binding(@"User.FirstName");
			firstNameColumn.Width = DataGridLength.Auto;
			activityLogDataGrid.Columns.Insert(columnIndex, firstNameColumn);
			columnIndex++;

			// ACTIVITY_LOG_L_NAME
			LorraniaDataGridTextColumn lastNameColumn = new LorraniaDataGridTextColumn();
			lastNameColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText(@"Common", @"LastName"));
			lastNameColumn.ColumnMode = ColumnMode.Fixed;
			lastNameColumn.Binding = new Binding(@"User.LastName");
			lastNameColumn.Width = DataGridLength.Auto;
			activityLogDataGrid.Columns.Insert(columnIndex, lastNameColumn);
			columnIndex++;

			// DATE_STAMP
			LorraniaDataGridDateColumn dateStampTextColumn = new LorraniaDataGridDateColumn();
			dateStampTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText(@"ItemMaintenance", @"ActivityDateColumnHeader"));
			dateStampTextColumn.ColumnMode = ColumnMode.Fixed;
			dateStampTextColumn.Binding = new Binding(@"DateStamp");
			dateStampTextColumn.Width = DataGridLength.Auto;
			activityLogDataGrid.Columns.Insert(columnIndex, dateStampTextColumn);
			columnIndex++;

			// ACTIVITY_LOG_TYPE
			LorraniaDataGridTextColumn activityLogTypeColumn = new LorraniaDataGridTextColumn();
			activityLogTypeColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText(@"Common", @"ActivityType"));
			activityLogTypeColumn.ColumnMode = ColumnMode.Fixed;
			activityLogTypeColumn.Binding = new Binding(@"ActivityLogType.Description");
			activityLogTypeColumn.Width = DataGridLength.Auto;
			activityLogDataGrid.Columns.Insert(columnIndex, activityLogTypeColumn);
			columnIndex++;

			// LOG_OLD_VALUE
			LorraniaDataGridTextColumn oldValueForUpdatesColumn = new LorraniaDataGridTextColumn();
			oldValueForUpdatesColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText(@"Common", @"OldValue"));
			oldValueForUpdatesColumn.ColumnMode = ColumnMode.Fixed;
			oldValueForUpdatesColumn.Binding = new Binding(@"OldVal");
			oldValueForUpdatesColumn.Width = DataGridLength.Auto;
			activityLogDataGrid.Columns.Insert(columnIndex, oldValueForUpdatesColumn);
			columnIndex++;

			// LOG_COMMENTS
			LorraniaDataGridTextColumn commentsColumn = new LorraniaDataGridTextColumn();
			commentsColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText(@"Common", @"Comment"));
			// This is the only column in Star mode, while the others stay Fixed, even though every
			// column starts with an Auto width.
			commentsColumn.ColumnMode = ColumnMode.Star;
			commentsColumn.Binding = new Binding(@"Comment");
			commentsColumn.Width = DataGridLength.Auto;
			activityLogDataGrid.Columns.Insert(columnIndex, commentsColumn);
			columnIndex++;

			// Preferences are loaded only after every column is inserted, so they apply to the
			// final column set.
			activityLogDataGrid.LoadUserPreferences();
		}

		/// <summary>
		/// Prepares the item for saving and queues log entries describing what changed.
		/// IsProcessing stays true throughout, so the ChangeItemType call below does not re-enter
		/// the type radio button handler's refresh chain.
		/// </summary>
		protected override void CorrectSaveData()
		{
			IsProcessing = true;
			_allowMainItemCkBX = false;
			//Log
			if (Item.IsNew)
			{ // "ITEM_ADDED" - Item added
				// A new item gets only this entry; the part number, revision and archive tracking
				// below is skipped.
				_activityLogs.Add(LogActivity.CreatedBasicLog("011", string.Empty, string.Empty, string.Empty));
			}
			else
			{
				// A change is logged only when an old value was captured (non-empty) and differs.
				// The new value is passed before the old one, so changing "A-1" to "A-2" logs
				// ("A-2", "A-1").
				if (_oldPartNumber != string.Empty && _oldPartNumber != Item.PartNumber)
				{ //Log Track value changes
					_activityLogs.Add(LogActivity.CreatedBasicLog("002", Item.PartNumber, _oldPartNumber, string.Empty));
				}
				//Log
				if (_oldRevision != string.Empty && _oldRevision != Item.Revision)
				{ //Log Track value changes
					_activityLogs.Add(LogActivity.CreatedBasicLog("003", Item.Revision, _oldRevision, string.Empty));
				}
				// Checking archive stamps InactiveDate only when it is still empty, so an already
				// archived item keeps its first date and gets no second log entry. Unchecking
				// clears the date without logging, and a null IsChecked does neither.
				if (archiveCheckBox.IsChecked == true)
				{
					if (Item.InactiveDate == null)
					{
						Item.InactiveDate = DateTime.Now;
						_activityLogs.Add(LogActivity.CreatedBasicLog("004", string.Empty, string.Empty, string.Empty));
					}
				}
				if (archiveCheckBox.IsChecked == false)
				{
					if (Item.InactiveDate != null)
					{
						Item.InactiveDate = null;
					}
				}
			}
			// Breakouts are sorted and the item type is taken from the radio buttons just before
			// the save.
			Item.SortBreakOuts();
			ChangeItemType();
			IsProcessing = false;
		}

		/// <summary>
		/// Runs the checks in order and stops at the first failure. It shows a warning, moves focus
		/// to the offending control and returns false, and returns true only when every check
		/// passes.
		/// </summary>
		protected override Boolean ValidateSaveData()
		{
			// Rejects empty and whitespace-only part numbers.
			if (partNumberTextBox.TextBox.Text == string.Empty || partNumberTextBox.TextBox.Text.Trim() == string.Empty)
			{
				Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText(@"Common", @"InvalidPartNumberValidationDialogMessage"));
				partNumberTextBox.Focus();
				return false;
			}
			// The duplicate part number check runs only when material is not selected. It passes
			// when there are no matches, or exactly one match whose key is this item. Two matches
			// bring up a confirmation, and the user may accept the duplicate. A null lookup result
			// skips the check.
			if (materialRadioButton.IsChecked == false)
			{
				List<Item> items = _itemManager.FindByPartNumber2(partNumberTextBox.TextBox.Text);
				if (items != null && !(items.Count == 1 && Item.ItemPK == items[0].ItemPK || items.Count == 0))
				{
					if (!Lorrania.Client.UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText(@"Common", @"DuplicatePartNumberConfirmationDialogMessage")))
					{
						partNumberTextBox.Focus();
						return false;
					}
				}
			}
			if (unitOfMeasureSetComboBox.ComboBox.SelectedItem == null)
			{
				Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText(@"ItemMaintenance", @"NoUnitOfMeasureSetDialogMessage"));
				unitOfMeasureSetComboBox.Focus();
				return false;
			}
			// For item type "001" with no party, the save is blocked when
			// SelectPartyOnStandardItem is true, or when the division, its parameter or the flag
			// itself is null. Only an explicit false lets it through.
			if (Item.ItemType.Code == "001" && Item.Party == null)
			{
				if (UserContext.CurrentDivision != null && UserContext.CurrentDivision.DivisionParameter != null &&
					UserContext.CurrentDivision.DivisionParameter.SelectPartyOnStandardItem == true)
				{
					Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText(@"Common", @"NoCustomerSelectedDialogMessage"));
					partyTextBox.Focus();
					return false;
				}
				if (UserContext.CurrentDivision == null || UserContext.CurrentDivision.DivisionParameter == null ||
					UserContext.CurrentDivision.DivisionParameter.SelectPartyOnStandardItem == null)
				{
					Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText(@"Common", @"NoCustomerSelectedDialogMessage"));
					partyTextBox.Focus();
					return false;
				}
			}
			// A calculation type is required only for material, hardware or outside process items.
			if ((materialRadioButton.IsChecked == true || hardwareRadioButton.IsChecked == true || outsideProcessRadioButton.IsChecked == true) &&
				calculationTypeComboBox.ComboBox.SelectedItem == null)
			{
				Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText(@"ItemMaintenance", @"NoCalculationTypeDialogMessage"));
				calculationTypeComboBox.Focus();
				return false;
			}

			// The vendor unit must be present and greater than zero. Value is unboxed to decimal,
			// so when set it must hold a decimal.
			if (vendorUnitTextBox.Value == null)
			{// VENDOR_UNIT_TEXTBOX
				Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText(@"ItemMaintenance", @"VendorUnitBlankValidationDialogMessage"));
				vendorUnitTextBox.Focus();
				return false;
			}
			if ((decimal)vendorUnitTextBox.Value == 0M)
			{// VENDOR_UNIT_TEXTBOX
				Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText(@"ItemMaintenance", @"VendorUnitZeroValidationDialogMessage"));
				vendorUnitTextBox.Focus();
				return false;
			}
			if (unitOfMeasureSetComboBox.ComboBox.SelectedItem == null)
			{// UNIT_OF_MEASURE_SET_COMBOBOX
				Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText(@"Common", @"UnitOfMeasureSetBlankValidationDialogMessage"));
				unitOfMeasureSetComboBox.Focus();
				return false;
			}
			if ((decimal)vendorUnitTextBox.Value <= 0M)
			{// VENDOR_UNIT_TEXTBOX
				Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText(@"ItemMaintenance", @"VendorUnitEqualZeroValidationDialogMessage"));
				vendorUnitTextBox.Focus();
				return false;
			}
			// Material items need both a stock length and a stock width. Focus goes to the length
			// box even if only the width is missing.
			if (materialRadioButton.IsChecked.Value)
			{
				// If material then check to see if sizes entered
				if (stockLengthTextBox.TextBox.Value == null || stockWidthTextBox.TextBox.Value == null)
				{ // STOCK_LENGTH_TEXTBOX, STOCK_WIDTH_TEXTBOX
					Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText(@"ItemMaintenance", @"NoStockSizesDialogMessage"));
					stockLengthTextBox.Focus();
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Runs only when Item and every manager are non-null, and returns false if the current
		/// division or its parameter is missing. An ItemDivision link is built when the item has
		/// none, and a default inventory location when it has no inventory locations. If the
		/// division has no default location, one is built too. All records are written in one
		/// transaction, then the caches are refreshed and the activity logs are saved.
		/// </summary>
		protected override Boolean SaveData()
		{
			if (Item != null && _itemManager != null && _itemInventoryManager != null && _itemDivisionManager != null
				&& _locationManager != null && _divisionParameterManager != null && _itemInventoryLocationManager != null)
			{
				IsProcessing = true;
				try
				{
					Division currentDivision = UserContext.CurrentDivision;
					if (currentDivision == null)
					{
						IsProcessing = false;
						return false;
					}
					DivisionParameter currentDivisionParameter = currentDivision.DivisionParameter;
					if (currentDivisionParameter == null)
					{
						IsProcessing = false;
						return false;
					}
					bool saveLocationInfo = false;
					Location currentDefaultLocation = currentDivisionParameter.Location;
					ItemDivision itemDivision = null;
					ItemInventoryLocation itemInventoryLocation = null;
					// The division and inventory-location needs are judged separately. An existing
					// item with a division but no inventory locations gets only a new inventory
					// location.
					bool newItem = Item.IsNew || !Item.IsNew && Item.ItemDivisionList.Count == 0;
					if (newItem)
					{
						itemDivision = new ItemDivision();
						itemDivision.DivisionFK = currentDivision.Id;

					}
					newItem = Item.IsNew || !Item.IsNew && Item.ItemInventoryLocationList.Count == 0;
					if (newItem)
					{
						itemInventoryLocation = ItemInventoryUtil.CreateItemInventoryLocation(Item, null, true);

						if (currentDefaultLocation == null)
						{
							// The new default location exists only in memory until the
							// transaction. saveLocationInfo marks that it must be saved and
							// attached to the division parameter.
							currentDefaultLocation = new Location();
							currentDefaultLocation.Code = @"DEFAULT";
							currentDefaultLocation.Description = @"Default Location for Division " + currentDivision.Name;
							// FirstOrDefault leaves LocationType null if the cache has no type
							// with code "001".
							currentDefaultLocation.LocationType = CachedData.LocationTypeList.Where(locationType1 => locationType1.Code == @"001").FirstOrDefault();
							currentDefaultLocation.Division = currentDivision;
							currentDefaultLocation.Notes = @"DEFAULT LOCATION";
							currentDefaultLocation.IsChanged = true;
							saveLocationInfo = true;

						}
						itemInventoryLocation.Location = currentDefaultLocation;
						itemInventoryLocation.Comment = @"DEFAULT LOCATION";
						itemInventoryLocation.Container = @"NONE";
						itemInventoryLocation.Revision = @"NONE";
					}
					// The save order matters. Inventory and picture are saved first so their
					// references can be put on Item, and Item is saved before the division link
					// and inventory location, which need Item.Id. The location is saved before the
					// division parameter that points to it.
					using (LorraniaTransaction transaction = new LorraniaTransaction())
					{
						if (_itemInventory != null)
						{
							_itemInventoryManager.Save(_itemInventory);
							Item.ItemInventory = _itemInventory;
						}
						if (_picture != null)
						{
							if (_picture.IsNew || _picture.IsChanged)
							{
								_pictureManager.Save(_picture);
								Item.PictureFK = _picture.Id;
								Item.IsChanged = true;
							}
						}
						_itemManager.Save(Item);

						if (itemDivision != null)
						{
							itemDivision.ItemFK = Item.Id;
							_itemDivisionManager.Save(itemDivision);
						}

						if (itemInventoryLocation != null)
						{
							if (saveLocationInfo)
							{
								_locationManager.Save(currentDefaultLocation);
								currentDivisionParameter.Location = currentDefaultLocation;
								_divisionParameterManager.Save(currentDivisionParameter);
							}
							itemInventoryLocation.Location = currentDefaultLocation;
							itemInventoryLocation.Item = Item;
							_itemInventoryLocationManager.Save(itemInventoryLocation);
						}
						// Complete is reached only when every save succeeds; an exception leaves
						// the using block without it.
						transaction.Complete();
					}
					// After a default location is created, the division list is reloaded and the
					// refreshed division is put into both user contexts. Later saves then see the
					// new default location instead of creating another.
					if (saveLocationInfo)
					{
						currentDefaultLocation = _locationManager.FindById(currentDefaultLocation.Id);
						CachedData.LoadDivisionList();
						currentDivision = CachedData.DivisionList.Where(division1 => division1.DivisionPK == currentDivision.Id).FirstOrDefault();
						Lorrania.Client.UIManager.UIManager.CurrentUserContext.CurrentDivision = currentDivision;
						Lorrania.Services.Cache.CachedData.CurrentUserContext.CurrentDivision = currentDivision;
						CachedData.LoadLocationList();
						CachedData.LoadLocationFromCurrentDivisionList();
					}
					IsEdit = false;
				}
				catch (Exception e)
				{
					// PopUpShowing is raised only while the error dialog is open.
					PopUpShowing = true;
					Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText(@"Common", @"UnableSaveDataErrorDialogMessage", new string[] { e.ToString() }));
					PopUpShowing = false;
					IsProcessing = false;
					return false;
				}
				IsProcessing = false;


				//Log
				for (int i = 0; i < _activityLogs.Count; i++) _activityLogs[i].ItemFK = Item.Id;
				// The logs are written after the item transaction, so a new item's generated Id is
				// available. A log failure only shows an error, and the save still returns true.
				try
				{
					//save all logs of Item.
					LogActivity.SaveActivityLogs(_activityLogs);
				}
				catch (Exception e)
				{
					Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText(@"Common", @"UnableSaveActivityLogsErrorDialogMessage", new string[] { e.ToString() }));
				}
			}
			return true;
		}

		protected override void EndSaveData()
		{
			base.EndSaveData();
		}

		/// <summary>
		/// Soft delete: the item is kept and saved with InactiveDate set to now. It then logs code
		/// "004", the same code used for archiving in CorrectSaveData, and stamps and saves all
		/// pending logs. A log failure still returns true.
		/// </summary>
		protected override Boolean DeleteData()
		{
			if (Item != null && _itemManager != null)
			{
				IsProcessing = true;

				try
				{
					Item.InactiveDate = DateTime.Now;
					Item.IsChanged = true;
					_itemManager.Save(Item);
					IsEdit = false;
				}
				catch (Exception e)
				{
					Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText(@"Common", @"UnableDeleteDataErrorDialogMessage", new string[] { e.ToString() }));
					IsProcessing = false;
					return false;
				}
				IsProcessing = false;


				// ACTIVITY_LOGS
				//Log
				_activityLogs.Add(LogActivity.CreatedBasicLog("004", string.Empty, string.Empty, string.Empty));

				for (int i = 0; i < _activityLogs.Count; i++) _activityLogs[i].ItemFK = Item.Id;
				try
				{
					LogActivity.SaveActivityLogs(_activityLogs);
				}
				catch (Exception e)
				{
					Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText(@"Common", @"UnableSaveActivityLogsErrorDialogMessage", new string[] { e.ToString() }));
				}
			}
			return true;
		}

		/// <summary>
		/// Copies the item using the options chosen in the dialog and returns null if the dialog is
		/// not confirmed. The options are bit flags; for example 6 sets vendor (2) and catalog
		/// category (4) and leaves division (8) and kit (16) off. Bit 1 is not read here.
		/// </summary>
		protected override Lorrania.BusinessObjects.BusinessEntityBase CopyData()
		{
			int copyItemOptions;
			System.Windows.Forms.DialogResult dr = Lorrania.Maintenance.UIManager.UIManager.ShowItemCopyOptionDialog(out copyItemOptions);
			if (dr != System.Windows.Forms.DialogResult.OK)
			{
				return null;
			}

			Item.IncludeVendorWhenCopy = ((copyItemOptions & 2) == 2);
			Item.IncludeCatalogCategoryWhenCopy = ((copyItemOptions & 4) == 4);
			Item.IncludeDivisionWhenCopy = ((copyItemOptions & 8) == 8);
			Item.IncludeKitWhenCopy = ((copyItemOptions & 16) == 16);
			// Categories and divisions are loaded before CopyWithOutPKFrom so the copy can take
			// them from the source item.
			if (Item.IncludeCatalogCategoryWhenCopy)
			{
				LoadCategoriesListViewData();
			}
			if (Item.IncludeDivisionWhenCopy)
			{
				LoadDivisionsListViewData();
			}
			Item copyItem = new Item();

			copyItem.CopyWithOutPKFrom(Item);
			// The copy's part number gets " - " plus the localized "Copy" text, which marks it as
			// a copy.
			copyItem.PartNumber = copyItem.PartNumber + @" - " + LorraniaGUILanguage.GetGUIText(@"Common", @"Copy");

			// The copy gets a fresh inventory record and one inventory location at the current
			// division's default location, not the source item's.
			ItemInventory copyItemInventory = ItemInventoryUtil.CreateItemInventory();
			copyItemInventory.IsChanged = true;

			copyItem.ItemInventory = copyItemInventory;
			copyItem.ItemInventoryLocationList = new System.Collections.ObjectModel.ObservableCollection<ItemInventoryLocation>();
			ItemInventoryLocation copyItemInventoryLocation = ItemInventoryUtil.CreateItemInventoryLocation(copyItem, UserContext.CurrentDivision.DivisionParameter.Location, true);
			copyItem.AddItemInventoryLocation(copyItemInventoryLocation);

			// If saving fails, an error is shown and the unsaved copy is still returned.
			try
			{
				using (LorraniaTransaction transaction = new LorraniaTransaction())
				{
					if (_itemManager != null && copyItem != null)
					{
						_itemManager.Save(copyItem);
					}
					transaction.Complete();
				}
			}
			catch (Exception e)
			{
				Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText(@"Common", @"UnableSaveDataErrorDialogMessage", new string[] { e.ToString() }));
			}
			return copyItem;
		}
		/// <summary>
		/// Handles click event of the Document button
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DocumentButton_Click(object sender, RoutedEventArgs e)
		{
			// The document type is looked up by code "002" and may be null. The document count is
			// reloaded afterwards.
			var documentType = CachedData.DocumentTypeList.Where(dt => dt.Code == "002").FirstOrDefault();
			Lorrania.Client.UIManager.UIManager.ShowPickDocumentWindow(Item.Id.ToString(), documentType);
			LoadDocumentAmount();
		}

		/// <summary>
		/// Only report type code "047001" produces a report. Any other code, a null reportDivision
		/// or a null report returns null.
		/// </summary>
		protected override LorraniaReport CreateReport(ReportDivision reportDivision)
		{
			LorraniaReport lorraniaReport = null;

			if (reportDivision != null)
			{
				BusinessObjects.Report report = reportDivision.Report;
				if (report != null)
				{
					ReportType reportType = report.ReportType;
					switch (reportType.Code)
					{
						case "047001": // Item Listing
							lorraniaReport = new ItemInventoryReport();
							break;
						default:
							break;
					}
				}
			}
			return lorraniaReport;
		}

		protected override object LoadReportData()
		{
			if (Item != null)
			{
				// The report gets a one-element list holding the current item.
				return new List<Item> { Item };
			}
			return null;
		}
		#endregion

		#region Event Handlers
		#region InventoriableCheckBox

		/// <summary>
		/// Checking and unchecking both update the inventoriable-dependent controls and then the
		/// edit state.
		/// </summary>
		private void InventoriableCheckBox_Checked(object sender, RoutedEventArgs e)
		{
			InventoriableStatus();
			ChangeEditStatus();
		}

		private void InventoriableCheckBox_Unchecked(object sender, RoutedEventArgs e)
		{
			InventoriableStatus();
			ChangeEditStatus();
		}

		#endregion

		#region OnHold CheckBox

		private void OnHoldCheckBox_Checked(object sender, RoutedEventArgs e)
		{
			ChangeEditStatus();
		}

		private void OnHoldCheckBox_Unchecked(object sender, RoutedEventArgs e)
		{
			ChangeEditStatus();
		}

		#endregion

		#region Archive CheckBox

		private void ArchivedCheckBox_Checked(object sender, RoutedEventArgs e)
		{
			ChangeEditStatus();
		}

		/// <summary>
		/// Unchecking clears InactiveDate right away. Checking does not set the date;
		/// CorrectSaveData does that at save time.
		/// </summary>
		private void ArchivedCheckBox_Unchecked(object sender, RoutedEventArgs e)
		{
			Item.InactiveDate = null;
			ChangeEditStatus();
		}

		#endregion

		#region Type RadioButton
		/// <summary>
		/// Ignored while IsProcessing, so programmatic type changes skip the refresh chain.
		/// Calculation types are loaded before their binding is set. For the standard button,
		/// SetPartInfoGridStatus runs whether or not it is checked and even while processing.
		/// </summary>
		private void TypeRadioButton_Clicked(object sender, RoutedEventArgs e)
		{
			RadioButton theButton = sender as RadioButton;
			if (theButton.IsChecked == true)
			{
				if (IsProcessing)
					return;

				ChangeItemType();
				LoadCalculationTypeComboBoxData();
				SetCalculationTypeBinding();
				ChangeGeneralLedgerAccountComboboxes();
				ChangeUnitOfMeasureSet();
				ChangeEditStatus();
				SetPriceOptions();
			}
			if (theButton.Equals(standardRadioButton))
			{
				SetPartInfoGridStatus();
			}
		}

		/// <summary>
		/// Stops the item from leaving the kit type while it still has kits. If the kit list is not
		/// loaded yet, it is loaded through the tab's focus handler. When kits exist, the kit
		/// button is checked again and the event is marked handled.
		/// </summary>
		private void KitRadioButton_Unchecked(object sender, RoutedEventArgs e)
		{
			if (IsProcessing)
				return;

			var kits = kitsListView.ItemsSource as ObservableCollection<ItemKit>;
			if (kits == null)
			{
				KitsInformationTabItem_GotFocus(null, null); // Load Kits
				kits = kitsListView.ItemsSource as ObservableCollection<ItemKit>;
			}
			if (kits == null || kits.Count == 0)
				return;
			kitRadioButton.IsChecked = true;
			e.Handled = true;
		}

		#endregion
		#endregion
	}
}

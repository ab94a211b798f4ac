/*
 * Opens, edits, saves, deletes and prints one purchase order in a maintenance window, and updates
 * the search criteria when the search controls change. GetData reloads the order by Id together
 * with its lines and suppliers. CorrectOpenData fills unset flags, and the open-exist overrides
 * record the original status and reset the pending activity logs. Edit takes a file lock before
 * switching to Edit mode. SaveData and DeleteData flush the activity logs queued in _activityLogs.
 * LoadReportData computes _reportTotalValue and _reportForeignTotal, which SetReportParameters
 * reads afterwards, so report data must be loaded before parameters are set. IsProcessing is
 * raised while code changes controls so the search handlers ignore those changes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml.Serialization;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client.Controls;
using Lorrania.Client.Log;
using Lorrania.Client.Security;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Services.Cache;
using TabControl = Lorrania.Controls.LorraniaTabControl;

namespace Lorrania.PurchaseOrders
{
	public partial class PurchaseOrderMain : LorraniaMaintenanceWindowUserControl
	{
		/// <summary>
		/// Uses the passed entity only for its Id and returns a freshly read order instead. The
		/// result is null when the argument is not a PurchaseOrder, when _purchaseOrderManager is
		/// null, or when no order has that Id. On success, both the line list and the supplier list
		/// are non-null.
		/// </summary>
		protected override BusinessEntityBase GetData(BusinessEntityBase existData)
		{
			BusinessEntityBase result = null;
			var purchaseOrder = existData as PurchaseOrder;
			if (purchaseOrder != null && _purchaseOrderManager != null)
			{
				var foundPurchaseOrder = _purchaseOrderManager.FindById(purchaseOrder.Id);
				if (foundPurchaseOrder != null)
				{
					LoadPurchaseOrderLineData(foundPurchaseOrder);

					var purchaseOrderSupplierList = _purchaseOrderSupplierManager.FindByPurchaseOrderId(foundPurchaseOrder.Id);
					if (purchaseOrderSupplierList != null)
					{
						foundPurchaseOrder.PurchaseOrderSupplierList =
							new ObservableCollection<PurchaseOrderSupplier>(purchaseOrderSupplierList);
					}

					// Covers a null result from the supplier manager, so later code such as the
					// CorrectSaveData loops can take Count without a null check.
					if (foundPurchaseOrder.PurchaseOrderSupplierList == null)
					{
						foundPurchaseOrder.PurchaseOrderSupplierList = new ObservableCollection<PurchaseOrderSupplier>();
					}
				}
				result = foundPurchaseOrder;
			}
			return result;
		}

		/// <summary>
		/// Replaces the order's line list with a new ObservableCollection built from the manager's
		/// result, or an empty one if that result is null, so the list is never left null.
		/// </summary>
		private void LoadPurchaseOrderLineData(PurchaseOrder purchaseOrder)
		{
			var purchaseOrderLineList = _purchaseOrderLineManager.FindByPurchaseOrderId(purchaseOrder.Id);
			if (purchaseOrderLineList != null)
			{
				purchaseOrder.PurchaseOrderLineList = new ObservableCollection<PurchaseOrderLine>(purchaseOrderLineList);
			}

			if (purchaseOrder.PurchaseOrderLineList == null)
			{
				purchaseOrder.PurchaseOrderLineList = new ObservableCollection<PurchaseOrderLine>();
			}
		}

		/// <summary>
		/// Gives unset nullable flags a definite value so bound controls never see null, and keeps
		/// any value already set. ShowByHomeCurrency defaults to true; every other flag here
		/// defaults to false.
		/// </summary>
		protected override void CorrectOpenData()
		{
			if (!PurchaseOrder.PurchaseOrderPrinted.HasValue)
			{
				PurchaseOrder.PurchaseOrderPrinted = false;
			}

			if (!PurchaseOrder.ReceivingHold.HasValue)
			{
				PurchaseOrder.ReceivingHold = false;
			}

			if (!PurchaseOrder.PurchaseOrderRejected.HasValue)
			{
				PurchaseOrder.PurchaseOrderRejected = false;
			}

			if (!PurchaseOrder.ShowByHomeCurrency.HasValue)
			{
				PurchaseOrder.ShowByHomeCurrency = true;
			}

			if (!PurchaseOrder.ShipToCustomer.HasValue)
			{
				PurchaseOrder.ShipToCustomer = false;
			}

			if (!PurchaseOrder.UserDefinedBit1.HasValue)
			{
				PurchaseOrder.UserDefinedBit1 = false;
			}

			if (!PurchaseOrder.UserDefinedBit2.HasValue)
			{
				PurchaseOrder.UserDefinedBit2 = false;
			}

			if (!PurchaseOrder.UserDefinedBit3.HasValue)
			{
				PurchaseOrder.UserDefinedBit3 = false;
			}

			if (!PurchaseOrder.PopupNotifyComment.HasValue)
			{
				PurchaseOrder.PopupNotifyComment = false;
			}
		}

		/// <summary>
		/// _originalStatus is taken from the cached status list by matching Code, so SaveData can
		/// compare against the status as opened. If the order or its status is null, the field
		/// keeps its previous value.
		/// </summary>
		protected override void LoadControlsDataForOpenExist()
		{
			_mode = FileMode.Display;

			if (PurchaseOrder != null && PurchaseOrder.PurchaseOrderStatus != null)
			{
				_originalStatus =
					CachedData.PurchaseOrderStatusList.Where(
						purchaseOrderStatus1 => purchaseOrderStatus1.Code == PurchaseOrder.PurchaseOrderStatus.Code).FirstOrDefault();
			}

			// Starts an empty queue so logs gathered for a previously opened order are not saved
			// against this one.
			_activityLogs = new List<ActivityLog>();

			LoadPurchaseOrderLinesDataGridData();
			LoadSuppliersDataGrid();
		}

		protected override void SetupControlsForOpenExist()
		{
			// Raised so the grid selections and header changes below are not treated as user input
			// by handlers that check IsProcessing.
			IsProcessing = true;
			// Blanket orders get a blue tab header and the quick-add menu text; other orders get a
			// black header and the add-blanket menu text.
			if (PurchaseOrder.BlanketPurchaseOrder.GetValueOrDefault() == true)
			{
				purchaseOrderTabItem.Header = LorraniaGUILanguage.GetGUIText("Common", "BlanketPurchaseOrder");
				purchaseOrderTabItem.Foreground = Brushes.Blue;
				addPOByWOBomMenuItem.Header = LorraniaGUILanguage.GetGUIText("PurchaseOrderMain", "QuickAddBlanketPOLines");
			}
			else
			{
				purchaseOrderTabItem.Header = LorraniaGUILanguage.GetGUIText("Common", "PurchaseOrder");
				purchaseOrderTabItem.Foreground = Brushes.Black;
				addPOByWOBomMenuItem.Header = LorraniaGUILanguage.GetGUIText("PurchaseOrderMain", "AddBlanketPurchaseOrderButton");
			}

			RecalculatePurchaseOrder();

			// Selects the first row of each non-empty grid and keeps it in the matching field;
			// empty grids leave those fields unchanged.
			if (purchaseOrderLinesDataGrid.Items.Count > 0)
			{
				purchaseOrderLinesDataGrid.SelectedIndex = 0;
				_purchaseOrderLine = purchaseOrderLinesDataGrid.SelectedItem as PurchaseOrderLine;
			}

			if (suppliersDataGrid.Items.Count > 0)
			{
				suppliersDataGrid.SelectedIndex = 0;
				_purchaseOrderSupplier = suppliersDataGrid.SelectedItem as PurchaseOrderSupplier;
			}

			IsProcessing = false;

			LoadDocumentAmount();

			// Reset so the activity log is read again for this order. SetupTabs loads it right
			// away when its tab is already selected, because no tab change would trigger the load.
			_activityLogTabItemLoaded = false;

			//Just in case the Activity Log is the first tab selected
			SetupTabs();

			base.SetupControlsForOpenExist();
		}

		private void SetupTabs()
		{
			// Only the activity log tab needs work here; any other selected tab, or a
			// non-LorraniaTabItem, does nothing.
			var selectedTab = itemInformationTabControl.SelectedItem as Lorrania.Controls.LorraniaTabItem;
			if (selectedTab != null)
			{
				switch (selectedTab.Name)
				{
					case "activityLogTabItem":
						LoadActivityLog();
						break;
				}
			}
		}

		/// <summary>
		/// Uses the current division's rounding type (null when the division has no parameter) and
		/// its extended-amount digits, which default to 2. For example, ExtendedAmountDecimalDigits
		/// of 4 leads to Calculate(roundingType, 4).
		/// </summary>
		private void RecalculatePurchaseOrder()
		{
			if (PurchaseOrder == null)
			{
				return;
			}

			IsProcessing = true;
			SalesTaxRoundingType roundingType = null;
			var decimalDigits = 2;
			var parameter = base.UserContext.CurrentDivision.DivisionParameter;
			if (parameter != null)
			{
				roundingType = parameter.SalesTaxRoundingType;
				if (parameter.ExtendedAmountDecimalDigits != null)
				{
					decimalDigits = parameter.ExtendedAmountDecimalDigits.Value;
				}
			}

			PurchaseOrder.Calculate(roundingType, decimalDigits);

			IsProcessing = false;
		}

		/// <summary>
		/// Queries the log at most once per opened order; the flag is cleared again in
		/// SetupControlsForOpenExist.
		/// </summary>
		private void LoadActivityLog()
		{
			if (!_activityLogTabItemLoaded)
			{
				SearchActivityLog();
				_activityLogTabItemLoaded = true;
			}
		}

		private void EditButton_Click(object sender, RoutedEventArgs e)
		{
			Edit();
		}

		/// <summary>
		/// If no lock exists, one is created. A lock held by the current user is reused. A lock
		/// held by another user shows that user's name: with the unlock privilege the user may
		/// confirm to delete that lock and take a new one; otherwise an information box is shown
		/// and the window stays in display mode. Only after a lock is held does the mode switch to
		/// Edit and the grids, controls and buttons get reconfigured.
		/// </summary>
		private void Edit()
		{
			if (PurchaseOrder == null)
			{
				return;
			}

			LockedFile = LockFile.FindLockedFile(PROGRAM_CODE, PurchaseOrder.Id);
			if (LockedFile == null)
			{
				LockedFile = LockFile.LockAFile(PROGRAM_CODE, base.UserContext, PurchaseOrder.Id);
			}
			else
			{
				if (LockedFile.User.Id != UserContext.CurrentUser.Id)
				{
					string message = LorraniaGUILanguage.GetGUIText("Common", "ShowLockedUserPartOneDialogMessage");
					message += LockedFile.User.FullName;
					if (_purchaseOrderPermissions.PurchaseOrderUnlockPurchaseOrder.AccessPrivilege == true)
					{
						message += LorraniaGUILanguage.GetGUIText("Common", "ShowLockedUserPartFourDialogMessage");
						var result = Client.UIManager.UIManager.ShowConfirmationMessageBox(message);
						if (result == true)
						{
							LockFile.DeleteALockedFile(LockedFile);
							LockedFile = LockFile.LockAFile(PROGRAM_CODE, base.UserContext, PurchaseOrder.Id);
						}
						else
						{
							return;
						}
					}
					else
					{
						message += LorraniaGUILanguage.GetGUIText("Common", "ShowLockedUserPartThreeDialogMessage");
						Client.UIManager.UIManager.ShowInformationMessageBox(message);
						return;
					}
				}
			}

			_mode = FileMode.Edit;

			SetupSuppliersDataGrid();
			SetupPurchaseOrderLinesDataGrid();
			SetControlsStatus();
			SetMainButtonsStatus();
		}

		/// <summary>
		/// No save checks are made; every save passes validation.
		/// </summary>
		protected override bool ValidateSaveData()
		{
			return true;
		}

		/// <summary>
		/// New orders are left as they are. For an existing order, lines without a PurchaseOrderFK
		/// get the order's Id, so rows added during editing are tied to it.
		/// </summary>
		protected override void CorrectSaveData()
		{
			if (PurchaseOrder.IsNew)
			{
				return;
			}

			var count = PurchaseOrder.PurchaseOrderLineList.Count;
			for (var iter1 = 0; iter1 < count; iter1++)
			{
				var purchaseOrderLine = PurchaseOrder.PurchaseOrderLineList[iter1];
				if (!purchaseOrderLine.PurchaseOrderFK.HasValue)
				{
					purchaseOrderLine.PurchaseOrderFK = PurchaseOrder.Id;
				}
			}

			// Suppliers are tested on the PurchaseOrder reference, not on the key, so any supplier
			// whose reference is null has its key set to this order's Id even if a key is already
			// present.
			count = PurchaseOrder.PurchaseOrderSupplierList.Count;
			for (var iter2 = 0; iter2 < count; iter2++)
			{
				var supplier = PurchaseOrder.PurchaseOrderSupplierList[iter2];
				if (supplier.PurchaseOrder == null)
				{
					supplier.PurchaseOrderFK = PurchaseOrder.Id;
				}
			}
		}

		protected override bool SaveData()
		{
			if (PurchaseOrder != null)
			{
				// Read before saving so that the creation log "053" depends on the state the order
				// had before the save.
				var newPO = PurchaseOrder.IsNew;
				// Queues a "055" log with the new and the old status descriptions when the status
				// Code differs from the one recorded on open.
				if (_originalStatus != null && _originalStatus.Code != PurchaseOrder.PurchaseOrderStatus.Code)
				{
					_activityLogs.Add(LogActivity.CreatedBasicLog("055",
						PurchaseOrder.PurchaseOrderStatus.Description, _originalStatus.Description, String.Empty));
				}

				IsProcessing = true;
				try
				{
					PurchaseOrderParameter.SavePurchaseOrder(PurchaseOrder);
				}
				catch (Exception ex)
				{
					// On failure the error text includes the exception, IsProcessing is cleared
					// and false is returned; logs already queued stay in _activityLogs.
					Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSavePurchaseOrderErrorDialogMessage",
					                                                        ex.ToString()));

					IsProcessing = false;
					return false;
				}

				if (newPO)
				{
					_activityLogs.Add(LogActivity.CreatedBasicLog("053",
					                                              PurchaseOrder.Id.ToString(), String.Empty, String.Empty));
				}

				if (_activityLogs.Count > 0)
				{
					CreateLineActivityLogs(_activityLogs, null);
				}

				// Replaces the in-memory order with the stored copy so the window shows what was
				// persisted.
				PurchaseOrder = _purchaseOrderManager.FindById(PurchaseOrder.Id);
				IsEdit = false;
				IsProcessing = false;
			}
			// Returns true also when there is no order to save.
			return true;
		}

		/// <summary>
		/// Stamps every log with the order Id, and with the line Id only when a line is given;
		/// SaveData passes null, so line keys stay untouched. A failure to save logs only shows an
		/// error, so the calling save or delete still reports success.
		/// </summary>
		private void CreateLineActivityLogs(List<ActivityLog> logs, PurchaseOrderLine purchaseOrderLine)
		{
			var count = logs.Count;
			for (var iter = 0; iter < count; iter++)
			{
				logs[iter].PurchaseOrderFK = PurchaseOrder.Id;
				if (purchaseOrderLine != null)
				{
					logs[iter].PurchaseOrderLineFK = purchaseOrderLine.Id;
				}
			}

			try
			{
				LogActivity.SaveActivityLogs(logs);
			}
			catch (Exception ex)
			{
				Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveActivityLogsErrorDialogMessage",
				                                              ex.ToString()));

			}
		}

		protected override bool ValidateDeleteData()
		{
			return true;
		}

		/// <summary>
		/// The order is deleted first. Only after that succeeds is a "054" log appended, and all
		/// queued logs are stamped with the Id still held in memory and saved. A log save failure
		/// only shows an error. _deletedPO is set and true is returned even when PurchaseOrder is
		/// null.
		/// </summary>
		protected override bool DeleteData()
		{
			if (PurchaseOrder != null)
			{
				IsProcessing = true;
				try
				{
					PurchaseOrderParameter.DeletePurchaseOrder(PurchaseOrder);
				}
				catch (Exception ex)
				{
					Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage",
					                                                        ex.ToString()));

					IsProcessing = false;
					return false;
				}
				IsProcessing = false;

				_activityLogs.Add(LogActivity.CreatedBasicLog("054", String.Empty, String.Empty,
				                                              String.Empty));
				var count = _activityLogs.Count;
				for (var iter = 0; iter < count; iter++)
				{
					_activityLogs[iter].PurchaseOrderFK = PurchaseOrder.Id;
				}
				try
				{
					LogActivity.SaveActivityLogs(_activityLogs);
				}
				catch (Exception ex)
				{
					Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveActivityLogsErrorDialogMessage",
					                                              ex.ToString()));

				}
			}

			_deletedPO = true;
			return true;
		}

		private void DocumentButton_Click(object sender, RoutedEventArgs e)
		{
			// Uses the cached document type with code "004", or null if none is cached. The
			// document amount is reloaded afterwards so the display reflects any documents the
			// picker changed.
			var documentType = CachedData.DocumentTypeList
				.Where(documentType1 => documentType1.Code == "004")
				.FirstOrDefault();

			Client.UIManager.UIManager.ShowPickDocumentWindow(PurchaseOrder.Id.ToString(), documentType);

			LoadDocumentAmount();
		}

		/// <summary>
		/// Maps the report type code to its design class. A null division or report, or an unlisted
		/// code, gives null.
		/// </summary>
		protected override LorraniaReport CreateReport(ReportDivision reportDivision)
		{
			LorraniaReport lorraniaReport = null;
			if (reportDivision != null)
			{
				var reportObject = reportDivision.Report;
				if (reportObject != null)
				{
					var reportType = reportObject.ReportType;
					switch (reportType.Code)
					{
						case "020001":
							lorraniaReport = new PurchaseOrders.Report.Design.HomeCurrencyPurchaseOrderReport();
							break;
						case "020002":
							lorraniaReport = new PurchaseOrders.Report.Design.ForeignCurrencyPurchaseOrderReport();
							break;
						case "020003":
							lorraniaReport = new PurchaseOrders.Report.Design.HomeCurrencyBlanketPurchaseOrderReport();
							break;
						case "020004":
							lorraniaReport = new PurchaseOrders.Report.Design.ForeignCurrencyBlanketPurchaseOrderReport();
							break;
						case "020005":
							lorraniaReport = new PurchaseOrders.Report.Design.PurchaseOrderLabelReport();
							break;
						case "020006":
							lorraniaReport = new PurchaseOrders.Report.Design.EmailRFQReport();
							break;
					}
				}
			}
			return lorraniaReport;
		}

		/// <summary>
		/// For the label report "020005", a print option dialog is shown first. Any result other
		/// than OK returns null, and OK skips CreateReportData. Every other report builds its data
		/// through CreateReportData.
		/// </summary>
		protected override object LoadReportData(ReportDivision reportDivision)
		{
			var loadData = true;
			if (reportDivision != null)
			{
				var reportObject = reportDivision.Report;
				if (reportObject != null)
				{
					var reportType = reportObject.ReportType;
					if (reportType != null && reportType.Code == "020005")
					{
						var formDialog = PurchaseOrders.UIManager.UIManager.ShowPurchaseOrderLabelPrintOption(PurchaseOrder);
						if (formDialog != System.Windows.Forms.DialogResult.OK)
						{
							return null;
						}
						loadData = false;
					}
				}
			}

			if (loadData)
			{
				PurchaseOrder.CreateReportData();
			}

			if (PurchaseOrder.DivisionFK != null)
			{
				var addressList = _addressManager.FindAllByDivisionId(PurchaseOrder.DivisionFK.Value);
				// Takes the first address whose type is Division or Remit, in list order without
				// preferring either, and makes it the only entry of the division's address list.
				var currentRemitAddress = addressList.Where(r => r.AddressTypeFK == (int)AddressTypeEnum.Division || r.AddressTypeFK == (int)AddressTypeEnum.Remit).FirstOrDefault();
				if (currentRemitAddress != null)
				{
					PurchaseOrder.Division.AddressList = new ObservableCollection<Address>();
					PurchaseOrder.Division.AddressList.Add(currentRemitAddress);
				}
			}

			var purchaseOrderList = new List<PurchaseOrder>();

			// Both totals start from the sum of blanket line ExtendedAmounts, with null amounts
			// skipped. The home total then adds freight, miscellaneous and four taxes; the foreign
			// total adds their foreign-currency counterparts. For example, lines of 100 and 50
			// with freight 10, tax1 5 and foreign freight 12 give a home total of 165 and a
			// foreign total of 162.
			_reportTotalValue = 0m;
			_reportForeignTotal = 0m;

			var lineCount = PurchaseOrder.PurchaseOrderBlanketPurchaseOrderLineList.Count;
			for (var iter = 0; iter < lineCount; iter++)
			{
				var line = PurchaseOrder.PurchaseOrderBlanketPurchaseOrderLineList[iter];
				if (line.ExtendedAmount != null)
				{
					_reportTotalValue += line.ExtendedAmount.Value;
					_reportForeignTotal += line.ExtendedAmount.Value;
				}
			}

			if (PurchaseOrder.FreightCharge != null)
			{
				_reportTotalValue += PurchaseOrder.FreightCharge.Value;
			}

			if (PurchaseOrder.MiscellaneousAmount != null)
			{
				_reportTotalValue += PurchaseOrder.MiscellaneousAmount.Value;
			}

			if (PurchaseOrder.SalesTax1Amount != null)
			{
				_reportTotalValue += PurchaseOrder.SalesTax1Amount.Value;
			}

			if (PurchaseOrder.SalesTax2Amount != null)
			{
				_reportTotalValue += PurchaseOrder.SalesTax2Amount.Value;
			}

			if (PurchaseOrder.SalesTax3Amount != null)
			{
				_reportTotalValue += PurchaseOrder.SalesTax3Amount.Value;
			}

			if (PurchaseOrder.SalesTax4Amount != null)
			{
				_reportTotalValue += PurchaseOrder.SalesTax4Amount.Value;
			}

			if (PurchaseOrder.ForeignCurrencyFreightCharge != null)
			{
				_reportForeignTotal += PurchaseOrder.ForeignCurrencyFreightCharge.Value;
			}

			if (PurchaseOrder.ForeignCurrencyMiscellaneousAmount != null)
			{
				_reportForeignTotal += PurchaseOrder.ForeignCurrencyMiscellaneousAmount.Value;
			}

			if (PurchaseOrder.ForeignCurrencySalesTax1Amount != null)
			{
				_reportForeignTotal += PurchaseOrder.ForeignCurrencySalesTax1Amount.Value;
			}

			if (PurchaseOrder.ForeignCurrencySalesTax2Amount != null)
			{
				_reportForeignTotal += PurchaseOrder.ForeignCurrencySalesTax2Amount.Value;
			}

			if (PurchaseOrder.ForeignCurrencySalesTax3Amount != null)
			{
				_reportForeignTotal += PurchaseOrder.ForeignCurrencySalesTax3Amount.Value;
			}

			if (PurchaseOrder.ForeignCurrencySalesTax4Amount != null)
			{
				_reportForeignTotal += PurchaseOrder.ForeignCurrencySalesTax4Amount.Value;
			}

			// The report source is a one-item list holding this order.
			purchaseOrderList.Add(PurchaseOrder);

			return purchaseOrderList;
		}

		/// <summary>
		/// Does nothing when the report has no parameters or there is no current division. Address
		/// fields come from the division's PurchaseOrderAddress, and phone and fax are set only
		/// when that address exists. Any exception, such as a parameter name the report lacks, is
		/// swallowed and stops filling the remaining parameters.
		/// </summary>
		protected override void SetReportParameters(LorraniaReport report)
		{
			if (report.Parameters.Count > 0)
			{
				var division = base.UserContext.CurrentDivision;
				if (division != null)
				{
					try
					{
						report.Parameters["DivisionName"].Value = division.Name;

						var divisionParameter = division.DivisionParameter;
						if (divisionParameter != null)
						{
							var address = divisionParameter.PurchaseOrderAddress;
							if (address != null)
							{
								report.Parameters["DivisionAddress1"].Value = address.Address1;
								report.Parameters["DivisionAddress2"].Value = address.Address2;
								report.Parameters["DivisionAddressAlt"].Value = address.AddressAlt;
								report.Parameters["DivisionAddressCity"].Value = address.City;
								// The combined line is City, then a comma and space, then the
								// state code and a space, then ZipCode. Without a state it is
								// City, then a comma and space, then ZipCode.
								var currentState = address.State;
								if (currentState != null)
								{
									report.Parameters["DivisionAddressStateCode"].Value = currentState.Code;
									report.Parameters["DivisionAddressCityStateZip"].Value = address.City +
										", " + currentState.Code + " " + address.ZipCode;
								}
								else
								{
									report.Parameters["DivisionAddressCityStateZip"].Value = address.City +
									", " + address.ZipCode;
								}

								report.Parameters["DivisionAddressZipCode"].Value = address.ZipCode;
								report.Parameters["DivisionPhone"].Value = division.Phone;
								report.Parameters["DivisionFax"].Value = division.Fax;
							}
						}

						// Only the two blanket reports receive a total; these are the values
						// computed in LoadReportData.
						switch (report.Name)
						{
							case "ForeignCurrencyBlanketPurchaseOrderReport":
								report.Parameters["ForeignTotalValue"].Value = _reportForeignTotal;
								break;
							case "HomeCurrencyBlanketPurchaseOrderReport":
								report.Parameters["TotalValue"].Value = _reportTotalValue;
								break;
						}
					}
					catch
					{
					}
				}
			}
		}

		private void SearchPurchaseOrderStatusComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (IsProcessing)
			{
				return;
			}

			// Stores the selected status, or null when the selection is not a PurchaseOrderStatus.
			_criteria.PurchaseOrderStatus = searchPurchaseOrderStatusComboBox.SelectedItem as PurchaseOrderStatus;
		}

		private void SearchByComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (IsProcessing)
			{
				return;
			}

			if (searchByComboBox.SelectedIndex < 0)
			{
				return;
			}

			// Supplier search shows the value combo box, hides the text box, disables the date
			// range and loads the supplier list.
			_criteria.SearchBy = (PurchaseOrderDictionary.PurchaseOrderSearchByEnum)searchByComboBox.SelectedValue;

			if (_criteria.SearchBy == PurchaseOrderDictionary.PurchaseOrderSearchByEnum.Supplier)
			{
				searchValueTextBox.Visibility = Visibility.Hidden;
				searchDateRangePicker.IsEnabled = false;
				searchValueComboBox.Visibility = Visibility.Visible;
				if (searchValueComboBox.IsEnabled == false)
				{
					searchValueComboBox.IsEnabled = true;
				}

				LoadSupplierComboBoxData();
			}
			else
				if (_criteria.SearchBy == PurchaseOrderDictionary.PurchaseOrderSearchByEnum.PurchaseOrderDate)
				{
					if (searchValueTextBox.Visibility == Visibility.Visible)
					{
						searchValueTextBox.IsEnabled = false;
					}

					if (searchValueComboBox.Visibility == Visibility.Visible)
					{
						searchValueComboBox.IsEnabled = false;
					}

					searchDateRangePicker.IsEnabled = true;

					// IsProcessing wraps the picker updates so handlers that check it ignore these
					// programmatic changes.
					IsProcessing = true;
					if (_criteria.DateRangeFrom == DateTime.MinValue)
					{
						searchDateRangePicker.StartDate = DateTime.Today.Date.AddMonths(-1);
						searchDateRangePicker.EndDate = DateTime.Today.Date;
					}
					else
					{
						searchDateRangePicker.StartDate = _criteria.DateRangeFrom;
						// The stored upper bound is one day past the last day shown, so a stored
						// bound of day 11 appears as day 10.
						searchDateRangePicker.EndDate = _criteria.DateRangeTo.AddDays(-1);
					}
					IsProcessing = false;
				}
				else
				{
					// Any other search mode shows an empty text box and hides the combo box. The
					// text is cleared under IsProcessing so handlers that check it ignore the
					// clear.
					searchValueComboBox.Visibility = Visibility.Hidden;
					searchDateRangePicker.IsEnabled = false;
					searchValueTextBox.Visibility = Visibility.Visible;
					if (searchValueTextBox.IsEnabled == false)
					{
						searchValueTextBox.IsEnabled = true;
					}

					IsProcessing = true;
					searchValueTextBox.Text = string.Empty;
					IsProcessing = false;
				}
		}
	}
}

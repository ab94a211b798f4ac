/*
 * Lets the user choose which supplier credits to apply against one bill payment application and
 * how much of each to use. The constructor keeps the caller's entity as EditData, and GetData
 * builds a separate working copy whose credit list holds the saved credit rows, marked selected,
 * plus one unselected zero-amount row for each supplier credit aging the manager returns that is
 * not already listed. The grid binds to that list, and edits in the Select or Amount To Use
 * columns recompute the row's amount and balance. The amount is capped by what remains of the
 * invoice and by the credit's own gross amount. GetReturnData copies the working copy back into
 * the caller's entity.
 */
#region Using Directives

using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Accounting.Service;

#endregion Using Directives

namespace Lorrania.Accounting
{
	public partial class BillPaymentApplyCreditMaintenance : LorraniaMaintenanceDialogUserControl
	{
		/// <summary>
		/// Assigned in Initialize; GetData returns null while either manager is still null.
		/// </summary>
		private ISupplierAgingManager		_supplierAgingManager;
		private IBillPaymentApplyCreditManager		_billPaymentApplyCreditManager;

		#region Properties

		/// <summary>
		/// Typed view of WorkingData; yields null when WorkingData is not a BillPaymentApply.
		/// </summary>
		private BillPaymentApply BillPaymentApply
		{
			get
			{
				return WorkingData as BillPaymentApply;
			}
			set
			{
				WorkingData = value;
			}
		}

		#endregion

		#region Constructor

		/// <summary>
		/// The passed entity becomes EditData and is not modified here; only GetReturnData writes
		/// the edited values back into it.
		/// </summary>
		public BillPaymentApplyCreditMaintenance(BillPaymentApply currentBillPaymentApply)
		{
			EditData = currentBillPaymentApply;
			InitializeComponent();
		}
		#endregion

		#region Get Data

		/// <summary>
		/// Resolves both managers before calling base.Initialize, because GetData produces nothing
		/// without them.
		/// </summary>
		public override void Initialize()
		{
			_supplierAgingManager = Lorrania.Services.ManagerFactory.GetInstance().GetManager<ISupplierAgingManager>();
			_billPaymentApplyCreditManager = Lorrania.Services.ManagerFactory.GetInstance().GetManager<IBillPaymentApplyCreditManager>();
			base.Initialize();
		}
		/// <summary>
		/// Each action asks a manager to compile one named function; when the list runs is up to
		/// the base class.
		/// </summary>
		protected override List<System.Action> CreateActionList()
		{
			return new List<System.Action>
			{
				() => _supplierAgingManager	.CompileFunction("FindCreditBySupplierId"),
				() => _billPaymentApplyCreditManager.CompileFunction("FindByBillPaymentId"),
			};
		}
		/// <summary>
		/// Works on a new BillPaymentApply filled by CopyIncludeChildrenFrom, so grid edits stay
		/// off existData until GetReturnData copies them back.
		/// </summary>
		protected override BusinessEntityBase GetData(BusinessEntityBase existData)
		{
			BusinessEntityBase returnData = null;
			BillPaymentApply existBillPaymentApplyCredit = existData as BillPaymentApply;
			if (existBillPaymentApplyCredit != null && _billPaymentApplyCreditManager != null && _supplierAgingManager != null)
			{
				BillPaymentApply currentBillPaymentApply = new BillPaymentApply();
				currentBillPaymentApply.CopyIncludeChildrenFrom(existBillPaymentApplyCredit);
				// Guarantees a list exists, because the Where lookup and the Add calls below would
				// otherwise throw.
				if (currentBillPaymentApply.BillPaymentApplyCreditList == null)
				{
					currentBillPaymentApply.BillPaymentApplyCreditList = new ObservableCollection<BillPaymentApplyCredit>();
				}
				// Only a saved record can have stored credit rows; each loaded row is marked
				// Selected because it is already applied.
				if (!currentBillPaymentApply.IsNew)
				{
					var currentBillPaymentApplyCreditList = _billPaymentApplyCreditManager.FindByBillPaymentApplyId(currentBillPaymentApply.Id);
					if (currentBillPaymentApplyCreditList != null)
					{
						int currentBillPaymentApplyCreditListCount = currentBillPaymentApplyCreditList.Count;
						for (int loop = 0; loop < currentBillPaymentApplyCreditListCount; loop++)
						{
							BillPaymentApplyCredit currentBillPaymentApplyCredit = currentBillPaymentApplyCreditList[loop];
							currentBillPaymentApplyCredit.Selected = true;
							currentBillPaymentApply.AddBillPaymentApplyCredit(currentBillPaymentApplyCredit);
						}
					}
				}
				// The supplier comes from the original entity's SupplierAging; if that aging or
				// its Supplier is null, no candidate credit rows are added.
				Party currentParty = null;
				SupplierAging currentSupplierAging = existBillPaymentApplyCredit.SupplierAging;
				if (currentSupplierAging != null)
				{
					currentParty = currentSupplierAging.Supplier;
				}
				if (currentParty != null)
				{
					List<SupplierAging> currentSupplierAgingList = _supplierAgingManager.FindCreditBySupplierId(currentParty.Id);
					if (currentSupplierAgingList != null)
					{
						int currentSupplierAgingListCount = currentSupplierAgingList.Count;
						for (int loop = 0; loop < currentSupplierAgingListCount; loop++)
						{
							SupplierAging currentSupplierAging2 = currentSupplierAgingList[loop];
							// Matches on CreditSupplierAgingFK against the aging Id so an already
							// loaded credit gets no second row; for example, if loaded rows point
							// at agings 7 and 9 and the manager returns 7, 9 and 12, only 12 gets
							// a new row.
							var billPaymentApplyCredit = currentBillPaymentApply.BillPaymentApplyCreditList.Where(billPaymentApplyCredit1 => billPaymentApplyCredit1.CreditSupplierAgingFK == currentSupplierAging2.Id).FirstOrDefault();
							if (billPaymentApplyCredit == null)
							{
								BillPaymentApplyCredit currentBillPaymentApplyCredit = new BillPaymentApplyCredit();
								currentBillPaymentApplyCredit.SupplierAging = currentSupplierAging2;
								currentBillPaymentApplyCredit.CreditAmount = 0;
								// New candidate rows start unselected with a zero amount but are
								// flagged changed.
								currentBillPaymentApplyCredit.IsChanged = true;
								currentBillPaymentApplyCredit.Selected = false;
								currentBillPaymentApply.AddBillPaymentApplyCredit(currentBillPaymentApplyCredit);
								
							}
						}
					}
				}

				// Returned only when the entity and both managers are present; otherwise the
				// method returns null.
				returnData = currentBillPaymentApply;
			}

			return returnData;
		}

		#endregion

		#region Load Control Datas

		protected override void LoadControlsDataForOpenExist()
		{
			LoadBillPaymentApplyCreditsDataGrid();
		}

		/// <summary>
		/// IsProcessing is held true while the grid is rebound so the cell-changed handler ignores
		/// events raised during the rebuild.
		/// </summary>
		private void LoadBillPaymentApplyCreditsDataGrid()
		{
			IsProcessing = true;

			// Clearing ItemsSource first makes the grid rebind even when the same collection
			// instance is assigned again.
			billPaymentApplyCreditsDataGrid.ItemsSource = null;
			billPaymentApplyCreditsDataGrid.ItemsSource = BillPaymentApply.BillPaymentApplyCreditList;
			SetupBillPaymentApplyCreditsDataGrid();

			IsProcessing = false;
		}

		/// <summary>
		/// Rebuilds the six columns in a fixed order, with only Select and Amount To Use editable.
		/// The cell-changed handler identifies columns by comparing header text with these same
		/// localized strings, so changing a header key here breaks that handler.
		/// </summary>
		private void SetupBillPaymentApplyCreditsDataGrid()
		{
			Binding currentBinding = null;
			billPaymentApplyCreditsDataGrid.Columns.Clear();

			int billPaymentApplyCreditIndex = 0;
			LorraniaDataGridCheckBoxColumn selectedColumn = new LorraniaDataGridCheckBoxColumn();
			selectedColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Select"));
			selectedColumn.ColumnMode = ColumnMode.EditOnly;
			selectedColumn.Binding = new Binding("Selected");
			selectedColumn.Width = DataGridLength.Auto;
			billPaymentApplyCreditsDataGrid.Columns.Insert(billPaymentApplyCreditIndex, selectedColumn); billPaymentApplyCreditIndex++;

			LorraniaDataGridDateColumn creditDateColumn = new LorraniaDataGridDateColumn();
			creditDateColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Date"));
			creditDateColumn.ColumnMode = ColumnMode.ReadOnly;
			// The date, reference and credit amount columns read through the row's BillPayment and
			// are read-only.
			creditDateColumn.Binding = new Binding("BillPayment.CreateDate");
			creditDateColumn.Width = DataGridLength.Auto;
			billPaymentApplyCreditsDataGrid.Columns.Insert(billPaymentApplyCreditIndex, creditDateColumn); billPaymentApplyCreditIndex++;

			LorraniaDataGridTextColumn creditCodeColumn = new LorraniaDataGridTextColumn();
			creditCodeColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ReferenceNumber"));
			creditCodeColumn.ColumnMode = ColumnMode.ReadOnly;
			creditCodeColumn.Binding = new Binding("BillPayment.ReferenceNumber");
			creditCodeColumn.Width = DataGridLength.Auto;
			billPaymentApplyCreditsDataGrid.Columns.Insert(billPaymentApplyCreditIndex, creditCodeColumn); billPaymentApplyCreditIndex++;

			LorraniaDataGridStandardCurrencyColumn creditInvoiceAmountColumn = new LorraniaDataGridStandardCurrencyColumn();
			creditInvoiceAmountColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "CreditAmountShort"));
			creditInvoiceAmountColumn.ColumnMode = ColumnMode.ReadOnly;
			creditInvoiceAmountColumn.Binding = new Binding("BillPayment.Amount");
			creditInvoiceAmountColumn.Width = DataGridLength.Auto;
			billPaymentApplyCreditsDataGrid.Columns.Insert(billPaymentApplyCreditIndex, creditInvoiceAmountColumn); billPaymentApplyCreditIndex++;

			LorraniaDataGridStandardCurrencyColumn amountToUseColumn = new LorraniaDataGridStandardCurrencyColumn();
			amountToUseColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "AmountToUseShort"));
			amountToUseColumn.ColumnMode = ColumnMode.EditOnly;
			amountToUseColumn.Binding = new Binding("CreditAmount");
			amountToUseColumn.Width = DataGridLength.Auto;
			billPaymentApplyCreditsDataGrid.Columns.Insert(billPaymentApplyCreditIndex, amountToUseColumn); billPaymentApplyCreditIndex++;

			LorraniaDataGridStandardCurrencyColumn invoiceBalanceColumn = new LorraniaDataGridStandardCurrencyColumn();
			invoiceBalanceColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "CreditBalance"));
			invoiceBalanceColumn.ColumnMode = ColumnMode.ReadOnly;
			// OneWay because CreditBalance is computed by the cell-changed handler and never
			// written from the grid.
			currentBinding = new Binding("CreditBalance");
			currentBinding.Mode = BindingMode.OneWay;
			invoiceBalanceColumn.Binding = currentBinding;
			invoiceBalanceColumn.Width = DataGridLength.Auto;
			billPaymentApplyCreditsDataGrid.Columns.Insert(billPaymentApplyCreditIndex, invoiceBalanceColumn); billPaymentApplyCreditIndex++;

			#region Load User Preferences
			{
				//Set current preferences
				billPaymentApplyCreditsDataGrid.LoadUserPreferences();
			}
			#endregion
		}

		#endregion

		#region Events
		/// <summary>
		/// Treats the grid's SelectedItem as the edited row and tells which column changed by
		/// comparing the header text with the localized Select and Amount To Use strings.
		/// </summary>
		private void BillPaymentApplyCreditsDataGrid_CellValueChanged(object sender, RoutedEventArgs e)
		{
			// Ignores changes caused by the handler's own property writes or by a grid reload.
			if (IsProcessing)
			{
				return;
			}

			BillPaymentApplyCredit currentBillPaymentApplyCredit = billPaymentApplyCreditsDataGrid.SelectedItem as BillPaymentApplyCredit;
			if (currentBillPaymentApplyCredit == null)
			{
				return;
			}

			// Set before the row's properties are written so the events those writes may raise
			// return early.
			IsProcessing = true;
			LorraniaDataGridBoundColumn currentLorraniaDataGridBoundColumn = e.OriginalSource as LorraniaDataGridBoundColumn;
			if (currentLorraniaDataGridBoundColumn != null)
			{
				LorraniaDataGridColumnHeader currentLorraniaDataGridColumnHeader = currentLorraniaDataGridBoundColumn.Header as LorraniaDataGridColumnHeader;
				if (currentLorraniaDataGridColumnHeader != null)
				{
					// The credit's gross amount is the most that row can use and the base of its
					// balance; zero when the credit aging or its amount is missing.
					decimal currentTotalCreditInvoiceBalance = 0;
					SupplierAging currentCreditSupplierAging = currentBillPaymentApplyCredit.CreditSupplierAging;
					if (currentCreditSupplierAging != null && currentCreditSupplierAging.GrossAmount != null)
					{
						currentTotalCreditInvoiceBalance = currentCreditSupplierAging.GrossAmount.Value;
					}

					decimal amountToUse = 0;
					if (currentLorraniaDataGridColumnHeader.Content.ToString() == LorraniaGUILanguage.GetGUIText("Common", "AmountToUseShort"))
					{
						if (currentBillPaymentApplyCredit.CreditAmount.HasValue)
						{
							amountToUse = currentBillPaymentApplyCredit.CreditAmount.Value;
						}
						// A negative entry is treated as zero, which leads into the else branch
						// that deselects the row.
						if (amountToUse < 0)
						{
							amountToUse = 0;
						}
						if (amountToUse > 0)
						{
							if (currentBillPaymentApplyCredit.Selected == false)
							{
								currentBillPaymentApplyCredit.Selected = true;
							}

							decimal currentInvoiceAmount = 0;
							SupplierAging currentInvoiceAging = BillPaymentApply.SupplierAging;
							if (currentInvoiceAging != null && currentInvoiceAging.GrossAmount != null)
							{
								currentInvoiceAmount = currentInvoiceAging.GrossAmount.Value;
							}

							decimal otherPaymentAmount = 0;
							if (BillPaymentApply.PaymentAmount != null)
							{
								otherPaymentAmount = BillPaymentApply.PaymentAmount.Value;
							}

							decimal otherDiscountAmount = 0;
							if (BillPaymentApply.DiscountAmount != null)
							{
								otherDiscountAmount = BillPaymentApply.DiscountAmount.Value;
							}

							decimal otherCreditDebitNoteAmount = 0;
							#region for loop BillPaymentApplyCreditList
							{
								int billPaymentApplyCreditListCount = BillPaymentApply.BillPaymentApplyCreditList.Count;
								for (int loop = 0; loop < billPaymentApplyCreditListCount; loop++)
								{
									BillPaymentApplyCredit currentBillPaymentApplyCredit2 = BillPaymentApply.BillPaymentApplyCreditList[loop];
									if(currentBillPaymentApplyCredit2 != currentBillPaymentApplyCredit && currentBillPaymentApplyCredit2.Selected)
									{
										decimal currentOtherCreditAmount = 0;
										if(currentBillPaymentApplyCredit2.CreditAmount != null)
										{
											currentOtherCreditAmount = currentBillPaymentApplyCredit2.CreditAmount.Value;
										}
										otherCreditDebitNoteAmount += currentOtherCreditAmount;
									}
								}
							}
							#endregion for loop BillPaymentApplyCreditList

							// Remaining invoice amount after payment, discount and the other
							// selected credits. Example: invoice 1000, payment 600, discount 50,
							// other credits 200 gives 150; a credit of 100 lowers it to 100, so an
							// entry of 130 becomes 100. An entry within the limit is kept as
							// typed.
							decimal maximumAmountToUse = currentInvoiceAmount - otherPaymentAmount - otherDiscountAmount - otherCreditDebitNoteAmount;
							if (maximumAmountToUse > currentTotalCreditInvoiceBalance)
							{
								maximumAmountToUse = currentTotalCreditInvoiceBalance;
							}
							if (amountToUse > maximumAmountToUse)
							{
								amountToUse = maximumAmountToUse;
								currentBillPaymentApplyCredit.CreditAmount = amountToUse;
							}
						}
						else
						{
							// Zero or negative: the row is deselected and its amount is stored as
							// 0.
							if (currentBillPaymentApplyCredit.Selected == true)
							{
								currentBillPaymentApplyCredit.Selected = false;
							}
							currentBillPaymentApplyCredit.CreditAmount = amountToUse;
						}

						// Example: credit gross 100 with 100 used leaves a balance of 0.
						currentBillPaymentApplyCredit.CreditBalance = currentTotalCreditInvoiceBalance - amountToUse;

						currentBillPaymentApplyCredit.IsChanged = true;
					}
					else if (currentLorraniaDataGridColumnHeader.Content.ToString() == LorraniaGUILanguage.GetGUIText("Common", "Select"))
					{
						// Checking Select fills the amount with what remains of the invoice after
						// the other selected credits, capped by this credit's gross amount.
						// Unchecking leaves amountToUse at 0, which clears the row's amount below.
						if (currentBillPaymentApplyCredit.Selected == true)
						{
							decimal currentInvoiceAmount = 0;
							SupplierAging currentInvoiceAging = BillPaymentApply.SupplierAging;
							if (currentInvoiceAging != null && currentInvoiceAging.GrossAmount != null)
							{
								currentInvoiceAmount = currentInvoiceAging.GrossAmount.Value;
							}

							decimal otherPaymentAmount = 0;
							if (BillPaymentApply.PaymentAmount != null)
							{
								otherPaymentAmount = BillPaymentApply.PaymentAmount.Value;
							}

							decimal otherDiscountAmount = 0;
							if (BillPaymentApply.DiscountAmount != null)
							{
								otherDiscountAmount = BillPaymentApply.DiscountAmount.Value;
							}

							decimal otherCreditDebitNoteAmount = 0;
							#region for loop BillPaymentApplyCreditList
							{
								int billPaymentApplyCreditListCount = BillPaymentApply.BillPaymentApplyCreditList.Count;
								for (int loop = 0; loop < billPaymentApplyCreditListCount; loop++)
								{
									BillPaymentApplyCredit currentBillPaymentApplyCredit2 = BillPaymentApply.BillPaymentApplyCreditList[loop];
									if(currentBillPaymentApplyCredit2 != currentBillPaymentApplyCredit && currentBillPaymentApplyCredit2.Selected)
									{
										decimal currentOtherCreditAmount = 0;
										if(currentBillPaymentApplyCredit2.CreditAmount != null)
										{
											currentOtherCreditAmount = currentBillPaymentApplyCredit2.CreditAmount.Value;
										}
										otherCreditDebitNoteAmount += currentOtherCreditAmount;
									}
								}
							}
							#endregion for loop BillPaymentApplyCreditList

							amountToUse = currentInvoiceAmount - otherPaymentAmount - otherDiscountAmount - otherCreditDebitNoteAmount;
							if (amountToUse > currentTotalCreditInvoiceBalance)
							{
								amountToUse = currentTotalCreditInvoiceBalance;
							}
						}
						
						currentBillPaymentApplyCredit.CreditAmount = amountToUse;
						currentBillPaymentApplyCredit.CreditBalance = currentTotalCreditInvoiceBalance - amountToUse;

						currentBillPaymentApplyCredit.IsChanged = true;
					}
				}
			}
			// The flag is cleared before ChangeEditStatus so later user edits are handled again.
			IsProcessing = false;

			ChangeEditStatus();
		}

		#endregion

		#region Return Data
		/// <summary>
		/// Copies the working copy, children included, back into EditData and flags it changed, so
		/// the caller's own object carries the edits. Returns null if workingData is not a
		/// BillPaymentApply.
		/// </summary>
		protected override BusinessEntityBase GetReturnData(BusinessEntityBase workingData)
		{
			BusinessEntityBase returnData = null;
			BillPaymentApply currentBillPaymentApply = workingData as BillPaymentApply;
			if (currentBillPaymentApply != null)
			{
				BillPaymentApply existBillPaymentApply = EditData as BillPaymentApply;
				existBillPaymentApply.CopyIncludeChildrenFrom(currentBillPaymentApply);

				existBillPaymentApply.IsChanged = true;
				returnData = existBillPaymentApply;
			}
			return returnData;
		}
		#endregion
	}
}

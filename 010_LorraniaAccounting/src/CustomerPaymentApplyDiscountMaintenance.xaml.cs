/*
 * Provides a dialog for entering the discount on a customer payment application: a discount date,
 * a discount amount and a general ledger account for the discount. The constructor hands the
 * entity to EditData, and GetData builds a separate CustomerPaymentApply copy from a given entity.
 * The copy is reached through the CustomerPaymentApply property. On open, a missing date and a
 * missing or zero amount are filled with defaults. On save, the amount and account are checked,
 * and GetReturnData copies the edited values back into EditData and marks it changed.
 */
using System.Windows;
using System.Windows.Controls;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Services.Cache;

namespace Lorrania.Accounting
{
	/// <summary>
	/// Interaction logic for CustomerPaymentApplyDiscountMaintenance.xaml
	/// </summary>
	public partial class CustomerPaymentApplyDiscountMaintenance : LorraniaMaintenanceDialogUserControl
	{
		#region Properties

		/// <summary>
		/// Typed view of WorkingData; the getter returns null if WorkingData holds another entity
		/// type.
		/// </summary>
		private CustomerPaymentApply CustomerPaymentApply
		{
			get
			{
				return WorkingData as CustomerPaymentApply;
			}

			set
			{
				WorkingData = value;
			}
		}
		#endregion

		#region Constructor

		public CustomerPaymentApplyDiscountMaintenance(CustomerPaymentApply currentCustomerPaymentApply)
		{
			EditData = currentCustomerPaymentApply;

			this.InitializeComponent();
		}

		#endregion

		#region @09@a - Common Events to Maintenance Page

		protected override void LoadControlsData()
		{
			// Account items are loaded before the base load runs.
			LoadGeneralLedgerComboBoxData();

			base.LoadControlsData();
		}

		private void LoadGeneralLedgerComboBoxData()
		{
			// IsProcessing is set for the duration of the combo box load and cleared at the end.
			IsProcessing = true;

			GenericUtil<GeneralLedgerAccount>.LoadComboBoxCachedData(CachedData.GeneralLedgerAccountFromCurrentDivisionList, discountGeneralLedgerAccountComboBox);

			// Items are ordered by account number ascending. The closed combo box shows the
			// combined number-and-description text, while the drop-down list shows the two columns
			// set up below.
			discountGeneralLedgerAccountComboBox.Sort("AccountNumber", System.ComponentModel.ListSortDirection.Ascending);
			discountGeneralLedgerAccountComboBox.DisplayMemberPath = "AccountNumberAndDescription";

			SetupGeneralLedgerComboBox();

			IsProcessing = false;
		}

		private void SetupGeneralLedgerComboBox()
		{
			// Existing columns are cleared first, so a repeated call rebuilds the two columns
			// instead of adding more.
			discountGeneralLedgerAccountComboBox.Columns.Clear();

			int columnIndex = 0;

			discountGeneralLedgerAccountComboBox.Columns.Insert(
				columnIndex, 
				new LorraniaDataGridTextColumn()
					{
						Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "AccountNumber")),
						ColumnMode = Lorrania.Controls.ColumnMode.ReadOnly,
						Binding = 
							new System.Windows.Data.Binding("AccountNumber"),
						Width = System.Windows.Controls.DataGridLength.Auto
					});

			columnIndex++;

			discountGeneralLedgerAccountComboBox.Columns.Insert(
				columnIndex, 
				new LorraniaDataGridTextColumn()
					{
						Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description")),
						ColumnMode = Lorrania.Controls.ColumnMode.ReadOnly,
						Binding = 
							new System.Windows.Data.Binding("Description"),
						Width = System.Windows.Controls.DataGridLength.Auto
					});
	
			columnIndex++;
		}

		protected override void SetBinding()
		{
			// Paths are resolved against the bound entity; the term text comes through its
			// CustomerAging.Term chain.
			discountDateTextBox.SetBinding(LorraniaDateTextBox.ValueProperty, "DiscountDate");
			termTextBox.SetBinding(LorraniaTextBox.TextProperty, "CustomerAging.Term.Description");

			System.Windows.Data.Binding binding;
			binding = new System.Windows.Data.Binding("SuggestedDiscountAmount");
			// OneWay keeps the suggested amount display-only: text typed into that box is not
			// written back to the entity.
			binding.Mode = System.Windows.Data.BindingMode.OneWay;

			suggestedDiscountAmountTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, binding);

			discountAmountTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "DiscountAmount");
			discountGeneralLedgerAccountComboBox.SetBinding(LorraniaComboBox.SelectedItemProperty, "GeneralLedgerAccount");
		}

		protected override BusinessEntityBase GetData(BusinessEntityBase existData)
		{
			BusinessEntityBase returnEntity = null;

			CustomerPaymentApply existCustomerPaymentApply = existData as CustomerPaymentApply;

			if (existCustomerPaymentApply != null)
			{
				// A new entity filled with CopyIncludeChildrenFrom is returned; any other entity
				// type yields null.
				CustomerPaymentApply returnCustomerPaymentApply = new CustomerPaymentApply();
				returnCustomerPaymentApply.CopyIncludeChildrenFrom(existData);

				returnEntity = returnCustomerPaymentApply;
			}

			return returnEntity;
		}

		protected override void CorrectOpenData()
		{
			// A missing discount date defaults to today.
			if (CustomerPaymentApply.DiscountDate == null)
			{
				CustomerPaymentApply.DiscountDate = System.DateTime.Today;
			}

			decimal discountAmount = 0;

			if (CustomerPaymentApply.DiscountAmount != null)
			{
				discountAmount = CustomerPaymentApply.DiscountAmount.Value;
			}

			// A null amount counts as 0, so both null and 0 are replaced by the suggested amount.
			// For example, DiscountAmount null and SuggestedDiscountAmount 12.50 leave
			// DiscountAmount at 12.50, while an existing 8.00 is kept.
			if (discountAmount == 0)
			{
				CustomerPaymentApply.DiscountAmount = CustomerPaymentApply.SuggestedDiscountAmount;
			}
		}

		protected override void SetupControlsForOpenExist()
		{
			discountAmountTextBox.Focus();

			base.SetupControlsForOpenExist();
		}
		#endregion

		#region @09@b - Maintenance Save Events

		protected override bool ValidateSaveData()
		{
			decimal discountAmount = 0;

			if (CustomerPaymentApply.DiscountAmount != null)
			{
				discountAmount = CustomerPaymentApply.DiscountAmount.Value;
			}

			// Null also counts as 0 here, so null, 0 and negative amounts all fail. Checks stop at
			// the first failure, which shows one warning and focuses the field at fault.
			if (discountAmount <= 0)
			{
				UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("CustomerPaymentApplyDiscountMaintenance", "InvalidDiscountAmountValidationDialogMessage"));

				discountAmountTextBox.Focus();

				return false;
			}

			if (CustomerPaymentApply.DiscountGeneralLedgerAccount == null)
			{
				UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("CustomerPaymentApplyDiscountMaintenance", "BlankDiscountGeneralLedgerAccountValidationDialogMessage"));

				discountGeneralLedgerAccountComboBox.Focus();

				return false;
			}

			return true;
		}

	    protected override BusinessEntityBase GetReturnData(BusinessEntityBase workingData)
	    {
	        BusinessEntityBase resultData = null;

	        CustomerPaymentApply returnCustomerPaymentApply = workingData as CustomerPaymentApply;

	        if (returnCustomerPaymentApply != null)
	        {
                CustomerPaymentApply customerPaymentApplyReturned = EditData as CustomerPaymentApply;

                // The edits are copied into the entity given to the constructor, and it is flagged
                // IsChanged so the caller sees the update on that same object.
                customerPaymentApplyReturned.CopyIncludeChildrenFrom(returnCustomerPaymentApply);
                customerPaymentApplyReturned.IsChanged = true;

	            resultData = customerPaymentApplyReturned;
	        }

	        return resultData;
	    }

		#endregion
	}
}

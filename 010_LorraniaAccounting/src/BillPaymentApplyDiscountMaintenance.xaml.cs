/*
 * Edits the discount on one bill payment application in a dialog that overrides hooks of a base
 * maintenance control. The caller's entity is kept as EditData, a deep copy becomes the working
 * data that the controls bind to, and only GetReturnData copies the edited values back into the
 * original. Loading fills the general ledger account picker from cached division data, opening
 * fills in a default date and amount, and saving requires a positive amount and a discount
 * account.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using Lorrania.Client.Controls;
using Lorrania.Controls;
using Lorrania.Services.Cache;
using Lorrania.Client.UIManager;
using Lorrania.BusinessObjects;
using Lorrania.Resources;
using Lorrania.Client.Util;

namespace Lorrania.Accounting
{
    /// <summary>
    /// Interaction logic for BillPaymentApplyDiscountMaintenance.xaml
    /// </summary>
    public partial class BillPaymentApplyDiscountMaintenance : LorraniaMaintenanceDialogUserControl
    {
        #region Private Properties

        /// <summary>
        /// Typed view over WorkingData; the getter yields null whenever WorkingData holds anything
        /// other than a BillPaymentApply.
        /// </summary>
        private BillPaymentApply BillPaymentApply
        {
            set
            {
                WorkingData = value;
            }
            get
            {
                return WorkingData as BillPaymentApply;
            }
        }

        #endregion Private Properties

        #region System.Object Logic

        /// <summary>
        /// The passed entity stays as EditData, the object that GetReturnData later overwrites and
        /// returns.
        /// </summary>
        public BillPaymentApplyDiscountMaintenance(BillPaymentApply currentBillPaymentApply)
        {
            EditData = currentBillPaymentApply;

            InitializeComponent();
        }

        #endregion System.Object Logic

        #region Internal Methods

        protected override void LoadControlsData()
        {
            // The picker's items and columns are filled before the base load runs.
            LoadGeneralLedgerComboBoxData();
            base.LoadControlsData();
        }

        private void LoadGeneralLedgerComboBoxData()
        {
            // IsProcessing is raised while the picker is loading and lowered once its columns are
            // built.
            IsProcessing = true;

            GenericUtil<GeneralLedgerAccount>.LoadComboBoxCachedData(CachedData.GeneralLedgerAccountFromCurrentDivisionList, discountGeneralLedgerAccountComboBox);
            // Items are ordered by account number, while the closed picker shows the combined
            // number-and-description text.
            discountGeneralLedgerAccountComboBox.Sort("AccountNumber", ListSortDirection.Ascending);
            discountGeneralLedgerAccountComboBox.DisplayMemberPath = "AccountNumberAndDescription";

            SetupGeneralLedgerComboBox();

            IsProcessing = false;
        }

        private void SetupGeneralLedgerComboBox()
        {
            // Clearing first means a repeated call rebuilds the two columns instead of adding
            // more.
            discountGeneralLedgerAccountComboBox.Columns.Clear();
            // The post-increment puts account number at index 0 and description at index 1.
            int i = 0;
            LorraniaDataGridTextColumn accountNumberColumn = new LorraniaDataGridTextColumn();
            accountNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "AccountNumber"));
            accountNumberColumn.ColumnMode = ColumnMode.Auto;
            accountNumberColumn.Binding = new Binding("AccountNumber");
            accountNumberColumn.Width = DataGridLength.Auto;
            discountGeneralLedgerAccountComboBox.Columns.Insert(i++, accountNumberColumn);
            LorraniaDataGridTextColumn descriptionColumn = new LorraniaDataGridTextColumn();
            descriptionColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description"));
            descriptionColumn.ColumnMode = ColumnMode.Auto;
            descriptionColumn.Binding = new Binding("Description");
            descriptionColumn.Width = DataGridLength.Auto;
            discountGeneralLedgerAccountComboBox.Columns.Insert(i++, descriptionColumn);
        }

        protected override void SetBinding()
        {
            Binding discountDateBinding;
            Binding termBinding;
            Binding suggestedDiscountAmountBinding;
            Binding discountAmountBinding;
            Binding discountGeneralLedgerAccountBinding;

            discountDateBinding = new Binding("DiscountDate");
            discountDateTextBox.SetBinding(LorraniaDateTextBox.ValueProperty, discountDateBinding);

            // The term text comes from the nested SupplierAging.Term path rather than from a
            // property of the payment application.
            termBinding = new Binding("SupplierAging.Term.Description");
            termTextBox.SetBinding(TextBox.TextProperty, termBinding);

            suggestedDiscountAmountBinding = new Binding("SuggestedDiscountAmount");
            // OneWay keeps the suggested amount read-only, so only the discount amount box can
            // change the stored discount.
            suggestedDiscountAmountBinding.Mode = BindingMode.OneWay;
            suggestedDiscountAmountTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, suggestedDiscountAmountBinding);

            discountAmountBinding = new Binding("DiscountAmount");
            discountAmountTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, discountAmountBinding);

            discountGeneralLedgerAccountBinding = new Binding("GeneralLedgerAccount");
            discountGeneralLedgerAccountComboBox.SetBinding(Selector.SelectedItemProperty, discountGeneralLedgerAccountBinding);
        }

        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase workingData = null;

            // Any other entity type yields null working data.
            if (existData as BillPaymentApply != null)
            {
                BillPaymentApply clonedData = new BillPaymentApply();
                // The edits go to this fresh copy with its children, so EditData is left as it was
                // until GetReturnData.
                clonedData.CopyIncludeChildrenFrom(existData as BillPaymentApply);
                workingData = clonedData;
            }

            return workingData;
        }

        protected override void CorrectOpenData()
        {
            // A missing discount date defaults to today.
            if (BillPaymentApply.DiscountDate == null)
            {
                BillPaymentApply.DiscountDate = DateTime.Today;
            }

            decimal discountAmount = 0;

            if (BillPaymentApply.DiscountAmount != null)
            {
                discountAmount = (decimal)BillPaymentApply.DiscountAmount;
            }

            // Null and zero both count as no discount. For example, null becomes 0 and is replaced
            // by SuggestedDiscountAmount, while an existing 12.50 is kept.
            if (discountAmount == 0)
            {
                BillPaymentApply.DiscountAmount = BillPaymentApply.SuggestedDiscountAmount;
            }
        }

        protected override void SetupControlsForOpenExist()
        {
            // The cursor is put in the discount amount box before the base setup runs.
            discountAmountTextBox.Focus();

            base.SetupControlsForOpenExist();
        }

        protected override bool ValidateSaveData()
        {
            decimal discountAmount = 0;

            if (BillPaymentApply.DiscountAmount != null)
            {
                discountAmount = (decimal)BillPaymentApply.DiscountAmount;
            }

            // A null amount becomes 0 and is rejected, as is any negative value. The amount is
            // checked before the account, so only the first failure is reported, and focus moves
            // to its control.
            if (discountAmount <= 0)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("BillPaymentApplyDiscountMaintenance", "InvalidDiscountAmountValidationDialogMessage"));
                this.discountAmountTextBox.Focus();
                return false;
            }

            // The account check reads DiscountGeneralLedgerAccount on the working copy.
            if (BillPaymentApply.DiscountGeneralLedgerAccount == null)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("BillPaymentApplyDiscountMaintenance", "BlankDiscountGeneralLedgerAccountValidationDialogMessage"));
                this.discountGeneralLedgerAccountComboBox.Focus();
                return false;
            }

            return true;
        }

        protected override BusinessEntityBase GetReturnData(BusinessEntityBase workingData)
        {
            BusinessEntityBase returnData = null;

            if (workingData as BillPaymentApply != null)
            {
                // The values go into the caller's own EditData instance rather than a new object,
                // so references the caller already holds see the edits.
                BillPaymentApply returnBillPaymentApply = EditData as BillPaymentApply;
                returnBillPaymentApply.CopyIncludeChildrenFrom(workingData);
                // The entity is flagged as changed on every successful return, even when no value
                // differs from the original.
                returnBillPaymentApply.IsChanged = true;
                returnData = returnBillPaymentApply;
            }

            return returnData;
        }

        #endregion Internal Methods
    }
}

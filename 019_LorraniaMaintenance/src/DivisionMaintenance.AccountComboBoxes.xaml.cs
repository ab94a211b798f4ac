/*
 * Gives fourteen general ledger account pickers on the division maintenance control the same
 * layout, with one private method per picker. Each method works on a single combo box field: it
 * adds an ascending sort on AccountNumber to the item view, sets the text shown for the chosen
 * item, empties the Columns collection and refills it with two auto-width text columns whose
 * headers come from LorraniaGUILanguage under the "Common" section. No method reads or changes
 * another picker, so they can be called in any order. A repeat call still leaves two columns
 * because the columns are rebuilt, but the sort list is never cleared, so each repeat call appends
 * one more identical AccountNumber sort entry.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Lorrania.Client.Controls;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.BusinessObjects;

namespace Lorrania.Maintenance {
    /// <summary>
    /// Interaction logic for DivisionMaintenance.xaml
    /// </summary>
    public partial class DivisionMaintenance : LorraniaMaintenanceWindowUserControl {

        #region Methods

        // Sets up the commission accrued account combo box
        private void SetupCommissionAccruedAccountComboBox() {
            // Sort the GL Accounts in the combo box
            this.commissionAccruedAccountComboBox.Items.SortDescriptions.Add(new SortDescription("AccountNumber", ListSortDirection.Ascending));
            // The selection box shows the item's AccountNumberAndDescription property, while the
            // dropdown columns below bind AccountNumber and Description separately. All three
            // property names must exist on the items; a misspelled path shows blank text rather
            // than raising an error.
            this.commissionAccruedAccountComboBox.DisplayMemberPath = "AccountNumberAndDescription";

            // Clear out any existing columns
            this.commissionAccruedAccountComboBox.Columns.Clear();

            // Create and add in the columns
            int columnIndex = 0;

            // Column 0 holds the account number, which is also the sort key, so the leftmost
            // column shows the order in which the rows are listed.
            LorraniaDataGridTextColumn column0 = new LorraniaDataGridTextColumn();
            // The header text is looked up with section "Common" and key "AccountNumber". All
            // fourteen methods pass the same pair, so changing that text entry renames this column
            // in every picker.
            column0.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "AccountNumber"));
            column0.ColumnMode = ColumnMode.Let;
            // The path is resolved against each item when its row is shown, so every item in the
            // combo box needs a public AccountNumber property for the cell to show a value.
            column0.Binding = new Binding("AccountNumber");
            // Auto sizing fits the column to the wider of its header and its cells, so long
            // account numbers widen the column instead of being cut off.
            column0.Width = DataGridLength.Auto;
            // After Clear the collection is empty, so inserting at columnIndex 0 and then at 1
            // builds the columns in order: account number first, description second.
            this.commissionAccruedAccountComboBox.Columns.Insert(columnIndex, column0);
            columnIndex++;

            // The second column is a separate object with its own header, so each of the two
            // columns can be changed without affecting the other.
            LorraniaDataGridTextColumn column1 = new LorraniaDataGridTextColumn();
            column1.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description"));
            column1.ColumnMode = ColumnMode.Let;
            // This binds the same way as column 0, but to the item's Description property, so a
            // row reads number then description, matching the combined display text.
            column1.Binding = new Binding("Description");
            column1.Width = DataGridLength.Auto;
            // Here columnIndex is 1, which places the description to the right of the account
            // number.
            this.commissionAccruedAccountComboBox.Columns.Insert(columnIndex, column1);
            columnIndex++;
        }

        // Sets up the commission expense account combo box
        private void SetupCommissionExpenseAccountComboBox() {
            // Sort the GL Accounts in the combo box
            this.commissionExpenseAccountComboBox.Items.SortDescriptions.Add(new SortDescription("AccountNumber", ListSortDirection.Ascending));
            // This uses the same display path as the commission accrued picker, so both commission
            // pickers show a chosen account in the same form.
            this.commissionExpenseAccountComboBox.DisplayMemberPath = "AccountNumberAndDescription";

            // Clear out any existing columns
            this.commissionExpenseAccountComboBox.Columns.Clear();

            // Create and add in the columns
            int columnIndex = 0;

            // Fresh column objects are built for this picker instead of reusing the ones from
            // another method, so each combo box owns its own pair of columns.
            LorraniaDataGridTextColumn column0 = new LorraniaDataGridTextColumn();
            column0.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "AccountNumber"));
            column0.ColumnMode = ColumnMode.Let;
            column0.Binding = new Binding("AccountNumber");
            column0.Width = DataGridLength.Auto;
            this.commissionExpenseAccountComboBox.Columns.Insert(columnIndex, column0);
            columnIndex++;

            LorraniaDataGridTextColumn column1 = new LorraniaDataGridTextColumn();
            column1.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description"));
            column1.ColumnMode = ColumnMode.Let;
            column1.Binding = new Binding("Description");
            column1.Width = DataGridLength.Auto;
            this.commissionExpenseAccountComboBox.Columns.Insert(columnIndex, column1);
            columnIndex++;
        }

        // Sets up the freight account combo box
        private void SetupFreightAccountComboBox() {
            // Sort the GL Accounts in the combo box
            this.freightAccountComboBox.Items.SortDescriptions.Add(new SortDescription("AccountNumber", ListSortDirection.Ascending));
            // Sorting is applied to the freight picker's item view, not to its source list. Rows
            // appear ascending by AccountNumber whatever order the accounts were loaded in.
            this.freightAccountComboBox.DisplayMemberPath = "AccountNumberAndDescription";

            // Clear out any existing columns
            this.freightAccountComboBox.Columns.Clear();

            // Create and add in the columns
            int columnIndex = 0;

            // The column layout is copied by hand into every method, so a new column or a changed
            // header has to be added in all fourteen places to keep the pickers alike.
            LorraniaDataGridTextColumn column0 = new LorraniaDataGridTextColumn();
            column0.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "AccountNumber"));
            column0.ColumnMode = ColumnMode.Let;
            column0.Binding = new Binding("AccountNumber");
            column0.Width = DataGridLength.Auto;
            this.freightAccountComboBox.Columns.Insert(columnIndex, column0);
            columnIndex++;

            LorraniaDataGridTextColumn column1 = new LorraniaDataGridTextColumn();
            column1.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description"));
            column1.ColumnMode = ColumnMode.Let;
            column1.Binding = new Binding("Description");
            column1.Width = DataGridLength.Auto;
            this.freightAccountComboBox.Columns.Insert(columnIndex, column1);
            columnIndex++;
        }

        // Sets up the hardware account combo box
        private void SetupHardwareAccountComboBox() {
            // Sort the GL Accounts in the combo box
            this.hardwareAccountComboBox.Items.SortDescriptions.Add(new SortDescription("AccountNumber", ListSortDirection.Ascending));
            // The text shown after a hardware account is chosen comes from
            // AccountNumberAndDescription, and not from either of the two bound columns.
            this.hardwareAccountComboBox.DisplayMemberPath = "AccountNumberAndDescription";

            // Clear out any existing columns
            this.hardwareAccountComboBox.Columns.Clear();

            // Create and add in the columns
            int columnIndex = 0;

            LorraniaDataGridTextColumn column0 = new LorraniaDataGridTextColumn();
            column0.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "AccountNumber"));
            column0.ColumnMode = ColumnMode.Let;
            column0.Binding = new Binding("AccountNumber");
            column0.Width = DataGridLength.Auto;
            // Inserting at index 0 of the just-cleared collection makes the account number the
            // first column of the hardware dropdown.
            this.hardwareAccountComboBox.Columns.Insert(columnIndex, column0);
            columnIndex++;

            LorraniaDataGridTextColumn column1 = new LorraniaDataGridTextColumn();
            column1.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description"));
            column1.ColumnMode = ColumnMode.Let;
            column1.Binding = new Binding("Description");
            column1.Width = DataGridLength.Auto;
            this.hardwareAccountComboBox.Columns.Insert(columnIndex, column1);
            columnIndex++;
        }

        // Sets up the material account combo box
        private void SetupMaterialAccountComboBox() {
            // Sort the GL Accounts in the combo box
            this.materialAccountComboBox.Items.SortDescriptions.Add(new SortDescription("AccountNumber", ListSortDirection.Ascending));
            // The material picker is set up exactly like the others. Only the combo box field
            // changes from method to method.
            this.materialAccountComboBox.DisplayMemberPath = "AccountNumberAndDescription";

            // Clear out any existing columns
            this.materialAccountComboBox.Columns.Clear();

            // Create and add in the columns
            int columnIndex = 0;

            LorraniaDataGridTextColumn column0 = new LorraniaDataGridTextColumn();
            column0.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "AccountNumber"));
            column0.ColumnMode = ColumnMode.Let;
            column0.Binding = new Binding("AccountNumber");
            // Width is set before the column is inserted, so the column already sizes to its
            // content when it joins the combo box.
            column0.Width = DataGridLength.Auto;
            this.materialAccountComboBox.Columns.Insert(columnIndex, column0);
            columnIndex++;

            LorraniaDataGridTextColumn column1 = new LorraniaDataGridTextColumn();
            column1.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description"));
            column1.ColumnMode = ColumnMode.Let;
            column1.Binding = new Binding("Description");
            column1.Width = DataGridLength.Auto;
            this.materialAccountComboBox.Columns.Insert(columnIndex, column1);
            columnIndex++;
        }

        // Sets up the outside processing account combo box
        private void SetupOutsideProcessingAccountComboBox() {
            // Sort the GL Accounts in the combo box
            this.outsideProcessingAccountComboBox.Items.SortDescriptions.Add(new SortDescription("AccountNumber", ListSortDirection.Ascending));
            // The outside processing picker shows the same combined number-and-description text as
            // the other thirteen pickers.
            this.outsideProcessingAccountComboBox.DisplayMemberPath = "AccountNumberAndDescription";

            // Clear out any existing columns
            this.outsideProcessingAccountComboBox.Columns.Clear();

            // Create and add in the columns
            int columnIndex = 0;

            LorraniaDataGridTextColumn column0 = new LorraniaDataGridTextColumn();
            column0.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "AccountNumber"));
            column0.ColumnMode = ColumnMode.Let;
            column0.Binding = new Binding("AccountNumber");
            // Auto width lets this column grow or shrink with the longest account number in the
            // list.
            column0.Width = DataGridLength.Auto;
            this.outsideProcessingAccountComboBox.Columns.Insert(columnIndex, column0);
            columnIndex++;

            LorraniaDataGridTextColumn column1 = new LorraniaDataGridTextColumn();
            column1.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description"));
            column1.ColumnMode = ColumnMode.Let;
            column1.Binding = new Binding("Description");
            column1.Width = DataGridLength.Auto;
            // This completes the outside processing dropdown with exactly two columns, indexes 0
            // and 1.
            this.outsideProcessingAccountComboBox.Columns.Insert(columnIndex, column1);
            columnIndex++;
        }

        // Sets up the purchase general ledger account combo box
        private void SetupPurchaseGeneralLedgerComboBox() {
            // Sort the GL Accounts in the combo box
            this.purchaseGeneralLedgerAccountComboBox.Items.SortDescriptions.Add(new SortDescription("AccountNumber", ListSortDirection.Ascending));
            this.purchaseGeneralLedgerAccountComboBox.DisplayMemberPath = "AccountNumberAndDescription";

            // Clear out any existing columns
            this.purchaseGeneralLedgerAccountComboBox.Columns.Clear();

            // Create and add in the columns
            int columnIndex = 0;

            LorraniaDataGridTextColumn column0 = new LorraniaDataGridTextColumn();
            column0.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "AccountNumber"));
            column0.ColumnMode = ColumnMode.Let;
            // As in every picker, this cell reads AccountNumber from each item, the same property
            // the sort key at the top of this method uses.
            column0.Binding = new Binding("AccountNumber");
            column0.Width = DataGridLength.Auto;
            this.purchaseGeneralLedgerAccountComboBox.Columns.Insert(columnIndex, column0);
            columnIndex++;

            LorraniaDataGridTextColumn column1 = new LorraniaDataGridTextColumn();
            column1.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description"));
            column1.ColumnMode = ColumnMode.Let;
            column1.Binding = new Binding("Description");
            column1.Width = DataGridLength.Auto;
            this.purchaseGeneralLedgerAccountComboBox.Columns.Insert(columnIndex, column1);
            columnIndex++;
        }

        // Sets up the revenue general ledger account combo box
        private void SetupRevenueGeneralLedgerAccountComboBox() {
            // Sort the GL Accounts in the combo box
            this.revenueGeneralLedgerAccountComboBox.Items.SortDescriptions.Add(new SortDescription("AccountNumber", ListSortDirection.Ascending));
            // Sort and display path are both set on the revenue picker before its columns are
            // rebuilt. They work on the items rather than on the columns, so the relative order of
            // these steps does not change the result.
            this.revenueGeneralLedgerAccountComboBox.DisplayMemberPath = "AccountNumberAndDescription";

            // Clear out any existing columns
            this.revenueGeneralLedgerAccountComboBox.Columns.Clear();

            // Create and add in the columns
            int columnIndex = 0;

            // The revenue dropdown gets its own column instances, so a change to this column
            // cannot affect the purchase picker above.
            LorraniaDataGridTextColumn column0 = new LorraniaDataGridTextColumn();
            column0.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "AccountNumber"));
            column0.ColumnMode = ColumnMode.Let;
            column0.Binding = new Binding("AccountNumber");
            column0.Width = DataGridLength.Auto;
            this.revenueGeneralLedgerAccountComboBox.Columns.Insert(columnIndex, column0);
            columnIndex++;

            LorraniaDataGridTextColumn column1 = new LorraniaDataGridTextColumn();
            column1.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description"));
            column1.ColumnMode = ColumnMode.Let;
            column1.Binding = new Binding("Description");
            column1.Width = DataGridLength.Auto;
            this.revenueGeneralLedgerAccountComboBox.Columns.Insert(columnIndex, column1);
            columnIndex++;
        }

        // Sets up the sales tax 1 account combo box
        private void SetupSalesTax1AccountComboBox() {
            // Sort the GL Accounts in the combo box
            this.salesTax1AccountComboBox.Items.SortDescriptions.Add(new SortDescription("AccountNumber", ListSortDirection.Ascending));
            // The four sales tax pickers are set up identically to one another and to the rest. A
            // sales tax specific layout would have to be made in each of the four methods.
            this.salesTax1AccountComboBox.DisplayMemberPath = "AccountNumberAndDescription";

            // Clear out any existing columns
            this.salesTax1AccountComboBox.Columns.Clear();

            // Create and add in the columns
            int columnIndex = 0;

            LorraniaDataGridTextColumn column0 = new LorraniaDataGridTextColumn();
            column0.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "AccountNumber"));
            column0.ColumnMode = ColumnMode.Let;
            column0.Binding = new Binding("AccountNumber");
            column0.Width = DataGridLength.Auto;
            this.salesTax1AccountComboBox.Columns.Insert(columnIndex, column0);
            columnIndex++;

            LorraniaDataGridTextColumn column1 = new LorraniaDataGridTextColumn();
            column1.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description"));
            column1.ColumnMode = ColumnMode.Let;
            column1.Binding = new Binding("Description");
            column1.Width = DataGridLength.Auto;
            // Once this insert runs, the sales tax 1 dropdown lists its accounts with the number
            // on the left and the description on the right.
            this.salesTax1AccountComboBox.Columns.Insert(columnIndex, column1);
            columnIndex++;
        }

        // Sets up the sales tax 2 account combo box
        private void SetupSalesTax2AccountComboBox() {
            // Sort the GL Accounts in the combo box
            this.salesTax2AccountComboBox.Items.SortDescriptions.Add(new SortDescription("AccountNumber", ListSortDirection.Ascending));
            // The sales tax 2 picker uses the same combined display text as sales tax 1, so the
            // selected accounts read alike side by side.
            this.salesTax2AccountComboBox.DisplayMemberPath = "AccountNumberAndDescription";

            // Clear out any existing columns
            this.salesTax2AccountComboBox.Columns.Clear();

            // Create and add in the columns
            int columnIndex = 0;

            LorraniaDataGridTextColumn column0 = new LorraniaDataGridTextColumn();
            column0.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "AccountNumber"));
            column0.ColumnMode = ColumnMode.Let;
            column0.Binding = new Binding("AccountNumber");
            column0.Width = DataGridLength.Auto;
            this.salesTax2AccountComboBox.Columns.Insert(columnIndex, column0);
            columnIndex++;

            LorraniaDataGridTextColumn column1 = new LorraniaDataGridTextColumn();
            column1.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description"));
            column1.ColumnMode = ColumnMode.Let;
            column1.Binding = new Binding("Description");
            column1.Width = DataGridLength.Auto;
            // The description column takes index 1 here, as in every other picker.
            this.salesTax2AccountComboBox.Columns.Insert(columnIndex, column1);
            columnIndex++;
        }

        // Sets up the sales tax 3 account combo box
        private void SetupSalesTax3AccountComboBox() {
            // Sort the GL Accounts in the combo box
            this.salesTax3AccountComboBox.Items.SortDescriptions.Add(new SortDescription("AccountNumber", ListSortDirection.Ascending));
            // This display path is for sales tax 3; the property must exist on each item,
            // otherwise the selection box stays blank.
            this.salesTax3AccountComboBox.DisplayMemberPath = "AccountNumberAndDescription";

            // Clear out any existing columns
            this.salesTax3AccountComboBox.Columns.Clear();

            // Create and add in the columns
            int columnIndex = 0;

            // The account number column is rebuilt for sales tax 3 on every call, right after the
            // Clear above.
            LorraniaDataGridTextColumn column0 = new LorraniaDataGridTextColumn();
            column0.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "AccountNumber"));
            column0.ColumnMode = ColumnMode.Let;
            column0.Binding = new Binding("AccountNumber");
            column0.Width = DataGridLength.Auto;
            this.salesTax3AccountComboBox.Columns.Insert(columnIndex, column0);
            columnIndex++;

            LorraniaDataGridTextColumn column1 = new LorraniaDataGridTextColumn();
            column1.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description"));
            column1.ColumnMode = ColumnMode.Let;
            column1.Binding = new Binding("Description");
            column1.Width = DataGridLength.Auto;
            this.salesTax3AccountComboBox.Columns.Insert(columnIndex, column1);
            columnIndex++;
        }

        // Sets up the sales tax 4 account combo box
        private void SetupSalesTax4AccountComboBox() {
            // Sort the GL Accounts in the combo box
            this.salesTax4AccountComboBox.Items.SortDescriptions.Add(new SortDescription("AccountNumber", ListSortDirection.Ascending));
            // This is the last of the four sales tax pickers and matches the other three exactly.
            this.salesTax4AccountComboBox.DisplayMemberPath = "AccountNumberAndDescription";

            // Clear out any existing columns
            this.salesTax4AccountComboBox.Columns.Clear();

            // Create and add in the columns
            int columnIndex = 0;

            LorraniaDataGridTextColumn column0 = new LorraniaDataGridTextColumn();
            column0.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "AccountNumber"));
            column0.ColumnMode = ColumnMode.Let;
            column0.Binding = new Binding("AccountNumber");
            column0.Width = DataGridLength.Auto;
            this.salesTax4AccountComboBox.Columns.Insert(columnIndex, column0);
            columnIndex++;

            LorraniaDataGridTextColumn column1 = new LorraniaDataGridTextColumn();
            column1.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description"));
            column1.ColumnMode = ColumnMode.Let;
            column1.Binding = new Binding("Description");
            column1.Width = DataGridLength.Auto;
            // Inserting here gives the sales tax 4 dropdown its second and final column.
            this.salesTax4AccountComboBox.Columns.Insert(columnIndex, column1);
            columnIndex++;
        }

        // Sets up the standard account combo box
        private void SetupStandardAccountComboBox() {
            // Sort the GL Accounts in the combo box
            this.standardAccountComboBox.Items.SortDescriptions.Add(new SortDescription("AccountNumber", ListSortDirection.Ascending));
            this.standardAccountComboBox.DisplayMemberPath = "AccountNumberAndDescription";

            // Clear out any existing columns
            this.standardAccountComboBox.Columns.Clear();

            // Create and add in the columns
            int columnIndex = 0;

            LorraniaDataGridTextColumn column0 = new LorraniaDataGridTextColumn();
            column0.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "AccountNumber"));
            column0.ColumnMode = ColumnMode.Let;
            column0.Binding = new Binding("AccountNumber");
            column0.Width = DataGridLength.Auto;
            // Index 0 again makes the account number the leftmost column in the standard account
            // dropdown.
            this.standardAccountComboBox.Columns.Insert(columnIndex, column0);
            columnIndex++;

            LorraniaDataGridTextColumn column1 = new LorraniaDataGridTextColumn();
            column1.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description"));
            column1.ColumnMode = ColumnMode.Let;
            column1.Binding = new Binding("Description");
            column1.Width = DataGridLength.Auto;
            this.standardAccountComboBox.Columns.Insert(columnIndex, column1);
            columnIndex++;
        }

        // Sets up the deposit to account combo box
        private void SetupDepositToAccountComboBox() {
            // Sort the GL Accounts in the combo box
            this.depositToComboBox.Items.SortDescriptions.Add(new SortDescription("AccountNumber", ListSortDirection.Ascending));
            // The deposit to picker shows the selected account with the same combined text as
            // every other picker on this control.
            this.depositToComboBox.DisplayMemberPath = "AccountNumberAndDescription";

            // Clear out any existing columns
            this.depositToComboBox.Columns.Clear();

            // Create and add in the columns
            int columnIndex = 0;

            LorraniaDataGridTextColumn column0 = new LorraniaDataGridTextColumn();
            column0.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "AccountNumber"));
            column0.ColumnMode = ColumnMode.Let;
            column0.Binding = new Binding("AccountNumber");
            column0.Width = DataGridLength.Auto;
            this.depositToComboBox.Columns.Insert(columnIndex, column0);
            columnIndex++;

            LorraniaDataGridTextColumn column1 = new LorraniaDataGridTextColumn();
            column1.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description"));
            column1.ColumnMode = ColumnMode.Let;
            column1.Binding = new Binding("Description");
            column1.Width = DataGridLength.Auto;
            // This last insert leaves the deposit to dropdown with the same two columns, account
            // number and description, as the other thirteen pickers.
            this.depositToComboBox.Columns.Insert(columnIndex, column1);
            columnIndex++;
        }
        #endregion
    }
}

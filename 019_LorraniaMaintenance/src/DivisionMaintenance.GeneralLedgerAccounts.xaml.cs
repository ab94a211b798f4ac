/*
 * Fills the division's general-ledger account pickers from a single list of accounts.
 * `LoadGeneralLedgerAccountComboBoxesData` fetches every account of the current division once. It
 * then hands each combo box its own collection, filtered by account type code. Afterwards it calls
 * one setup method per box to add an ascending AccountNumber sort, the display text and two grid
 * columns. `IsProcessing` is raised before the fetch and lowered after the last setup call, so it
 * spans the whole load.
 */
namespace Lorrania.Maintenance
{
    #region Using Directives

    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;

    using Lorrania.Client;
    using Lorrania.Client.Controls;
    using Lorrania.Client.Util;
    using Lorrania.BusinessObjects;
    using Lorrania.Controls;
    using Lorrania.Resources;
    using CysaVio;
    using Lorrania.Services;
    using Lorrania.Services.Maintenance.Service;

    #endregion
    
    /// <summary>
    /// DivisionMaintenance.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DivisionMaintenance : LorraniaMaintenanceWindowUserControl
    {
        #region Common : GeneralLedgerAccount
        /// <summary>
        /// Builds the data for every account combo box and then configures each box. Filtering runs
        /// in memory on one fetched list, so adding a box costs no extra service call. Each box
        /// needs its own filter line and its own setup call below.
        /// </summary>
        private void LoadGeneralLedgerAccountComboBoxesData()
        {
            // Stays true until every filter and every setup call below has returned; it is lowered
            // only at the end of this method.
            IsProcessing = true;

            // The only data fetch here: all accounts for `Division.Id`. Every filter below reads
            // `GeneralLedgerAccountType.Code`, so each returned account needs a non-null type to
            // avoid a null dereference inside the queries.
            IList<GeneralLedgerAccount> allGeneralLedgerAccounts = _generalLedgerAccountManager.FindAllByDivisionId(Division.Id);
            

            // Filters with exact string equality on the type code. For example, accounts with
            // codes "002", "001" and "006" leave only the "002" account for this box. A code
            // stored as "2" or "002 " would not match. When nothing matches, the box still gets an
            // empty collection, not null.
            var r_F100 = new ObservableCollection<GeneralLedgerAccount>((from generalLedgerAccount1 in allGeneralLedgerAccounts where generalLedgerAccount1.GeneralLedgerAccountType.Code == "002" select generalLedgerAccount1).ToList());
            GenericUtil<GeneralLedgerAccount>.LoadComboBoxCachedData(r_F100, this.accountsReceivableTradeAccountComboBox);

            // Same pattern as above, keeping only accounts whose type code is "006" for the
            // payable box.
            var r_F103 = new ObservableCollection<GeneralLedgerAccount>((from generalLedgerAccount1 in allGeneralLedgerAccounts where generalLedgerAccount1.GeneralLedgerAccountType.Code == "006" select generalLedgerAccount1).ToList());
            GenericUtil<GeneralLedgerAccount>.LoadComboBoxCachedData(r_F103, this.accountsPayableAccountComboBox);

            var r_F107 = new ObservableCollection<GeneralLedgerAccount>((from generalLedgerAccount1 in allGeneralLedgerAccounts where generalLedgerAccount1.GeneralLedgerAccountType.Code == "010" select generalLedgerAccount1).ToList());
            GenericUtil<GeneralLedgerAccount>.LoadComboBoxCachedData(r_F107, this.retainedEarningsAccountComboBox);

            // Code "001" is also used for the deposit-to and undeposited boxes below. Each box
            // still builds its own `ObservableCollection`, so changing one box's list does not
            // change the others.
            var r_F108 = new ObservableCollection<GeneralLedgerAccount>((from generalLedgerAccount1 in allGeneralLedgerAccounts where generalLedgerAccount1.GeneralLedgerAccountType.Code == "001" select generalLedgerAccount1).ToList());
            GenericUtil<GeneralLedgerAccount>.LoadComboBoxCachedData(r_F108, this.cashAccountComboBox);

            // The purchase box uses the single code "012", the same filter the freight box uses at
            // the end.
            var r_F109 = new ObservableCollection<GeneralLedgerAccount>((from generalLedgerAccount1 in allGeneralLedgerAccounts where generalLedgerAccount1.GeneralLedgerAccountType.Code == "012" select generalLedgerAccount1).ToList());
            GenericUtil<GeneralLedgerAccount>.LoadComboBoxCachedData(r_F109, this.purchaseGeneralLedgerAccountComboBox);

            var r_F110 = new ObservableCollection<GeneralLedgerAccount>((from generalLedgerAccount1 in allGeneralLedgerAccounts where generalLedgerAccount1.GeneralLedgerAccountType.Code == "011" select generalLedgerAccount1).ToList());
            GenericUtil<GeneralLedgerAccount>.LoadComboBoxCachedData(r_F110, this.revenueGeneralLedgerAccountComboBox);

            // Code "008" feeds five boxes: commission accrued here and the four sales tax boxes
            // below. All five list the same accounts.
            var r_F111 = new ObservableCollection<GeneralLedgerAccount>((from generalLedgerAccount1 in allGeneralLedgerAccounts where generalLedgerAccount1.GeneralLedgerAccountType.Code == "008" select generalLedgerAccount1).ToList());
            GenericUtil<GeneralLedgerAccount>.LoadComboBoxCachedData(r_F111, this.commissionAccruedAccountComboBox);

            var r_F112 = new ObservableCollection<GeneralLedgerAccount>((from generalLedgerAccount1 in allGeneralLedgerAccounts where generalLedgerAccount1.GeneralLedgerAccountType.Code == "013" select generalLedgerAccount1).ToList());
            GenericUtil<GeneralLedgerAccount>.LoadComboBoxCachedData(r_F112, this.commissionExpenseAccountComboBox);

            // A separate copy of the "001" result, built from the same source list as the cash
            // box.
            var r_F113 = new ObservableCollection<GeneralLedgerAccount>((from generalLedgerAccount1 in allGeneralLedgerAccounts where generalLedgerAccount1.GeneralLedgerAccountType.Code == "001" select generalLedgerAccount1).ToList());
            GenericUtil<GeneralLedgerAccount>.LoadComboBoxCachedData(r_F113, this.depositToComboBox);

            var r_F114 = new ObservableCollection<GeneralLedgerAccount>((from generalLedgerAccount1 in allGeneralLedgerAccounts where generalLedgerAccount1.GeneralLedgerAccountType.Code == "001" select generalLedgerAccount1).ToList());
            GenericUtil<GeneralLedgerAccount>.LoadComboBoxCachedData(r_F114, this.undepositedAccountComboBox);

            // The four sales tax boxes each repeat the "008" filter, so an account is selectable
            // in all of them at once.
            var r_F127 = new ObservableCollection<GeneralLedgerAccount>((from generalLedgerAccount1 in allGeneralLedgerAccounts where generalLedgerAccount1.GeneralLedgerAccountType.Code == "008" select generalLedgerAccount1).ToList());
            GenericUtil<GeneralLedgerAccount>.LoadComboBoxCachedData(r_F127, this.salesTax1AccountComboBox);

            var r_F128 = new ObservableCollection<GeneralLedgerAccount>((from generalLedgerAccount1 in allGeneralLedgerAccounts where generalLedgerAccount1.GeneralLedgerAccountType.Code == "008" select generalLedgerAccount1).ToList());
            GenericUtil<GeneralLedgerAccount>.LoadComboBoxCachedData(r_F128, this.salesTax2AccountComboBox);

            var r_F129 = new ObservableCollection<GeneralLedgerAccount>((from generalLedgerAccount1 in allGeneralLedgerAccounts where generalLedgerAccount1.GeneralLedgerAccountType.Code == "008" select generalLedgerAccount1).ToList());
            GenericUtil<GeneralLedgerAccount>.LoadComboBoxCachedData(r_F129, this.salesTax3AccountComboBox);

            var r_F130 = new ObservableCollection<GeneralLedgerAccount>((from generalLedgerAccount1 in allGeneralLedgerAccounts where generalLedgerAccount1.GeneralLedgerAccountType.Code == "008" select generalLedgerAccount1).ToList());
            GenericUtil<GeneralLedgerAccount>.LoadComboBoxCachedData(r_F130, this.salesTax4AccountComboBox);

            // Keeps an account when its type code is either "012" or "003". For example, codes
            // "012", "003" and "011" leave the first two. The material, hardware, outside
            // processing and standard boxes all use this two-code filter.
            var r_Material = new ObservableCollection<GeneralLedgerAccount>((from generalLedgerAccount1 in allGeneralLedgerAccounts where generalLedgerAccount1.GeneralLedgerAccountType.Code == "012" || generalLedgerAccount1.GeneralLedgerAccountType.Code == "003" select generalLedgerAccount1).ToList());
            GenericUtil<GeneralLedgerAccount>.LoadComboBoxCachedData(r_Material, this.materialAccountComboBox);

            var r_Hardware = new ObservableCollection<GeneralLedgerAccount>((from generalLedgerAccount1 in allGeneralLedgerAccounts where generalLedgerAccount1.GeneralLedgerAccountType.Code == "012" || generalLedgerAccount1.GeneralLedgerAccountType.Code == "003" select generalLedgerAccount1).ToList());
            GenericUtil<GeneralLedgerAccount>.LoadComboBoxCachedData(r_Hardware, this.hardwareAccountComboBox);

            var r_Outside = new ObservableCollection<GeneralLedgerAccount>((from generalLedgerAccount1 in allGeneralLedgerAccounts where generalLedgerAccount1.GeneralLedgerAccountType.Code == "012" || generalLedgerAccount1.GeneralLedgerAccountType.Code == "003" select generalLedgerAccount1).ToList());
            GenericUtil<GeneralLedgerAccount>.LoadComboBoxCachedData(r_Outside, this.outsideProcessingAccountComboBox);

            var r_Standard = new ObservableCollection<GeneralLedgerAccount>((from generalLedgerAccount1 in allGeneralLedgerAccounts where generalLedgerAccount1.GeneralLedgerAccountType.Code == "012" || generalLedgerAccount1.GeneralLedgerAccountType.Code == "003" select generalLedgerAccount1).ToList());
            GenericUtil<GeneralLedgerAccount>.LoadComboBoxCachedData(r_Standard, this.standardAccountComboBox);

            // Freight keeps only "012". An account typed "003" appears in the material-style boxes
            // above but not here.
            var r_Freight = new ObservableCollection<GeneralLedgerAccount>((from generalLedgerAccount1 in allGeneralLedgerAccounts where generalLedgerAccount1.GeneralLedgerAccountType.Code == "012" select generalLedgerAccount1).ToList());
            GenericUtil<GeneralLedgerAccount>.LoadComboBoxCachedData(r_Freight, this.freightAccountComboBox);


            // Runs after all boxes have their data. Each call adds sorting, display text and
            // columns to a box that was filled above.
            SetupAccountsReceivableTradeAccountComboBox();
            SetupAccountsPaybleAccountComboBox();
            SetupRetainedEarningsAccountComboBox();
            SetupCashAccountComboBox();
            SetupPurchaseGeneralLedgerComboBox();
            SetupRevenueGeneralLedgerAccountComboBox();
            SetupCommissionAccruedAccountComboBox();
            SetupCommissionExpenseAccountComboBox();
            SetupDepositToAccountComboBox();
            SetupUndepositedAccountComboBox();
            SetupSalesTax1AccountComboBox();
            SetupSalesTax2AccountComboBox();
            SetupSalesTax3AccountComboBox();
            SetupSalesTax4AccountComboBox();
            SetupMaterialAccountComboBox();
            SetupHardwareAccountComboBox();
            SetupOutsideProcessingAccountComboBox();
            SetupStandardAccountComboBox();
            SetupFreightAccountComboBox();

            // Reached only after every setup call completes; lowers the flag raised at the start
            // of the method.
            IsProcessing = false;

        }

        /// <summary>
        /// Configures the receivables box's dropdown. It sorts the box's item view by
        /// AccountNumber, uses the combined number-and-description property as the shown text, and
        /// rebuilds the columns as number then description. The property names in the sort, the
        /// display path and the bindings must exist on `GeneralLedgerAccount`, or the box shows no
        /// values for them.
        /// </summary>
        private void SetupAccountsReceivableTradeAccountComboBox()
        {
            // Sorting goes through the `Items` view, so the display order is by AccountNumber
            // while the underlying filtered collection keeps its fetched order.
            accountsReceivableTradeAccountComboBox.Items.SortDescriptions.Add(new SortDescription("AccountNumber", ListSortDirection.Ascending));
            accountsReceivableTradeAccountComboBox.DisplayMemberPath = "AccountNumberAndDescription";
            // Clears the columns first, so running this setup again leaves exactly two columns
            // instead of adding more.
            accountsReceivableTradeAccountComboBox.Columns.Clear();

            // Insert position for the next column: 0 for the number column, then 1 for the
            // description column. After the final increment it is 2 and is not read again.
            var idx1 = 0;
            // Header text comes from `LorraniaGUILanguage` under section "Common", key
            // "AccountNumber". The column is fixed-mode with automatic width and binds to
            // AccountNumber.
            LorraniaDataGridTextColumn gridTextColumn1 = new LorraniaDataGridTextColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "AccountNumber")),
                ColumnMode = ColumnMode.Fixed,
                Binding = new Binding("AccountNumber"),
                Width = DataGridLength.Auto
            };
            accountsReceivableTradeAccountComboBox.Columns.Insert(idx1, gridTextColumn1);
            idx1++;
            // Second column, inserted at index 1, so Description always follows the number column.
            LorraniaDataGridTextColumn gridTextColumn2 = new LorraniaDataGridTextColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description")),
                ColumnMode = ColumnMode.Fixed,
                Binding = new Binding("Description"),
                Width = DataGridLength.Auto
            };
            accountsReceivableTradeAccountComboBox.Columns.Insert(idx1, gridTextColumn2);
            idx1++;

        }
        /// <summary>
        /// Same setup as the receivables box, applied to the payable box: sort by AccountNumber,
        /// show AccountNumberAndDescription, and rebuild the number and description columns after
        /// clearing.
        /// </summary>
        private void SetupAccountsPaybleAccountComboBox()
        {
            accountsPayableAccountComboBox.Items.SortDescriptions.Add(new SortDescription("AccountNumber", ListSortDirection.Ascending));
            accountsPayableAccountComboBox.DisplayMemberPath = "AccountNumberAndDescription";
            accountsPayableAccountComboBox.Columns.Clear();

            // Insert position, starting at 0 and incremented after each inserted column.
            var idx1 = 0;
            LorraniaDataGridTextColumn gridTextColumn1 = new LorraniaDataGridTextColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "AccountNumber")),
                ColumnMode = ColumnMode.Fixed,
                Binding = new Binding("AccountNumber"),
                Width = DataGridLength.Auto
            };
            accountsPayableAccountComboBox.Columns.Insert(idx1, gridTextColumn1);
            idx1++;
            LorraniaDataGridTextColumn gridTextColumn2 = new LorraniaDataGridTextColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description")),
                ColumnMode = ColumnMode.Fixed,
                Binding = new Binding("Description"),
                Width = DataGridLength.Auto
            };
            accountsPayableAccountComboBox.Columns.Insert(idx1, gridTextColumn2);
            idx1++;

        }
        /// <summary>
        /// Same column and sort setup for the retained earnings box. The old columns are cleared
        /// before the two new ones are inserted at 0 and 1.
        /// </summary>
        private void SetupRetainedEarningsAccountComboBox()
        {
            retainedEarningsAccountComboBox.Items.SortDescriptions.Add(new SortDescription("AccountNumber", ListSortDirection.Ascending));
            retainedEarningsAccountComboBox.DisplayMemberPath = "AccountNumberAndDescription";
            retainedEarningsAccountComboBox.Columns.Clear();

            // Insert position for the two columns; its final value is unused.
            var idx1 = 0;
            LorraniaDataGridTextColumn gridTextColumn1 = new LorraniaDataGridTextColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "AccountNumber")),
                ColumnMode = ColumnMode.Fixed,
                Binding = new Binding("AccountNumber"),
                Width = DataGridLength.Auto
            };
            retainedEarningsAccountComboBox.Columns.Insert(idx1, gridTextColumn1);
            idx1++;
            LorraniaDataGridTextColumn gridTextColumn2 = new LorraniaDataGridTextColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description")),
                ColumnMode = ColumnMode.Fixed,
                Binding = new Binding("Description"),
                Width = DataGridLength.Auto
            };
            retainedEarningsAccountComboBox.Columns.Insert(idx1, gridTextColumn2);
            idx1++;

        }
        /// <summary>
        /// Same setup for the cash box. The deposit-to and undeposited boxes show the same "001"
        /// accounts but are configured by their own setup calls.
        /// </summary>
        private void SetupCashAccountComboBox()
        {
            cashAccountComboBox.Items.SortDescriptions.Add(new SortDescription("AccountNumber", ListSortDirection.Ascending));
            cashAccountComboBox.DisplayMemberPath = "AccountNumberAndDescription";
            cashAccountComboBox.Columns.Clear();

            // Column insert position: 0 for AccountNumber, then 1 for Description.
            var idx1 = 0;
            LorraniaDataGridTextColumn gridTextColumn1 = new LorraniaDataGridTextColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "AccountNumber")),
                ColumnMode = ColumnMode.Fixed,
                Binding = new Binding("AccountNumber"),
                Width = DataGridLength.Auto
            };
            cashAccountComboBox.Columns.Insert(idx1, gridTextColumn1);
            idx1++;
            LorraniaDataGridTextColumn gridTextColumn2 = new LorraniaDataGridTextColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description")),
                ColumnMode = ColumnMode.Fixed,
                Binding = new Binding("Description"),
                Width = DataGridLength.Auto
            };
            // Completes the two-column layout. The dropdown grid now shows the number and then the
            // description for each cash account.
            cashAccountComboBox.Columns.Insert(idx1, gridTextColumn2);
            idx1++;

        }
        #endregion
    }
}

/*
 * Shows the checks written for one bill payment in a grid, saves each edit to a check number or
 * memo as soon as the cell changes, and voids or prints the checks the user has ticked. Initialize
 * fetches the two managers before handing off to the base class, and LoadControlsDataForOpenExist
 * fills the grid. The grid's ItemsSource is an ObservableCollection of checks, each carrying its
 * apply records. The edit handler, the void path and LoadReportData all read that collection. The
 * IsProcessing flag is raised during loads, saves and row swaps so the cell-change handler ignores
 * changes the code makes itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Persistence;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Accounting.Service;
using Lorrania.Accounting.Report.Design;
using Lorrania.BusinessObjects.Enums;

namespace Lorrania.Accounting
{
    /// <summary>
    /// BillPaymentViewCheck
    /// </summary>
    public partial class BillPaymentViewCheck : LorraniaMaintenanceDialogUserControl
    {
        #region Data Member

        /// <summary>
        /// Reads the checks of a bill payment and single checks by id; it is only set in
        /// Initialize, and the load and save methods test it for null before use.
        /// </summary>
        private IBillPaymentCheckManager _billPaymentCheckManager;
        /// <summary>
        /// Supplies the apply records that link to checks, which are attached to each check as its
        /// BillPaymentApplyList.
        /// </summary>
        private IBillPaymentApplyManager _billPaymentApplyManager;

        /// <summary>
        /// Mode given to the constructor, held for the lifetime of the control.
        /// </summary>
        private FileMode _mode;

        #endregion

        #region Properties

        /// <summary>
        /// Typed view over the base class's WorkingData; the 'as' cast yields null if WorkingData
        /// holds another type, and the grid load reads its Id.
        /// </summary>
        private BillPayment BillPayment
        {
            get { return this.WorkingData as BillPayment; }
            set { this.WorkingData = value; }
        }

        #endregion

        #region Constructors

        public BillPaymentViewCheck(BillPayment currentBillPayment, FileMode mode)
        {
            this.EditData = currentBillPayment;
            this._mode = mode;

            InitializeComponent();
        }

        #endregion

        #region Methods

        #region Inherited Methods

        public override void Initialize()
        {
            // Both managers are fetched before base.Initialize runs, so any override it reaches
            // already sees them set.
            this._billPaymentCheckManager = ManagerFactory.GetInstance().GetManager<IBillPaymentCheckManager>();
            this._billPaymentApplyManager = ManagerFactory.GetInstance().GetManager<IBillPaymentApplyManager>();

            // Set before base.Initialize; CreateReport below recognises only report type code
            // 065001.
            this.ReportGroupCode = "065";


            base.Initialize();
        }

        protected override List<Action> CreateActionList()
        {
            // Each action calls CompileFunction on one manager with a function name; the list is
            // returned for the base class to run.
            List<Action> loadBillPaymentAction = new List<Action>()
            {
                delegate(){_billPaymentCheckManager.CompileFunction("FindByBillPayment");},
                delegate(){_billPaymentApplyManager.CompileFunction("FindCheckUseByBillPaymentId");},
            };

            return loadBillPaymentAction;
        }

        /// <summary>
        /// กำรคืนข้อมูล
        /// </summary>
        /// <param name="existData">ข้อมูลเดิม</param>
        /// <returns>ข้อมูลทีไดจํากกான</returns>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            // The existing entity is returned unchanged, because this control saves checks through
            // its own path rather than producing new working data.
            return existData;
        }

        protected override void LoadControlsDataForOpenExist()//Not use Function for Self define method
        {
            // Opening an existing bill payment only fills the check grid.
            this.LoadBillPaymentChecksDataGrid();
        }

        #endregion

        #region Controls

        private void LoadBillPaymentChecksDataGrid()
        {
            // Held true for the whole reload so the cell-change handler returns early while rows
            // and columns are replaced.
            this.IsProcessing = true;

            // Cleared first so that if a manager or the check list is null, the grid is left empty
            // rather than showing old rows.
            this.billPaymentChecksDataGrid.ItemsSource = null;

            if (this._billPaymentCheckManager != null)
            {
                List<BillPaymentCheck> billPaymentChecks = this._billPaymentCheckManager.FindByBillPaymentId(this.BillPayment.Id);
                // Both lists are fetched once for the whole bill payment and then matched in
                // memory, instead of one query per check.
                List<BillPaymentApply> billPaymentApplyList = this._billPaymentApplyManager.FindCheckUseByBillPaymentId(this.BillPayment.Id);

                if (billPaymentChecks != null)
                {
                    foreach (BillPaymentCheck currentBillPaymentCheck in billPaymentChecks)
                    {
                        // Matching is on BillPaymentCheckFK: for checks 7 and 9 and applies with
                        // keys 7, 7 and 9, check 7 gets two applies and check 9 gets one; a check
                        // with no match gets an empty collection.
                        List<BillPaymentApply> currentBillPaymentApplyList = billPaymentApplyList.Where(billPaymentApply1 => billPaymentApply1.BillPaymentCheckFK == currentBillPaymentCheck.Id).ToList();

                        if (currentBillPaymentApplyList != null)
                        {
                            currentBillPaymentCheck.BillPaymentApplyList = new System.Collections.ObjectModel.ObservableCollection<BillPaymentApply>(currentBillPaymentApplyList);
                        }
                    }

                    // Wrapped in an ObservableCollection; the edit handler, LoadReportData and
                    // VoidChecks all cast ItemsSource back to this exact type.
                    this.billPaymentChecksDataGrid.ItemsSource = new System.Collections.ObjectModel.ObservableCollection<BillPaymentCheck>(billPaymentChecks);
                }
            }

            // Columns are rebuilt on every load, even when no checks were found.
            this.SetupCustomerPaymentApplyCreditsDataGrid();

            this.IsProcessing = false;
        }

        private void SetupCustomerPaymentApplyCreditsDataGrid()
        {
            // Cleared first so that repeated loads do not add duplicate columns.
            this.billPaymentChecksDataGrid.Columns.Clear();
            // Insertion index that places the seven columns in order: Select, Number, Supplier,
            // Date, Amount, Memo, Status.
            int tempSequence = 0;

            #region Select
            LorraniaDataGridCheckBoxColumn isVisibleDataGridColumn = new LorraniaDataGridCheckBoxColumn();
            {
                isVisibleDataGridColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Select"));
                // Editable tick box bound to Selected, the flag that both printing and voiding
                // filter on.
                isVisibleDataGridColumn.ColumnMode = ColumnMode.Edit;
                isVisibleDataGridColumn.Binding = new System.Windows.Data.Binding("Selected");
                isVisibleDataGridColumn.Width = System.Windows.Controls.DataGridLength.Auto;
            }
            this.billPaymentChecksDataGrid.Columns.Insert(tempSequence, isVisibleDataGridColumn); tempSequence++;
            #endregion

            #region Number
            LorraniaDataGridTextColumn numberDataGridColumn = new LorraniaDataGridTextColumn();
            {
                numberDataGridColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Number"));
                // Editable; a change here reaches the save path through the cell-change handler,
                // which rejects a blank check number.
                numberDataGridColumn.ColumnMode = ColumnMode.Edit;
                numberDataGridColumn.Binding = new System.Windows.Data.Binding("CheckNumber");
                numberDataGridColumn.Width = System.Windows.Controls.DataGridLength.Auto;
            }
            this.billPaymentChecksDataGrid.Columns.Insert(tempSequence, numberDataGridColumn); tempSequence++;
            #endregion

            #region Supplier
            LorraniaDataGridTextColumn supplierDataGridColumn = new LorraniaDataGridTextColumn();
            {
                supplierDataGridColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Supplier"));
                supplierDataGridColumn.ColumnMode = ColumnMode.View;
                // The binding path reaches through the check's Supplier to its Name, shown
                // read-only.
                supplierDataGridColumn.Binding = new System.Windows.Data.Binding("Supplier.Name");
                supplierDataGridColumn.Width = System.Windows.Controls.DataGridLength.Auto;
            }
            this.billPaymentChecksDataGrid.Columns.Insert(tempSequence, supplierDataGridColumn); tempSequence++;
            #endregion

            #region Date
            LorraniaDataGridDateColumn dateDataGridColumn = new LorraniaDataGridDateColumn();
            {
                dateDataGridColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Date"));
                dateDataGridColumn.ColumnMode = ColumnMode.View;
                // Shows the check's CreateDate, read-only.
                dateDataGridColumn.Binding = new System.Windows.Data.Binding("CreateDate");
                dateDataGridColumn.Width = System.Windows.Controls.DataGridLength.Auto;
            }
            this.billPaymentChecksDataGrid.Columns.Insert(tempSequence, dateDataGridColumn); tempSequence++;
            #endregion

            #region Amount
            LorraniaDataGridStandardCurrencyColumn amountDataGridColumn = new LorraniaDataGridStandardCurrencyColumn();
            {
                amountDataGridColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Amount"));
                amountDataGridColumn.ColumnMode = ColumnMode.View;
                amountDataGridColumn.Binding = new System.Windows.Data.Binding("Amount");
                amountDataGridColumn.Width = System.Windows.Controls.DataGridLength.Auto;
            }
            this.billPaymentChecksDataGrid.Columns.Insert(tempSequence, amountDataGridColumn); tempSequence++;
            #endregion

            #region Memo
            LorraniaDataGridTextColumn memoDataGridColumn = new LorraniaDataGridTextColumn();
            {
                memoDataGridColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Memo"));
                // The second editable text column; its edits are saved the same way as Number.
                memoDataGridColumn.ColumnMode = ColumnMode.Edit;
                memoDataGridColumn.Binding = new System.Windows.Data.Binding("Memo");
                memoDataGridColumn.Width = System.Windows.Controls.DataGridLength.Auto;
            }
            this.billPaymentChecksDataGrid.Columns.Insert(tempSequence, memoDataGridColumn); tempSequence++;
            #endregion

            #region Status
            LorraniaDataGridTextColumn statusDataGridColumn = new LorraniaDataGridTextColumn();
            {
                statusDataGridColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Status"));
                statusDataGridColumn.ColumnMode = ColumnMode.View;
                // Shows the description of the check's status object, read-only.
                statusDataGridColumn.Binding = new System.Windows.Data.Binding("BillPaymentCheckStatus.Description");
                statusDataGridColumn.Width = System.Windows.Controls.DataGridLength.Auto;
            }
            this.billPaymentChecksDataGrid.Columns.Insert(tempSequence, statusDataGridColumn); tempSequence++;
            #endregion

            // Called last, after all seven columns exist.
            this.billPaymentChecksDataGrid.LoadUserPreferences();
        }

        private void BillPaymentChecksDataGrid_CellValueChanged(object sender, System.Windows.RoutedEventArgs e)
        {
            // Changes made by the code itself during loads and row replacement are skipped so they
            // are not saved back.
            if (this.IsProcessing)
            {
                return;
            }

            // The selected row is taken as the row whose cell changed; with no selection nothing
            // happens.
            BillPaymentCheck currentBillPaymentCheck = this.billPaymentChecksDataGrid.SelectedItem as BillPaymentCheck;

            if (currentBillPaymentCheck != null)
            {
                LorraniaDataGridBoundColumn source = e.OriginalSource as LorraniaDataGridBoundColumn;

                if (source != null)
                {
                    LorraniaDataGridColumnHeader gridHeader = source.Header as LorraniaDataGridColumnHeader;

                    // The header text is compared with the localized Select text, so ticking a box
                    // only changes selection and is never saved, while Number and Memo edits are.
                    if (gridHeader != null && gridHeader.Content.ToString() != LorraniaGUILanguage.GetGUIText("Common", "Select"))
                    {
                        if (this.ValidateSaveBillPaymentCheckData(currentBillPaymentCheck))
                        {
                            System.Collections.ObjectModel.ObservableCollection<BillPaymentCheck> billPaymentCheckList = this.billPaymentChecksDataGrid.ItemsSource as System.Collections.ObjectModel.ObservableCollection<BillPaymentCheck>;
                            // The index is captured before saving because the save swaps the
                            // reference for a freshly loaded object that would not be found in the
                            // list.
                            int index = billPaymentCheckList.IndexOf(currentBillPaymentCheck);

                            // On a failed save the handler stops, leaving the edited object in the
                            // grid as it is.
                            if (!this.SaveBillPaymentCheckData(ref currentBillPaymentCheck)) { return; }

                            this.IsProcessing = true;

                            // The old row is replaced at the same index by the reloaded check, so
                            // the grid shows the stored values without a full reload.
                            billPaymentCheckList.RemoveAt(index);
                            billPaymentCheckList.Insert(index, currentBillPaymentCheck);

                            // The old object was removed, so selection is moved to its
                            // replacement.
                            this.billPaymentChecksDataGrid.SelectedItem = currentBillPaymentCheck;

                            this.IsProcessing = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Through ref, the caller's variable receives the check reloaded after the save, with its
        /// apply records attached. True is returned both on success and when nothing is saved
        /// because the check or a manager is null.
        /// </summary>
        private bool SaveBillPaymentCheckData(ref BillPaymentCheck billPaymentCheck)
        {
            if (billPaymentCheck != null && this._billPaymentCheckManager != null && this._billPaymentApplyManager != null)
            {
                this.IsProcessing = true;

                try
                {
                    AccountingParameter.SaveBillPaymentCheck(billPaymentCheck);

                    // Reloaded by Id so the row reflects what was stored rather than what was
                    // typed.
                    billPaymentCheck = this._billPaymentCheckManager.FindById(billPaymentCheck.Id);

                    if (billPaymentCheck != null)
                    {
                        List<BillPaymentApply> billPaymentApplyList = this._billPaymentApplyManager.FindByBillPaymentCheckId(billPaymentCheck.Id);

                        if (billPaymentApplyList != null)
                        {
                            billPaymentCheck.BillPaymentApplyList = new System.Collections.ObjectModel.ObservableCollection<BillPaymentApply>(billPaymentApplyList);
                        }
                    }
                }
                catch (Exception error)
                {
                    // The message includes the full exception text; IsProcessing is reset before
                    // returning false so the grid's handler works again.
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("BillPaymentViewCheck", "UnableSaveBillPaymentCheckErrorDialogMessage", error.ToString()));
                    this.IsProcessing = false;
                    return false;
                }

                this.IsProcessing = false;
            }

            return true;
        }

        private bool ValidateSaveBillPaymentCheckData(BillPaymentCheck billPaymentCheck)
        {
            // Only a missing check number is rejected; any present value passes with no range
            // check.
            if (!billPaymentCheck.CheckNumber.HasValue)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Commom", "BlankCheckNumberValidationDialogMessage"));
                return false;
            }
            return true;
        }

        #endregion

        #region Print Preview Methods

        protected override LorraniaReport CreateReport(ReportDivision reportDivision)
        {
            LorraniaReport report = null;

            if (reportDivision != null && reportDivision.Report != null)
            {
                // Matched on the report type code; any other code leaves the report null.
                switch (reportDivision.Report.ReportType.Code)
                {
                    case "065001":
                        {
                            report = new BillPaymentVoucherCheckReport();
                        }
                        break;
                }
            }

            return report;
        }

        protected override object LoadReportData()
        {
            object reportData = null;

            System.Collections.ObjectModel.ObservableCollection<BillPaymentCheck> billPaymentCheckList = this.billPaymentChecksDataGrid.ItemsSource as System.Collections.ObjectModel.ObservableCollection<BillPaymentCheck>;

            if (billPaymentCheckList != null)
            {
                // Only ticked rows become report data; if ItemsSource is not the expected
                // collection, null is returned.
                reportData = billPaymentCheckList.Where(billPaymentCheck1 => billPaymentCheck1.Selected).ToList();
            }

            return reportData;
        }

        #endregion

        private void VoidButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.VoidChecks();
        }

        private void VoidChecks()
        {
            // Nothing is voided or reloaded unless the user confirms.
            if (this.ConfirmVoidBillPaymentChecks())
            {
                System.Collections.ObjectModel.ObservableCollection<BillPaymentCheck> billPaymentCheckList = this.billPaymentChecksDataGrid.ItemsSource as System.Collections.ObjectModel.ObservableCollection<BillPaymentCheck>;
                // Every ticked row is collected; if none are ticked, the empty list is still
                // passed on.
                List<BillPaymentCheck> selectedBillPaymentCheckList = billPaymentCheckList.Where(billPaymentCheck1 => billPaymentCheck1.Selected).ToList<BillPaymentCheck>();

                this.VoidBillPaymentChecksData(selectedBillPaymentCheckList);

                // The grid is reloaded after the void call whether or not it succeeded, so
                // statuses and ticks come from the store.
                this.LoadBillPaymentChecksDataGrid();
            }
        }

        private bool ConfirmVoidBillPaymentChecks()
        {
            return UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("BillPaymentViewCheck", "VoidBillPaymentChecksConfirmationDialogMessage"));
        }

        private bool VoidBillPaymentChecksData(List<BillPaymentCheck> billPaymentCheckList)
        {
            if (billPaymentCheckList != null)
            {
                this.IsProcessing = true;

                try
                {
                    // All selected checks are sent in one call.
                    Lorrania.Client.Util.AccountingParameter.VoidBillPaymentChecks(billPaymentCheckList);
                }
                catch (Exception error)
                {
                    // On failure the exception text is shown, IsProcessing is reset and false is
                    // returned; a null list returns true without any call.
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("BillPaymentViewCheck", "UnableVoidBillPaymentChecksErrorDialogMessage", error.ToString()));
                    this.IsProcessing = false;
                    return false;
                }

                this.IsProcessing = false;
            }

            return true;
        }

        #endregion
    }
}

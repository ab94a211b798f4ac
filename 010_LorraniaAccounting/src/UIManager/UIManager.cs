/*
 * Opens the accounting module's maintenance windows, edit dialogs and reports. Each method builds
 * a control, fetches its title from LorraniaGUILanguage under a per-screen section and the "Title"
 * key, and passes both to a show helper inherited from the client UIManager base. Docked windows
 * (maintenance centers and reports) return nothing. The dialog methods return the edited object
 * when the control's DialogResult is OK, and null otherwise. Overloads taking an int id look the
 * record up through a manager from ManagerFactory, then delegate to the overload that takes the
 * business object, so each screen's paths end in one constructor call.
 */
using System;
using System.Collections.Generic;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Accounting.Service;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Services.Maintenance.Service;
using System.Collections.ObjectModel;

namespace Lorrania.Accounting.UIManager
{
    /// <summary>
    /// Holds only static members. None of ShowDockWindow, ShowDialog or ShowResizeDialog is
    /// redeclared here, so calls written as UIManager.ShowDockWindow reach the inherited base
    /// helpers.
    /// </summary>
    public class UIManager : Lorrania.Client.UIManager.UIManager
    {
        #region BillPaymentMaintenance

        #region ShowBillPaymentMaintenanceWindow
        public static void ShowBillPaymentMaintenanceWindow()
        {
            // A null literal cannot convert to int, so overload resolution binds this call to the
            // BillPayment overload. The control is then built with a null payment and no lookup by
            // id happens.
            ShowBillPaymentMaintenanceWindow(null);
        }
        #endregion

        #region ShowBillPaymentMaintenanceWindow
        public static void ShowBillPaymentMaintenanceWindow(int id)
        {
            // Both the manager and the found record are null-checked. If the manager is not
            // available or FindById returns null, the method returns without showing anything and
            // without telling the user.
            IBillPaymentManager manager = ManagerFactory.GetInstance().GetManager<IBillPaymentManager>();

            if (manager != null)
            {
                BillPayment currentBillPayment = manager.FindById(id);

                if (currentBillPayment != null)
                {
                    ShowBillPaymentMaintenanceWindow(currentBillPayment);
                }
            }
        }
        #endregion

        #region ShowBillPaymentMaintenanceWindow
        public static void ShowBillPaymentMaintenanceWindow(BillPayment currentBillPayment)
        {
            string title = LorraniaGUILanguage.GetGUIText("BillPaymentMaintenance", "Title");
            BillPaymentMaintenance control = new BillPaymentMaintenance(currentBillPayment);

            UIManager.ShowDockWindow(title, control);
        }
        #endregion

        #region ShowBillPaymentApplyCreditMaintenanceDialog
        /// <summary>
        /// Returns the edited apply line only when DialogResult is OK, which is read after the show
        /// call returns. On any other result the caller receives null and should keep its original
        /// object. It also receives null when ReturnData is not a BillPaymentApply, because the as
        /// cast then yields null.
        /// </summary>
        public static BillPaymentApply ShowBillPaymentApplyCreditMaintenanceDialog(BillPaymentApply currentBillPaymentApply)
        {
            BillPaymentApply billPaymentApply = null;
            string title = LorraniaGUILanguage.GetGUIText("BillPaymentApplyCreditMaintenance", "Title");
            BillPaymentApplyCreditMaintenance control = new BillPaymentApplyCreditMaintenance(currentBillPaymentApply);

            UIManager.ShowResizeDialog(title, control, 480, 410);
            if (control.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                billPaymentApply = control.ReturnData as BillPaymentApply;
            }

            return billPaymentApply;
        }
        #endregion

        #region ShowBillPaymentApplyDiscountMaintenanceDialog
        public static BillPaymentApply ShowBillPaymentApplyDiscountMaintenanceDialog(BillPaymentApply currentBillPaymentApply)
        {
            BillPaymentApply billPaymentApply = null;
            string title = LorraniaGUILanguage.GetGUIText("BillPaymentApplyDiscountMaintenance", "Title");
            BillPaymentApplyDiscountMaintenance control = new BillPaymentApplyDiscountMaintenance(currentBillPaymentApply);

            // Unlike the credit dialog, the discount dialog goes through ShowDialog rather than
            // ShowResizeDialog, and passes 430 and 210 instead of 480 and 410.
            UIManager.ShowDialog(title, control, 430, 210);
            if (control.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                billPaymentApply = control.ReturnData as BillPaymentApply;
            }

            return billPaymentApply;
        }
        #endregion

        #region ShowBillPaymentViewCheckDialog
        /// <summary>
        /// Shows the check view for the payment in the given FileMode and returns nothing, so no
        /// result from the control is read here.
        /// </summary>
        public static void ShowBillPaymentViewCheckDialog(BillPayment currentBillPayment, FileMode mode)
        {
            string title = LorraniaGUILanguage.GetGUIText("BillPaymentViewCheck", "Title");
            BillPaymentViewCheck control = new BillPaymentViewCheck(currentBillPayment, mode);

            UIManager.ShowResizeDialog(title, control, 480, 410);
        }
        #endregion

        #endregion

        #region CustomerCenterMaintenance

        #region ShowCustomerCenterMaintenanceWindow
        public static void ShowCustomerCenterMaintenanceWindow()
        {
            string title = LorraniaGUILanguage.GetGUIText("CustomerCenterMaintenance", "Title");
            CustomerCenterMaintenance control = new CustomerCenterMaintenance();

            UIManager.ShowDockWindow(title, control);
        }
        #endregion

        #endregion

        #region CustomerPaymentMaintenance

        #region ShowCustomerPaymentMaintenanceWindow
        public static void ShowCustomerPaymentMaintenanceWindow()
        {
            // Works like the bill payment version: null binds to the CustomerPayment overload, so
            // no lookup by id takes place.
            ShowCustomerPaymentMaintenanceWindow(null);
        }
        #endregion

        #region ShowCustomerPaymentMaintenanceWindow
        /// <summary>
        /// Mirrors the bill payment lookup: a missing manager or record ends the call silently.
        /// </summary>
        public static void ShowCustomerPaymentMaintenanceWindow(int id)
        {
            ICustomerPaymentManager manager = ManagerFactory.GetInstance().GetManager<ICustomerPaymentManager>();

            if (manager != null)
            {
                CustomerPayment currentCustomerPayment = manager.FindById(id);

                if (currentCustomerPayment != null)
                {
                    ShowCustomerPaymentMaintenanceWindow(currentCustomerPayment);
                }
            }
        }
        #endregion

        #region ShowCustomerPaymentMaintenanceWindow
        public static void ShowCustomerPaymentMaintenanceWindow(CustomerPayment currentCustomerPayment)
        {
            string title = LorraniaGUILanguage.GetGUIText("CustomerPaymentMaintenance", "Title");
            CustomerPaymentMaintenance control = new CustomerPaymentMaintenance(currentCustomerPayment);

            UIManager.ShowDockWindow(title, control);
        }
        #endregion

        #region ShowCustomerPaymentApplyCreditMaintenanceDialog
        /// <summary>
        /// The parent customer payment is passed to the control's constructor along with the apply
        /// line. The result follows the same OK-or-null rule as the other apply dialogs.
        /// </summary>
        public static CustomerPaymentApply ShowCustomerPaymentApplyCreditMaintenanceDialog(CustomerPaymentApply currentCustomerPaymentApply, CustomerPayment currentCustomerPayment)
        {
            CustomerPaymentApply customerPaymentApply = null;
            string title = LorraniaGUILanguage.GetGUIText("CustomerPaymentApplyCreditMaintenance", "Title");
            CustomerPaymentApplyCreditMaintenance control = new CustomerPaymentApplyCreditMaintenance(currentCustomerPaymentApply, currentCustomerPayment);

            UIManager.ShowResizeDialog(title, control, 480, 410);
            if (control.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                customerPaymentApply = control.ReturnData as CustomerPaymentApply;
            }

            return customerPaymentApply;
        }
        #endregion

        #region ShowCustomerPaymentApplyDiscountMaintenanceDialog
        public static CustomerPaymentApply ShowCustomerPaymentApplyDiscountMaintenanceDialog(CustomerPaymentApply currentCustomerPaymentApply)
        {
            CustomerPaymentApply customerPaymentApply = null;
            string title = LorraniaGUILanguage.GetGUIText("CustomerPaymentApplyDiscountMaintenance", "Title");
            CustomerPaymentApplyDiscountMaintenance control = new CustomerPaymentApplyDiscountMaintenance(currentCustomerPaymentApply);

            // Customer discount dialogs use the ShowDialog helper with the same numbers as the
            // bill payment discount dialog.
            UIManager.ShowDialog(title, control, 430, 210);
            if (control.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                customerPaymentApply = control.ReturnData as CustomerPaymentApply;
            }

            return customerPaymentApply;
        }
        #endregion

        #endregion

        #region CustomerDepositMaintenance

        #region ShowCustomerDepositMaintenanceWindow
        public static void ShowCustomerDepositMaintenanceWindow()
        {
            // Deposits have no id overload, so null goes straight to the CustomerDeposit overload.
            ShowCustomerDepositMaintenanceWindow(null);
        }
        #endregion

        #region ShowCustomerDepositMaintenanceWindow
        public static void ShowCustomerDepositMaintenanceWindow(CustomerDeposit currentCustomerDeposit)
        {
            string title = LorraniaGUILanguage.GetGUIText("CustomerDepositMaintenance", "Title");
            CustomerDepositMaintenance control = new CustomerDepositMaintenance(currentCustomerDeposit);

            UIManager.ShowDockWindow(title, control);
        }
        #endregion

        #region ShowCustomerDepositPickCustomerPayment
        /// <summary>
        /// Returns the control's SelectedCustomerDepositLines property rather than its ReturnData.
        /// A null result means the dialog did not end with OK, or the property itself was null, so
        /// callers must handle null in both cases.
        /// </summary>
        public static ObservableCollection<CustomerDepositLine> ShowCustomerDepositPickCustomerPaymentDialog(CustomerDeposit customerDeposit)
        {
            ObservableCollection<CustomerDepositLine> selectedCustomerDepositLines = null;
            string title = LorraniaGUILanguage.GetGUIText("CustomerDepositPickCustomerPayment", "Title");
            CustomerDepositPickCustomerPayment control = new CustomerDepositPickCustomerPayment(customerDeposit);

            UIManager.ShowResizeDialog(title, control, 680, 410);
            if (control.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                selectedCustomerDepositLines = control.SelectedCustomerDepositLines;
            }

            return selectedCustomerDepositLines;
        }
        #endregion

        #endregion

        #region GeneralJournalEntryMaintenance

        #region ShowGeneralJournalEntryMaintenanceWindow
        public static void ShowGeneralJournalEntryMaintenanceWindow()
        {
            // Binds to the GeneralJournalEntry overload, because null cannot be an int.
            ShowGeneralJournalEntryMaintenanceWindow(null);
        }
        #endregion

        #region ShowGeneralJournalEntryMaintenanceWindow
        public static void ShowGeneralJournalEntryMaintenanceWindow(int id)
        {
            // Looks the entry up by id, like the payment screens; nothing opens if the manager or
            // the entry is missing.
            IGeneralJournalEntryManager manager = ManagerFactory.GetInstance().GetManager<IGeneralJournalEntryManager>();
            if (manager != null)
            {
                GeneralJournalEntry currentGeneralJournalEntry = manager.FindById(id);

                if (currentGeneralJournalEntry != null)
                {
                    ShowGeneralJournalEntryMaintenanceWindow(currentGeneralJournalEntry);
                }
            }
        }
        #endregion

        #region ShowGeneralJournalEntryMaintenanceWindow
        public static void ShowGeneralJournalEntryMaintenanceWindow(GeneralJournalEntry currentGeneralJournalEntry)
        {
            string title = LorraniaGUILanguage.GetGUIText("GeneralJournalEntryMaintenance", "Title");
            GeneralJournalEntryMaintenance control = new GeneralJournalEntryMaintenance(currentGeneralJournalEntry);

            UIManager.ShowDockWindow(title, control);
        }
        #endregion

        #region ShowGeneralJournalEntryLineMaintenanceDialog
        /// <summary>
        /// The caller's activityLogs variable is passed by ref to the control's constructor, so any
        /// reassignment inside that constructor reaches the caller. A ref cannot be kept in a class
        /// field, so later changes reach the caller only through the list object itself. Returns
        /// the edited line on OK, otherwise null.
        /// </summary>
        public static GeneralJournalEntryLine ShowGeneralJournalEntryLineMaintenanceDialog(GeneralJournalEntryLine currentGeneralJournalEntryLine, GeneralJournalEntry currentGeneralJournalEntry, FileMode mode, Lorrania.Accounting.Util.GeneralJournalEntryPermissions permissions, ref List<ActivityLog> activityLogs)
        {
            GeneralJournalEntryLine generalJournalEntryLine = null;
            string title = LorraniaGUILanguage.GetGUIText("GeneralJournalEntryLineMaintenance", "Title");
            GeneralJournalEntryLineMaintenance control = new GeneralJournalEntryLineMaintenance(currentGeneralJournalEntryLine, currentGeneralJournalEntry, mode, permissions, ref activityLogs);

            UIManager.ShowResizeDialog(title, control, 400, 275);
            if (control.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                generalJournalEntryLine = control.ReturnData as GeneralJournalEntryLine;
            }

            return generalJournalEntryLine;
        }
        #endregion
        #endregion

        #region CustomerAgingSummaryReport

        #region ShowCustomerAgingSummaryReport
        public static void ShowCustomerAgingSummaryReportWindow()
        {
            string title = LorraniaGUILanguage.GetGUIText("CustomerAgingSummaryReport", "Title");
            CustomerAgingSummaryReport control = new CustomerAgingSummaryReport();

            UIManager.ShowDockWindow(title, control);
        }
        #endregion
        #endregion

        #region CustomerAgingDetailReport

        #region ShowCustomerAgingDetailReport
        public static void ShowCustomerAgingDetailReportWindow()
        {
            // Five arguments select the five-parameter overload. The range is string.Empty here,
            // while the other four defaults are null.
            ShowCustomerAgingDetailReportWindow(null, null, null, null, string.Empty);
        }
        #endregion

        /// <summary>
        /// Forwards with id set to null, passing only the date, interval, through and range values
        /// to the report control.
        /// </summary>
        public static void ShowCustomerAgingDetailReportWindow(DateTime? startDate, int? interval, int? through, string range)
        {
            ShowCustomerAgingDetailReportWindow(startDate, interval, through, null, range);
        }

        #region ShowCustomerAgingDetailReport
        /// <summary>
        /// All five values, nulls included, go unchanged to the CustomerAgingDetailReport
        /// constructor.
        /// </summary>
        public static void ShowCustomerAgingDetailReportWindow(DateTime? startDate, int? interval, int? through, int? id, string range)
        {
            string title = LorraniaGUILanguage.GetGUIText("CustomerAgingDetailReport", "Title");
            CustomerAgingDetailReport control = new CustomerAgingDetailReport(startDate, interval, through, id, range);

            UIManager.ShowDockWindow(title, control);
        }
        #endregion
        #endregion

        #region CompanyBalanceSheet

        #region ShowCompanyBalanceSheetReportWindow
        public static void ShowCompanyBalanceSheetReportWindow()
        {
            string title = LorraniaGUILanguage.GetGUIText("CompanyBalanceSheetReport", "Title");
            CompanyBalanceSheetReport control = new CompanyBalanceSheetReport();

            UIManager.ShowDockWindow(title, control);
        }
        #endregion
        #endregion

        #region AccountTransaction

        #region ShowAccountTransactionReportWindow
        public static void ShowAccountTransactionReportWindow()
        {
            // Four nulls are needed to reach the four-parameter overload. A three-argument call
            // with a null list would be ambiguous between the List<int> and List<string> overloads
            // and would not compile.
            ShowAccountTransactionReportWindow(null, null, null, null);
        }
        #endregion

        #region ShowAccountTransactionReportWindow
        /// <summary>
        /// Supplies the code list and leaves idList null.
        /// </summary>
        public static void ShowAccountTransactionReportWindow(DateTime? fromDate, DateTime? toDate, List<string> codeList)
        {
            ShowAccountTransactionReportWindow(fromDate, toDate, null, codeList);
        }
        #endregion

        #region ShowAccountTransactionReportWindow
        /// <summary>
        /// Supplies the id list and leaves codeList null.
        /// </summary>
        public static void ShowAccountTransactionReportWindow(DateTime? fromDate, DateTime? toDate, List<int> idList)
        {
            ShowAccountTransactionReportWindow(fromDate, toDate, idList, null);
        }
        #endregion

        #region ShowAccountTransactionReportWindow
        /// <summary>
        /// Either list may be null, or both may be given. Both lists and the dates go unchanged to
        /// the AccountTransactionReport constructor.
        /// </summary>
        public static void ShowAccountTransactionReportWindow(DateTime? fromDate, DateTime? toDate, List<int> idList, List<string> codeList)
        {
            string title = LorraniaGUILanguage.GetGUIText("AccountTransactionReport", "Title");
            AccountTransactionReport control = new AccountTransactionReport(fromDate, toDate, idList, codeList);

            UIManager.ShowDockWindow(title, control);
        }
        #endregion
        #endregion

        #region ProfitAndLossReport

        #region ShowProfitAndLossReportWindow
        public static void ShowProfitAndLossReportWindow()
        {
            string title = LorraniaGUILanguage.GetGUIText("ProfitAndLossReport", "Title");
            ProfitAndLossReport control = new ProfitAndLossReport();

            UIManager.ShowDockWindow(title, control);
        }
        #endregion
        #endregion

        #region SupplierCenterMaintenance

        #region ShowSupplierCenterMaintenanceWindow
        public static void ShowSupplierCenterMaintenanceWindow()
        {
            string title = LorraniaGUILanguage.GetGUIText("SupplierCenterMaintenance", "Title");
            SupplierCenterMaintenance control = new SupplierCenterMaintenance();

            UIManager.ShowDockWindow(title, control);
        }
        #endregion

        #endregion
    }
}

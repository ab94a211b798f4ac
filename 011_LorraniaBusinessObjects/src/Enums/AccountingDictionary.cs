/*
 * Options of the accounting screens, reports and DAOs. The screens, the text dictionaries of
 * Lorrania.Client and the DAOs spell some options differently; such names are declared as
 * synonyms (same value) at the end of each enum, so the option a screen sets is the one the DAO
 * reads.
 */
namespace Lorrania.BusinessObjects.Enums
{
    /// <summary>
    /// The static class only groups enums; it has no members of its own.
    /// </summary>
    public static class AccountingDictionary
    {
        public enum AccountTransactionReportSortByEnum { Date, Name, Amount, Balance }

        public enum BillPaymentCheckSearchByEnum
        {
            Supplier, Customer, Salesperson, Employee, DateRange, Description,
            /// <summary>
            /// SupplierName and Vendor equal Supplier (0), Other equals Salesperson (2) and
            /// CheckedBy equals Employee (3). A switch can therefore have only one case label per
            /// value, and ToString of a shared value may give either name, so compare values, not
            /// names.
            /// </summary>
            SupplierName = Supplier, Vendor = Supplier, Other = Salesperson, CheckedBy = Employee
        }

        public enum BillPaymentCheckSearchDateByEnum { CreateDate }

        public enum BillPaymentRegisterReportSortByEnum { Date, Vendor, Amount, Number }

        /// <summary>
        /// None takes 0, so Supplier and SupplierPK are both 1.
        /// </summary>
        public enum BillPaymentSearchByEnum { None, Supplier, DateRange, SupplierPK = Supplier }

        public enum BillPaymentSearchDateByEnum { CreateDate, PostDate }

        public enum CompanyBalanceSheetReportShowEnum
        {
            Month, Quarter, Year,
            /// <summary>
            /// Three naming sets share the three values Month 0, Quarter 1 and Year 2; for example
            /// FourMonths parses to 1 and equals Quarter.
            /// </summary>
            MonthOnMonth = Month, QuarterAtAGlance = Quarter, YTDAtAGlance = Year,
            Monthly = Month, FourMonths = Quarter, Yearly = Year
        }

        public enum CompanyBalanceSheetReportSortByEnum { Account }

        public enum CustomerAgingDetailReportSortByEnum
        {
            Date, Name, Term, DueDate, Aging, OpenBalance, Amount,
            /// <summary>
            /// Balance equals OpenBalance (5) and DuePeriod equals Aging (4).
            /// </summary>
            Balance = OpenBalance, DuePeriod = Aging
        }

        public enum CustomerAgingSummaryReportSortByEnum { Name, Total }

        public enum CustomerCenterInvoicesFilterByEnum { AllInvoices, OpenInvoices, OverdueInvoices, PartiallyPaid }

        public enum CustomerCenterPaymentsAndCreditsFilterByEnum
        {
            AllPaymentsAndCredits, UnappliedPaymentsAndCredits,
            UnappliedPayments = UnappliedPaymentsAndCredits
        }

        public enum CustomerCenterShowTypeEnum
        {
            AllTransactions, PaymentsAndCredits, Invoices, ReceivedPayments, CustomPaymentMethod,
            /// <summary>
            /// PaymentMethods equals CustomPaymentMethod (4).
            /// </summary>
            PaymentMethods = CustomPaymentMethod
        }

        public enum CustomerDepositSearchByEnum { DocumentNumber, DepositToAccount, CreateDate }

        public enum CustomerPaymentSearchByEnum
        {
            Customer, DateRange,
            /// <summary>
            /// CreateDate here equals DateRange (1); it is unrelated to
            /// CustomerPaymentSearchDateByEnum.CreateDate, which is 0 in its own enum.
            /// </summary>
            CustomerName = Customer, CreateDate = DateRange
        }

        public enum CustomerPaymentSearchDateByEnum { CreateDate }

        public enum ProfitAndLossReportShowEnum
        {
            Month, Quarter, Year,
            thisMonth = Month, thisQuarter = Quarter, thisYear = Year
        }

        public enum ProfitAndLossReportSortByEnum { Account }

        public enum SupplierAgingDetailReportSortByEnum { Date, Name, Term, DueDate, Aging, OpenBalance }

        public enum SupplierAgingSummaryReportSortByEnum { Name, Total }

        public enum SupplierCenterShowTypeEnum
        {
            AllTransactions, Bills, BillPayments, Checks, Expense, PurchaseOrderBalanceGreaterThanZero,
            /// <summary>
            /// All is 0, like AllTransactions. Bill and Receiving both equal Bills (1), BillPayment
            /// and Payment equal BillPayments (2), and Writeoff equals Checks (3).
            /// </summary>
            All = AllTransactions, Bill = Bills, BillPayment = BillPayments,
            Receiving = Bills, Payment = BillPayments, Writeoff = Checks
        }

        public enum SupplierCenterBillPaymentsFilterByEnum { AllBillPayments }

        public enum SupplierCenterBillsFilterByEnum { AllBills, OpenBills, OverdueBills }

        public enum TrialBalanceReportSortByEnum { Account }
    }
}

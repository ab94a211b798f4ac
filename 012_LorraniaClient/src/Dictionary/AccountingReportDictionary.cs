/*
 * Supplies the display lists for the accounting report options, one for each report's sort-by or
 * show choice. Each list maps the enum values it covers to label text fetched from the GUI
 * language resources under the Common section. Each public static property owns one private
 * backing field. It builds its dictionary on the first read and returns that same instance on
 * every later read, so the label strings are looked up only once while the field stays set. The
 * properties are independent of each other: no call order is needed, and reading one never fills
 * another.
 */
using System.Collections.Generic;

namespace Lorrania.Client.Dictionary
{
    /// <summary>
    /// Static holder with no constructor logic. All of its state lives in the eleven lazily filled
    /// fields below, and nothing in the class ever sets them back to null.
    /// </summary>
    public static class AccountingReportDictionary
    {
        /// <summary>
        /// Backing caches, one per public property. Each stays null until its property is first
        /// read, and the getter's null check is the only sign that the list still has to be built.
        /// </summary>
        private static Dictionary<Lorrania.BusinessObjects.Enums.AccountingDictionary.CustomerAgingSummaryReportSortByEnum, string> _customerAgingSummaryReportSortBy;
        private static Dictionary<Lorrania.BusinessObjects.Enums.AccountingDictionary.CustomerAgingDetailReportSortByEnum, string> _customerAgingDetailReportSortBy;
        private static Dictionary<Lorrania.BusinessObjects.Enums.AccountingDictionary.CompanyBalanceSheetReportShowEnum, string> _companyBalanceSheetReportShow;
        private static Dictionary<Lorrania.BusinessObjects.Enums.AccountingDictionary.CompanyBalanceSheetReportSortByEnum, string> _companyBalanceSheetReportSortBy;
        private static Dictionary<Lorrania.BusinessObjects.Enums.AccountingDictionary.AccountTransactionReportSortByEnum, string> _accountTransactionReportSortBy;
        private static Dictionary<Lorrania.BusinessObjects.Enums.AccountingDictionary.ProfitAndLossReportShowEnum, string> _profitAndLossReportShow;
        private static Dictionary<Lorrania.BusinessObjects.Enums.AccountingDictionary.ProfitAndLossReportSortByEnum, string> _profitAndLossReportSortBy;
        private static Dictionary<Lorrania.BusinessObjects.Enums.AccountingDictionary.SupplierAgingSummaryReportSortByEnum, string> _supplierAgingSummaryReportSortBy;
        private static Dictionary<Lorrania.BusinessObjects.Enums.AccountingDictionary.SupplierAgingDetailReportSortByEnum, string> _supplierAgingDetailReportSortBy;
        /// <summary>
        /// The doubled Report in this field's name is only a name; it backs
        /// TrialBalanceReportSortBy further down like the other fields back theirs.
        /// </summary>
        private static Dictionary<Lorrania.BusinessObjects.Enums.AccountingDictionary.TrialBalanceReportSortByEnum, string> _trialBalanceReportReportSortBy;
        private static Dictionary<Lorrania.BusinessObjects.Enums.AccountingDictionary.BillPaymentRegisterReportSortByEnum, string> _billPaymentRegisterReportSortBy;

        /// <summary>
        /// Sort choices for the customer aging summary report, with two entries, Name and Total.
        /// Callers receive the cached instance itself, so adding or removing an entry through the
        /// returned reference changes the list every later reader sees.
        /// </summary>
        public static Dictionary<Lorrania.BusinessObjects.Enums.AccountingDictionary.CustomerAgingSummaryReportSortByEnum, string> CustomerAgingSummaryReportSortBy
        {
            get
            {
                // Null only on the first read. Once built, the field keeps its value, so later
                // reads skip straight to the return without touching the language resources.
                if (_customerAgingSummaryReportSortBy == null)
                {
                    // Dictionary.Add throws on a repeated key, so each enum value may appear only
                    // once in a block like this. A second line with the same key would make the
                    // first read of the property fail.
                    _customerAgingSummaryReportSortBy = new Dictionary<Lorrania.BusinessObjects.Enums.AccountingDictionary.CustomerAgingSummaryReportSortByEnum, string>();
                    // The first argument names the resource section, which is Common for every
                    // label in this file, and the second is the text key. Here the key matches the
                    // enum member's name, so the Name entry shows the Common Name text.
                    _customerAgingSummaryReportSortBy.Add(BusinessObjects.Enums.AccountingDictionary.CustomerAgingSummaryReportSortByEnum.Name, Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "Name"));
                    _customerAgingSummaryReportSortBy.Add(BusinessObjects.Enums.AccountingDictionary.CustomerAgingSummaryReportSortByEnum.Total, Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "Total"));
                }
                return _customerAgingSummaryReportSortBy;
            }
        }

        /// <summary>
        /// Six sort choices for the customer aging detail report: Date, Name, Term, DueDate, Aging
        /// and OpenBalance. The supplier detail list further down uses the same six resource keys,
        /// so both reports show identical labels.
        /// </summary>
        public static Dictionary<Lorrania.BusinessObjects.Enums.AccountingDictionary.CustomerAgingDetailReportSortByEnum, string> CustomerAgingDetailReportSortBy
        {
            get
            {
                if (_customerAgingDetailReportSortBy == null)
                {
                    _customerAgingDetailReportSortBy = new Dictionary<Lorrania.BusinessObjects.Enums.AccountingDictionary.CustomerAgingDetailReportSortByEnum, string>();
                    // Each label is read from the language resources at the moment the list is
                    // built. If the active language changes later, this cached dictionary still
                    // holds the text from that first read.
                    _customerAgingDetailReportSortBy.Add(BusinessObjects.Enums.AccountingDictionary.CustomerAgingDetailReportSortByEnum.Date, Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "Date"));
                    _customerAgingDetailReportSortBy.Add(BusinessObjects.Enums.AccountingDictionary.CustomerAgingDetailReportSortByEnum.Name, Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "Name"));
                    _customerAgingDetailReportSortBy.Add(BusinessObjects.Enums.AccountingDictionary.CustomerAgingDetailReportSortByEnum.Term, Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "Term"));
                    _customerAgingDetailReportSortBy.Add(BusinessObjects.Enums.AccountingDictionary.CustomerAgingDetailReportSortByEnum.DueDate, Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "DueDate"));
                    _customerAgingDetailReportSortBy.Add(BusinessObjects.Enums.AccountingDictionary.CustomerAgingDetailReportSortByEnum.Aging, Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "Aging"));
                    _customerAgingDetailReportSortBy.Add(BusinessObjects.Enums.AccountingDictionary.CustomerAgingDetailReportSortByEnum.OpenBalance, Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "OpenBalance"));
                }
                return _customerAgingDetailReportSortBy;
            }
        }

        /// <summary>
        /// Period choices for the company balance sheet report: Month, Quarter and Year. The keys
        /// are of the balance sheet's own enum type, so this list cannot stand in for the profit
        /// and loss Show list, even though the labels match.
        /// </summary>
        public static Dictionary<Lorrania.BusinessObjects.Enums.AccountingDictionary.CompanyBalanceSheetReportShowEnum, string> CompanyBalanceSheetReportShow
        {
            get
            {
                if (_companyBalanceSheetReportShow == null)
                {
                    _companyBalanceSheetReportShow = new Dictionary<Lorrania.BusinessObjects.Enums.AccountingDictionary.CompanyBalanceSheetReportShowEnum, string>();
                    _companyBalanceSheetReportShow.Add(BusinessObjects.Enums.AccountingDictionary.CompanyBalanceSheetReportShowEnum.Month, Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "Month"));
                    _companyBalanceSheetReportShow.Add(BusinessObjects.Enums.AccountingDictionary.CompanyBalanceSheetReportShowEnum.Quarter, Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "Quarter"));
                    _companyBalanceSheetReportShow.Add(BusinessObjects.Enums.AccountingDictionary.CompanyBalanceSheetReportShowEnum.Year, Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "Year"));
                }
                return _companyBalanceSheetReportShow;
            }
        }

        /// <summary>
        /// A single-entry list. Account is the only sort choice offered here, so the returned
        /// dictionary has a Count of one unless a caller adds to it.
        /// </summary>
        public static Dictionary<Lorrania.BusinessObjects.Enums.AccountingDictionary.CompanyBalanceSheetReportSortByEnum, string> CompanyBalanceSheetReportSortBy
        {
            get
            {
                if (_companyBalanceSheetReportSortBy == null)
                {
                    _companyBalanceSheetReportSortBy = new Dictionary<Lorrania.BusinessObjects.Enums.AccountingDictionary.CompanyBalanceSheetReportSortByEnum, string>();
                    _companyBalanceSheetReportSortBy.Add(BusinessObjects.Enums.AccountingDictionary.CompanyBalanceSheetReportSortByEnum.Account, Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "Account"));
                }
                return _companyBalanceSheetReportSortBy;
            }
        }

        /// <summary>
        /// Four sort choices for the account transaction report: Date, Name, Amount and Balance.
        /// Each is labelled by the Common key spelled like its enum member.
        /// </summary>
        public static Dictionary<Lorrania.BusinessObjects.Enums.AccountingDictionary.AccountTransactionReportSortByEnum, string> AccountTransactionReportSortBy
        {
            get
            {
                if (_accountTransactionReportSortBy == null)
                {
                    _accountTransactionReportSortBy = new Dictionary<Lorrania.BusinessObjects.Enums.AccountingDictionary.AccountTransactionReportSortByEnum, string>();
                    _accountTransactionReportSortBy.Add(BusinessObjects.Enums.AccountingDictionary.AccountTransactionReportSortByEnum.Date, Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "Date"));
                    _accountTransactionReportSortBy.Add(BusinessObjects.Enums.AccountingDictionary.AccountTransactionReportSortByEnum.Name, Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "Name"));
                    _accountTransactionReportSortBy.Add(BusinessObjects.Enums.AccountingDictionary.AccountTransactionReportSortByEnum.Amount, Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "Amount"));
                    _accountTransactionReportSortBy.Add(BusinessObjects.Enums.AccountingDictionary.AccountTransactionReportSortByEnum.Balance, Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "Balance"));
                }
                return _accountTransactionReportSortBy;
            }
        }

        /// <summary>
        /// Period choices for the profit and loss report, built the same way as the balance sheet
        /// Show list and with the same three resource keys.
        /// </summary>
        public static Dictionary<Lorrania.BusinessObjects.Enums.AccountingDictionary.ProfitAndLossReportShowEnum, string> ProfitAndLossReportShow
        {
            get
            {
                if (_profitAndLossReportShow == null)
                {
                    _profitAndLossReportShow = new Dictionary<Lorrania.BusinessObjects.Enums.AccountingDictionary.ProfitAndLossReportShowEnum, string>();
                    // Unlike the blocks above, these lines spell out the full Lorrania namespace
                    // on the enum. The dictionary's key type fixes the enum, so both spellings
                    // must name the same type and behave the same.
                    _profitAndLossReportShow.Add(Lorrania.BusinessObjects.Enums.AccountingDictionary.ProfitAndLossReportShowEnum.Month, Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "Month"));
                    _profitAndLossReportShow.Add(Lorrania.BusinessObjects.Enums.AccountingDictionary.ProfitAndLossReportShowEnum.Quarter, Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "Quarter"));
                    _profitAndLossReportShow.Add(Lorrania.BusinessObjects.Enums.AccountingDictionary.ProfitAndLossReportShowEnum.Year, Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "Year"));
                }
                return _profitAndLossReportShow;
            }
        }

        /// <summary>
        /// Like the balance sheet sort list, this holds only the Account entry, keyed by the profit
        /// and loss report's own sort enum.
        /// </summary>
        public static Dictionary<Lorrania.BusinessObjects.Enums.AccountingDictionary.ProfitAndLossReportSortByEnum, string> ProfitAndLossReportSortBy
        {
            get
            {
                if (_profitAndLossReportSortBy == null)
                {
                    _profitAndLossReportSortBy = new Dictionary<Lorrania.BusinessObjects.Enums.AccountingDictionary.ProfitAndLossReportSortByEnum, string>();
                    _profitAndLossReportSortBy.Add(Lorrania.BusinessObjects.Enums.AccountingDictionary.ProfitAndLossReportSortByEnum.Account, Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "Account"));
                }
                return _profitAndLossReportSortBy;
            }
        }

        /// <summary>
        /// Supplier aging summary sort choices, mirroring the customer summary list with Name and
        /// Total. The keys belong to the supplier enum, so the two lists are separate instances
        /// with separate caches.
        /// </summary>
        public static Dictionary<Lorrania.BusinessObjects.Enums.AccountingDictionary.SupplierAgingSummaryReportSortByEnum, string> SupplierAgingSummaryReportSortBy
        {
            get
            {
                if (_supplierAgingSummaryReportSortBy == null)
                {
                    _supplierAgingSummaryReportSortBy = new Dictionary<Lorrania.BusinessObjects.Enums.AccountingDictionary.SupplierAgingSummaryReportSortByEnum, string>();
                    _supplierAgingSummaryReportSortBy.Add(Lorrania.BusinessObjects.Enums.AccountingDictionary.SupplierAgingSummaryReportSortByEnum.Name, Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "Name"));
                    _supplierAgingSummaryReportSortBy.Add(Lorrania.BusinessObjects.Enums.AccountingDictionary.SupplierAgingSummaryReportSortByEnum.Total, Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "Total"));
                }
                return _supplierAgingSummaryReportSortBy;
            }
        }

        /// <summary>
        /// Six sort choices for the supplier aging detail report, in the same order and with the
        /// same resource keys as the customer detail list. Reading one of the two never builds the
        /// other.
        /// </summary>
        public static Dictionary<Lorrania.BusinessObjects.Enums.AccountingDictionary.SupplierAgingDetailReportSortByEnum, string> SupplierAgingDetailReportSortBy
        {
            get
            {
                if (_supplierAgingDetailReportSortBy == null)
                {
                    _supplierAgingDetailReportSortBy = new Dictionary<Lorrania.BusinessObjects.Enums.AccountingDictionary.SupplierAgingDetailReportSortByEnum, string>();
                    // As in every getter here, the label lookups run only inside the null check,
                    // so the resource calls for this list happen at most once while the field
                    // stays set.
                    _supplierAgingDetailReportSortBy.Add(Lorrania.BusinessObjects.Enums.AccountingDictionary.SupplierAgingDetailReportSortByEnum.Date, Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "Date"));
                    _supplierAgingDetailReportSortBy.Add(Lorrania.BusinessObjects.Enums.AccountingDictionary.SupplierAgingDetailReportSortByEnum.Name, Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "Name"));
                    _supplierAgingDetailReportSortBy.Add(Lorrania.BusinessObjects.Enums.AccountingDictionary.SupplierAgingDetailReportSortByEnum.Term, Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "Term"));
                    _supplierAgingDetailReportSortBy.Add(Lorrania.BusinessObjects.Enums.AccountingDictionary.SupplierAgingDetailReportSortByEnum.DueDate, Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "DueDate"));
                    _supplierAgingDetailReportSortBy.Add(Lorrania.BusinessObjects.Enums.AccountingDictionary.SupplierAgingDetailReportSortByEnum.Aging, Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "Aging"));
                    _supplierAgingDetailReportSortBy.Add(Lorrania.BusinessObjects.Enums.AccountingDictionary.SupplierAgingDetailReportSortByEnum.OpenBalance, Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "OpenBalance"));
                }
                return _supplierAgingDetailReportSortBy;
            }
        }

        /// <summary>
        /// Single-entry sort list for the trial balance report, with Account as the only choice. It
        /// is cached in the field with the doubled name.
        /// </summary>
        public static Dictionary<Lorrania.BusinessObjects.Enums.AccountingDictionary.TrialBalanceReportSortByEnum, string> TrialBalanceReportSortBy
        {
            get
            {
                if (_trialBalanceReportReportSortBy == null)
                {
                    _trialBalanceReportReportSortBy = new Dictionary<Lorrania.BusinessObjects.Enums.AccountingDictionary.TrialBalanceReportSortByEnum, string>();
                    // The Account resource key is shared with the balance sheet and profit and
                    // loss sort lists, so all three show the same text for this choice.
                    _trialBalanceReportReportSortBy.Add(Lorrania.BusinessObjects.Enums.AccountingDictionary.TrialBalanceReportSortByEnum.Account, Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "Account"));
                }
                return _trialBalanceReportReportSortBy;
            }
        }


        /// <summary>
        /// Four sort choices for the bill payment register report: Date, Vendor, Amount and Number.
        /// Vendor and Number are resource keys that no other list in this class uses.
        /// </summary>
        public static Dictionary<Lorrania.BusinessObjects.Enums.AccountingDictionary.BillPaymentRegisterReportSortByEnum, string> BillPaymentRegisterReportSortBy
        {
            get
            {
                if (_billPaymentRegisterReportSortBy == null)
                {
                    _billPaymentRegisterReportSortBy = new Dictionary<Lorrania.BusinessObjects.Enums.AccountingDictionary.BillPaymentRegisterReportSortByEnum, string>();
                    _billPaymentRegisterReportSortBy.Add(Lorrania.BusinessObjects.Enums.AccountingDictionary.BillPaymentRegisterReportSortByEnum.Date, Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "Date"));
                    _billPaymentRegisterReportSortBy.Add(Lorrania.BusinessObjects.Enums.AccountingDictionary.BillPaymentRegisterReportSortByEnum.Vendor, Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "Vendor"));
                    _billPaymentRegisterReportSortBy.Add(Lorrania.BusinessObjects.Enums.AccountingDictionary.BillPaymentRegisterReportSortByEnum.Amount, Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "Amount"));
                    // Number is added last. Adding a further choice means extending the enum and
                    // adding one more line here with a key not already present, since Add rejects
                    // duplicates.
                    _billPaymentRegisterReportSortBy.Add(Lorrania.BusinessObjects.Enums.AccountingDictionary.BillPaymentRegisterReportSortByEnum.Number, Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "Number"));
                }
                // Returns the cached instance rather than a copy, so every caller shares this one
                // dictionary.
                return _billPaymentRegisterReportSortBy;
            }
        }
    }
}

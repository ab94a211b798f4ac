/*
 * Supplies display text for the customer center's show-type and filter options, keyed by their
 * enum values. Each of the three properties builds its dictionary on first read, fills it with
 * text fetched from LorraniaGUILanguage under the "Common" section, and caches it in a static
 * field. Later reads return that same instance without fetching text again.
 */
using System.Collections.Generic;
using Lorrania.Resources;
using static Lorrania.BusinessObjects.Enums.AccountingDictionary;

namespace Lorrania.Client.Dictionary
{
    public static class CustomerCenterDictionary
    {
        /// <summary>
        /// Stays null until CustomerCenterShowType is first read, then holds the cached map for the
        /// rest of the process.
        /// </summary>
        private static Dictionary<CustomerCenterShowTypeEnum, string> _customerCenterShowType;
        private static Dictionary<CustomerCenterPaymentsAndCreditsFilterByEnum, string> _customerCenterPaymentsAndCreditsFilterBy;
        private static Dictionary<CustomerCenterInvoicesFilterByEnum, string> _customerCenterInvoicesFilterBy;

        #region Public Properties

        public static Dictionary<CustomerCenterShowTypeEnum, string> CustomerCenterShowType
        {
            get
            {
                // Null is the only rebuild trigger, so the text captured here reflects the
                // language active at first access and is never refreshed.
                if (_customerCenterShowType == null)
                {
                    _customerCenterShowType = new Dictionary<CustomerCenterShowTypeEnum, string>();
                    // Dictionary.Add throws on a repeated key, so each enum value may appear only
                    // once in this block.
                    _customerCenterShowType.Add(CustomerCenterShowTypeEnum.AllTransactions, LorraniaGUILanguage.GetGUIText("Common", "AllTransactions"));
                    _customerCenterShowType.Add(CustomerCenterShowTypeEnum.PaymentsAndCredits, LorraniaGUILanguage.GetGUIText("Common", "PaymentsAndCredits"));
                    _customerCenterShowType.Add(CustomerCenterShowTypeEnum.Invoices, LorraniaGUILanguage.GetGUIText("Common", "Invoices"));
                    _customerCenterShowType.Add(CustomerCenterShowTypeEnum.ReceivedPayments, LorraniaGUILanguage.GetGUIText("Common", "ReceivedPayments"));
                }

                return _customerCenterShowType;
            }
        }

        public static Dictionary<CustomerCenterPaymentsAndCreditsFilterByEnum, string> CustomerCenterPaymentsAndCreditsFilterBy
        {
            get
            {
                // Same lazy pattern: two entries, all-versus-unapplied, built once on first read.
                if (_customerCenterPaymentsAndCreditsFilterBy == null)
                {
                    _customerCenterPaymentsAndCreditsFilterBy = new Dictionary<CustomerCenterPaymentsAndCreditsFilterByEnum, string>();
                    _customerCenterPaymentsAndCreditsFilterBy.Add(CustomerCenterPaymentsAndCreditsFilterByEnum.AllPaymentsAndCredits, LorraniaGUILanguage.GetGUIText("Common", "AllPaymentsAndCredits"));
                    _customerCenterPaymentsAndCreditsFilterBy.Add(CustomerCenterPaymentsAndCreditsFilterByEnum.UnappliedPaymentsAndCredits, LorraniaGUILanguage.GetGUIText("Common", "UnappliedPaymentsAndCredits"));
                }

                return _customerCenterPaymentsAndCreditsFilterBy;
            }
        }

        public static Dictionary<CustomerCenterInvoicesFilterByEnum, string> CustomerCenterInvoicesFilterBy
        {
            get
            {
                if (_customerCenterInvoicesFilterBy == null)
                {
                    // Filled with three entries: all, open and overdue invoices.
                    _customerCenterInvoicesFilterBy = new Dictionary<CustomerCenterInvoicesFilterByEnum, string>();
                    _customerCenterInvoicesFilterBy.Add(CustomerCenterInvoicesFilterByEnum.AllInvoices, LorraniaGUILanguage.GetGUIText("Common", "AllInvoices"));
                    _customerCenterInvoicesFilterBy.Add(CustomerCenterInvoicesFilterByEnum.OpenInvoices, LorraniaGUILanguage.GetGUIText("Common", "OpenInvoices"));
                    _customerCenterInvoicesFilterBy.Add(CustomerCenterInvoicesFilterByEnum.OverdueInvoices, LorraniaGUILanguage.GetGUIText("Common", "OverdueInvoices"));
                }

                // Callers receive the shared cached dictionary itself, so any entry a caller adds
                // or removes is seen by every later caller.
                return _customerCenterInvoicesFilterBy;
            }
        }

        #endregion
    }
}

/*
 * Maps each bill payment check search option to a localized label for display. The map is built
 * lazily the first time it is read.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Lorrania.Resources;
using Lorrania.BusinessObjects.Enums;

namespace Lorrania.Client.Dictionary
{
    public static class BillPaymentCheckDictionary
    {
        #region Attributes

        /// <summary>
        /// Stays null until BillPaymentCheckSearchBy is first read.
        /// </summary>
        private static Dictionary<AccountingDictionary.BillPaymentCheckSearchByEnum, string> _billPaymentCheckSearchBy = null;

        #endregion

        #region Properties

        /// <summary>
        /// Built once on the first read with five entries, so the labels are fetched from
        /// LorraniaGUILanguage only then. Later reads return that same dictionary instance,
        /// including any changes callers made to it.
        /// </summary>
        public static Dictionary<AccountingDictionary.BillPaymentCheckSearchByEnum, string> BillPaymentCheckSearchBy
        {
            get
            {
                if (_billPaymentCheckSearchBy == null)
                {
                    _billPaymentCheckSearchBy = new Dictionary<AccountingDictionary.BillPaymentCheckSearchByEnum, string>();
                    _billPaymentCheckSearchBy.Add(AccountingDictionary.BillPaymentCheckSearchByEnum.Supplier, LorraniaGUILanguage.GetGUIText("Common", "Supplier"));
                    _billPaymentCheckSearchBy.Add(AccountingDictionary.BillPaymentCheckSearchByEnum.Customer, LorraniaGUILanguage.GetGUIText("Common", "Customer"));
                    _billPaymentCheckSearchBy.Add(AccountingDictionary.BillPaymentCheckSearchByEnum.Salesperson, LorraniaGUILanguage.GetGUIText("Common", "Salesperson"));
                    _billPaymentCheckSearchBy.Add(AccountingDictionary.BillPaymentCheckSearchByEnum.Employee, LorraniaGUILanguage.GetGUIText("Common", "Employee"));
                    _billPaymentCheckSearchBy.Add(AccountingDictionary.BillPaymentCheckSearchByEnum.DateRange, LorraniaGUILanguage.GetGUIText("Common", "DateRange"));
                }

                return _billPaymentCheckSearchBy;
            }
        }

        #endregion
    }
}

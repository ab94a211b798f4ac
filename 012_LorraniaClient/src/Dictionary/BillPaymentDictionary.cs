/*
 * Builds, on first access, a static map from the two bill payment search-by choices, supplier and
 * date range, to display texts looked up in the "Common" section of LorraniaGUILanguage. The texts
 * are read once; every later read returns the same shared dictionary instance.
 */
using System.Collections.Generic;

using Lorrania.Resources;
using static Lorrania.BusinessObjects.Enums.AccountingDictionary;

namespace Lorrania.Client.Dictionary
{
    public static class BillPaymentDictionary
    {
        private static Dictionary<BillPaymentSearchByEnum, string> _billPaymentSearchBy;

        public static Dictionary<BillPaymentSearchByEnum, string> BillPaymentSearchBy
        {
            get
            {
                if (_billPaymentSearchBy == null)
                {
                    _billPaymentSearchBy = new Dictionary<BillPaymentSearchByEnum, string>();
                    _billPaymentSearchBy.Add(BillPaymentSearchByEnum.Supplier, LorraniaGUILanguage.GetGUIText("Common", "Supplier"));
                    _billPaymentSearchBy.Add(BillPaymentSearchByEnum.DateRange, LorraniaGUILanguage.GetGUIText("Common", "DateRange"));
                }

                return _billPaymentSearchBy;
            }
        }
    }
}

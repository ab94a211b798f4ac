/*
 * Builds, on first use, a shared map from each customer payment search option to its display text,
 * taken from the GUI language resources.
 */
using System.Collections.Generic;
using Lorrania.Resources;
using static Lorrania.BusinessObjects.Enums.AccountingDictionary;

namespace Lorrania.Client.Dictionary
{
    public static class CustomerPaymentDictionary
    {
        private static Dictionary<CustomerPaymentSearchByEnum, string> _customerPaymentSearchBy;

        public static Dictionary<CustomerPaymentSearchByEnum, string> CustomerPaymentSearchBy
        {
            get
            {
                // The texts are fetched only on the first read and kept, so later reads return the
                // same strings even if the GUI language changes afterwards.
                if (_customerPaymentSearchBy == null)
                {
                    _customerPaymentSearchBy = new Dictionary<CustomerPaymentSearchByEnum, string>();
                    _customerPaymentSearchBy.Add(CustomerPaymentSearchByEnum.Customer, LorraniaGUILanguage.GetGUIText("Common", "Customer"));
                    _customerPaymentSearchBy.Add(CustomerPaymentSearchByEnum.DateRange, LorraniaGUILanguage.GetGUIText("Common", "DateRange"));                    
                }
                return _customerPaymentSearchBy;
            }
        }
    }
}

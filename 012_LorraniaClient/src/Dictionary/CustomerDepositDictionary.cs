/*
 * Gives the customer deposit search its two options, deposit-to account and create date, each
 * keyed to its text. The texts are built on the first read of the property and then kept.
 */
using System.Collections.Generic;
using Lorrania.Resources;
using static Lorrania.BusinessObjects.Enums.AccountingDictionary;

namespace Lorrania.Client.Dictionary
{
    public static class CustomerDepositDictionary
    {
        private static Dictionary<CustomerDepositSearchByEnum, string> _customerDepositSearchBy;

        public static Dictionary<CustomerDepositSearchByEnum, string> CustomerDepositSearchBy
        {
            get
            {
                // The texts are read from the language resources only once; every later read
                // returns the same dictionary instance.
                if (_customerDepositSearchBy == null)
                {
                    _customerDepositSearchBy = new Dictionary<CustomerDepositSearchByEnum, string>();
                    _customerDepositSearchBy.Add(CustomerDepositSearchByEnum.DepositToAccount, LorraniaGUILanguage.GetGUIText("Common", "DepositToAccount"));
                    _customerDepositSearchBy.Add(CustomerDepositSearchByEnum.CreateDate, LorraniaGUILanguage.GetGUIText("Common", "CreateDate"));
                }
                return _customerDepositSearchBy;
            }
        }
    }
}

/*
 * Supplies a map from each general-ledger detail filter option to its display text, taken from the
 * GUI language resources. The map is built on the first read of the property and reused
 * afterwards, so every caller shares the same instance.
 */
using System.Collections.Generic;

using Lorrania.BusinessObjects.Enums;
using Lorrania.Resources;

namespace Lorrania.Client.Dictionary
{
    public static class GeneralLedgerDetailDictionary
    {
        private static Dictionary<GeneralLedgerDetailFilterByEnum, string> _generalLedgerDetailFilterBy;
        public static Dictionary<GeneralLedgerDetailFilterByEnum, string> GeneralLedgerDetailFilterBy
        {
            get
            {
                // Built only on first access, so the texts are fetched then and are not refreshed
                // if the GUI language changes later.
                if (_generalLedgerDetailFilterBy == null)
                {
                    _generalLedgerDetailFilterBy = new Dictionary<GeneralLedgerDetailFilterByEnum, string>();

                    // All seven options use the "Common" section with a key matching the enum
                    // name; adding the same enum value twice would make Add throw.
                    _generalLedgerDetailFilterBy.Add(GeneralLedgerDetailFilterByEnum.All, LorraniaGUILanguage.GetGUIText("Common", "All"));
                    _generalLedgerDetailFilterBy.Add(GeneralLedgerDetailFilterByEnum.Invoice, LorraniaGUILanguage.GetGUIText("Common", "Invoice"));
                    _generalLedgerDetailFilterBy.Add(GeneralLedgerDetailFilterByEnum.PurchaseOrderReceiving, LorraniaGUILanguage.GetGUIText("Common", "PurchaseOrderReceiving"));
                    _generalLedgerDetailFilterBy.Add(GeneralLedgerDetailFilterByEnum.CustomerPayment, LorraniaGUILanguage.GetGUIText("Common", "CustomerPayment"));
                    _generalLedgerDetailFilterBy.Add(GeneralLedgerDetailFilterByEnum.CustomerDeposit, LorraniaGUILanguage.GetGUIText("Common", "CustomerDeposit"));
                    _generalLedgerDetailFilterBy.Add(GeneralLedgerDetailFilterByEnum.GeneralJournalEntry, LorraniaGUILanguage.GetGUIText("Common", "GeneralJournalEntry"));
                    _generalLedgerDetailFilterBy.Add(GeneralLedgerDetailFilterByEnum.BillPayment, LorraniaGUILanguage.GetGUIText("Common", "BillPayment"));
                }

                return _generalLedgerDetailFilterBy;
            }
        }
    }
}

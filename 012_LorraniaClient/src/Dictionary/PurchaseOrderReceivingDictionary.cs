/*
 * Maps purchase order receiving search options and lookup options to localized labels for display.
 * The class derives from the business-layer class of the same name, and the ReceivingEnums alias
 * names that base so its enums are not confused with this class. Each dictionary is built once, on
 * its first read, and reused after that.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Lorrania.Resources;
using Lorrania.BusinessObjects.Enums;
using ReceivingEnums = Lorrania.BusinessObjects.Enums.PurchaseOrderReceivingDictionary;
                
namespace Lorrania.Client.Dictionary
{
    public class PurchaseOrderReceivingDictionary : Lorrania.BusinessObjects.Enums.PurchaseOrderReceivingDictionary
    {
        #region Attributes

        /// <summary>
        /// Both fields stay null until their property is first read, and they are shared by every
        /// caller.
        /// </summary>
        private static Dictionary<ReceivingEnums.PurchaseOrderReceivingSearchByEnum, string> _purchaseOrderReceivingSearchBy = null;
        private static Dictionary<ReceivingEnums.PurchaseOrderReceivingLookupByEnum, string> _purchaseOrderReceivingLookupBy = null;

        #endregion

        #region Properties

        /// <summary>
        /// Six search options. Date is labelled with the DateRange text and
        /// PurchaseOrderReceivingPostingDate with the PostDateRange text, so for those two the enum
        /// name and the label key differ.
        /// </summary>
        public static Dictionary<ReceivingEnums.PurchaseOrderReceivingSearchByEnum, string> PurchaseOrderReceivingSearchBy
        {
            get 
            {
                if (_purchaseOrderReceivingSearchBy == null)
                {
                    _purchaseOrderReceivingSearchBy = new Dictionary<ReceivingEnums.PurchaseOrderReceivingSearchByEnum, string>();
                    _purchaseOrderReceivingSearchBy.Add(ReceivingEnums.PurchaseOrderReceivingSearchByEnum.PurchaseOrderReceivingNumber, LorraniaGUILanguage.GetGUIText("Common", "PurchaseOrderReceivingNumber"));
                    _purchaseOrderReceivingSearchBy.Add(ReceivingEnums.PurchaseOrderReceivingSearchByEnum.Supplier, LorraniaGUILanguage.GetGUIText("Common", "Supplier"));
                    _purchaseOrderReceivingSearchBy.Add(ReceivingEnums.PurchaseOrderReceivingSearchByEnum.Date, LorraniaGUILanguage.GetGUIText("Common", "DateRange"));
                    _purchaseOrderReceivingSearchBy.Add(ReceivingEnums.PurchaseOrderReceivingSearchByEnum.PartNumber, LorraniaGUILanguage.GetGUIText("Common", "PartNumber"));
                    _purchaseOrderReceivingSearchBy.Add(ReceivingEnums.PurchaseOrderReceivingSearchByEnum.PurchaseOrderNumber, LorraniaGUILanguage.GetGUIText("Common", "PurchaseOrderNumber"));
                    _purchaseOrderReceivingSearchBy.Add(ReceivingEnums.PurchaseOrderReceivingSearchByEnum.PurchaseOrderReceivingPostingDate, LorraniaGUILanguage.GetGUIText("Common", "PostDateRange"));
                }

                return _purchaseOrderReceivingSearchBy;
            }
        }

        /// <summary>
        /// Two lookup options, part number and purchase order number, which reuse the same Common
        /// label keys as the search list.
        /// </summary>
        public static Dictionary<ReceivingEnums.PurchaseOrderReceivingLookupByEnum, string> PurchaseOrderReceivingLookupBy
        {
            get
            {
                if (_purchaseOrderReceivingLookupBy == null)
                {
                    _purchaseOrderReceivingLookupBy = new Dictionary<ReceivingEnums.PurchaseOrderReceivingLookupByEnum, string>();
                    _purchaseOrderReceivingLookupBy.Add(ReceivingEnums.PurchaseOrderReceivingLookupByEnum.PartNumber, LorraniaGUILanguage.GetGUIText("Common", "PartNumber"));
                    _purchaseOrderReceivingLookupBy.Add(ReceivingEnums.PurchaseOrderReceivingLookupByEnum.PurchaseOrderNumber, LorraniaGUILanguage.GetGUIText("Common", "PurchaseOrderNumber"));
                }

                return _purchaseOrderReceivingLookupBy;
            }
        }

        #endregion
    }
}

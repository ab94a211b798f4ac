/*
 * Supplies the option lists for item search pickers, pairing integer keys with labels looked up in
 * the localized GUI text by section and key. Each method builds a fresh dictionary on every call,
 * so the labels reflect the text lookup at that moment. Callers can change their own copy without
 * affecting anyone else.
 */
using System.Collections.Generic;
using Lorrania.Resources;

namespace Lorrania.Client.Dictionary
{
    public class ItemDictionary : Lorrania.BusinessObjects.Enums.ItemDictionary
    {
        /// <summary>
        /// Keys run from 0 to 5. Key 5 reads its label from the ItemAdvanceSearchBy section instead
        /// of Common.
        /// </summary>
        public static Dictionary<int, string> ItemAdvancedSearchBy()
        {
            var result = new Dictionary<int, string>();

            result.Add(0, LorraniaGUILanguage.GetGUIText("Common", "PartNumber"));
            result.Add(1, LorraniaGUILanguage.GetGUIText("Common", "Description"));
            result.Add(2, LorraniaGUILanguage.GetGUIText("Common", "VendorPartNumber"));
            result.Add(3, LorraniaGUILanguage.GetGUIText("Common", "SerialNumber"));

            result.Add(4, LorraniaGUILanguage.GetGUIText("Common", "ItemNumber"));
            result.Add(5, LorraniaGUILanguage.GetGUIText("ItemAdvanceSearchBy", "InternalNumberSearchByValue"));
             
            return result;
        }

        /// <summary>
        /// Key 0 is the entry covering all types, followed by seven type labels under keys 1 to 7.
        /// </summary>
        public static Dictionary<int, string> ItemAdvancedSearchType()
        {
            Dictionary<int, string> result = new Dictionary<int, string>();

            result.Add(0, LorraniaGUILanguage.GetGUIText("Common", "AllSearchTypeValue"));
            result.Add(1, LorraniaGUILanguage.GetGUIText("Common", "Standard"));

            result.Add(2, LorraniaGUILanguage.GetGUIText("Common", "Material"));
            result.Add(3, LorraniaGUILanguage.GetGUIText("Common", "Hardware1"));
            result.Add(4, LorraniaGUILanguage.GetGUIText("Common", "Miscellaneous"));
            result.Add(5, LorraniaGUILanguage.GetGUIText("Common", "OutsideProcessing"));
            result.Add(6, LorraniaGUILanguage.GetGUIText("Common", "Kit"));
            result.Add(7, LorraniaGUILanguage.GetGUIText("Common", "Tooling"));
            return result;
        }

        /// <summary>
        /// Here key 2 means Customer, while in ItemAdvancedSearchBy it means vendor part number, so
        /// a key only has meaning together with the list it came from.
        /// </summary>
        public static Dictionary<int, string> ItemSearchBy()
        {
            var result = new Dictionary<int, string>();
            result.Add(0, LorraniaGUILanguage.GetGUIText("Common", "PartNumber"));
            result.Add(1, LorraniaGUILanguage.GetGUIText("Common", "Description"));
            result.Add(2, LorraniaGUILanguage.GetGUIText("Common", "Customer"));
            result.Add(3, LorraniaGUILanguage.GetGUIText("Common", "SerialNumber"));
            return result;
        }
    }
}

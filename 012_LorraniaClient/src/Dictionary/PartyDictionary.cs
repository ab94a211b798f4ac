/*
 * Supplies the option lists for the party advanced search as int-keyed dictionaries of localized
 * labels. There is one method each for where in the text to match, which field to match and which
 * party type to search. Each call builds a new dictionary, so the labels follow the language
 * active at that call, and a caller can change its copy without affecting other callers.
 */
using System.Collections.Generic;
using System.Linq;
using Lorrania.BusinessObjects.Enums;

namespace Lorrania.Client.Dictionary
{
    public static class PartyDictionary
    {
        /// <summary>
        /// Keys are the PartySearchAtEnum values cast to int; the Anywhere entry reuses the
        /// AllSearchTypeValue label that the All search type also uses.
        /// </summary>
        public static Dictionary<int, string> PartyAdvancedSearchAt()
        {
            return new Dictionary<int,string>() { 
                                        { (int)PartySearchAtEnum.Beginning, Resources.LorraniaGUILanguage.GetGUIText("Common", "BeginningSearchAtValue") }, 
                                        { (int)PartySearchAtEnum.Ending, Resources.LorraniaGUILanguage.GetGUIText("Common", "EndingSearchAtValue") }, 
                                        { (int)PartySearchAtEnum.Anywhere, Resources.LorraniaGUILanguage.GetGUIText("Common", "AllSearchTypeValue")  }, 
                                        };
        }

        /// <summary>
        /// Offers two fields to match on, name and phone/fax, keyed by their PartySearchByEnum
        /// values cast to int.
        /// </summary>
        public static Dictionary<int, string> PartyAdvancedSearchBy()
        {
            return new Dictionary<int, string>() { 
                                        { (int)PartySearchByEnum.Name, Resources.LorraniaGUILanguage.GetGUIText("Common", "Name") }, 
                                        { (int)PartySearchByEnum.Phone, Resources.LorraniaGUILanguage.GetGUIText("Common", "PhoneFax") }, 
                                        
                                        };
        }

        /// <summary>
        /// Enumerating any of these dictionaries yields KeyValuePair&lt;int, string&gt; items,
        /// which is the shape SetComboBoxSelectedIndex in the query window control casts each combo
        /// item to.
        /// </summary>
        public static Dictionary<int, string> PartyAdvancedSearchType()
        {
            return new Dictionary<int, string>() { 
                                        { (int)PartyAdvancedSearchTypeEnum.All, Resources.LorraniaGUILanguage.GetGUIText("Common", "AllSearchTypeValue") }, 
                                        { (int)PartyAdvancedSearchTypeEnum.Customer, Resources.LorraniaGUILanguage.GetGUIText("Common", "Customer")}, 
                                        { (int)PartyAdvancedSearchTypeEnum.Contact, Resources.LorraniaGUILanguage.GetGUIText("Common", "Contact") }, 
                                        { (int)PartyAdvancedSearchTypeEnum.Supplier, Resources.LorraniaGUILanguage.GetGUIText("Common", "Supplier") }, 
                                        { (int)PartyAdvancedSearchTypeEnum.SalesPerson, Resources.LorraniaGUILanguage.GetGUIText("Common", "Salesperson") },
                                        { (int)PartyAdvancedSearchTypeEnum.CustomerVendor, Resources.LorraniaGUILanguage.GetGUIText("Common", "CustomerVendor") },
                                         
                                      };
        }
    }
}

/*
 * Supplies the localized option lists for search filters as lookups from enum values to text, with
 * every label taken from the "Common" section of LorraniaGUILanguage. The two SearchAt properties
 * build their dictionaries on first access and then keep returning that same cached instance. The
 * three methods build a fresh int-keyed dictionary on every call. Their int keys are the enum
 * members cast to int, so a caller that binds these lists gets numeric values back that map onto
 * SearchAtEnumBasic, SearchByEnum or SearchAtEnum.
 */
using System.Collections.Generic;
using static Lorrania.BusinessObjects.Enums.SearchDictionary;
using Lorrania.Resources;

namespace Lorrania.Client.Dictionary
{
    /// <summary>
    /// Holds all the lookup dictionary needed for searching filter.
    /// </summary>
    public class SearchDictionary : Lorrania.BusinessObjects.Enums.SearchDictionary
    {
        #region Static Fields

        /// <summary>
        /// Filled lazily by SearchAtBasic; it stays null until the first read and then holds the
        /// labels as they were fetched at that moment.
        /// </summary>
        private static Dictionary<SearchAtEnumBasic, string> _searchAtBasic;
        /// <summary>
        /// Filled lazily by SearchAtAdv, in the same way as _searchAtBasic.
        /// </summary>
        private static Dictionary<SearchAtEnumAdv, string> _searchAtAdv;

        #endregion Static Fields

        #region Public Static Properties

        /// <summary>
        /// The SearchAt lookup dictionary used in a simple searching option.
        /// </summary>
        public static Dictionary<SearchAtEnumBasic, string> SearchAtBasic
        {
            get
            {
                // Built only once, so every later read returns this same instance, and a caller
                // that adds or removes entries changes the list for all other callers.
                if (_searchAtBasic == null)
                {
                    _searchAtBasic = new Dictionary<SearchAtEnumBasic, string>();
                    _searchAtBasic.Add(SearchAtEnumBasic.All, LorraniaGUILanguage.GetGUIText("Common", "AllSearchTypeValue"));
                    _searchAtBasic.Add(SearchAtEnumBasic.Beginning, LorraniaGUILanguage.GetGUIText("Common", "BeginningSearchAtValue"));
                    _searchAtBasic.Add(SearchAtEnumBasic.End, LorraniaGUILanguage.GetGUIText("Common", "EndingSearchAtValue"));
                }

                return _searchAtBasic;
            }
        }

        /// <summary>
        /// The SearchAt lookup dictionary used in an advanced searching option.
        /// </summary>
        public static Dictionary<SearchAtEnumAdv, string> SearchAtAdv
        {
            get
            {
                if (_searchAtAdv == null)
                {
                    _searchAtAdv = new Dictionary<SearchAtEnumAdv, string>();
                    _searchAtAdv.Add(SearchAtEnumAdv.All, LorraniaGUILanguage.GetGUIText("Common", "AllSearchTypeValue"));
                    _searchAtAdv.Add(SearchAtEnumAdv.Beginning, LorraniaGUILanguage.GetGUIText("Common", "BeginningSearchAtValue"));
                    _searchAtAdv.Add(SearchAtEnumAdv.End, LorraniaGUILanguage.GetGUIText("Common", "EndingSearchAtValue"));
                    // ExactString is the one option the advanced list has beyond the basic one;
                    // its other three entries reuse the same text keys as SearchAtBasic.
                    _searchAtAdv.Add(SearchAtEnumAdv.ExactString, LorraniaGUILanguage.GetGUIText("Common", "ExactMatchSearchAtValue"));
                }

                return _searchAtAdv;
            }
        }

        #endregion Public Static Properties

        #region Public Static Methods

        /// <summary>
        /// Returns the same three SearchAtEnumBasic options and labels as SearchAtBasic, but as a
        /// new int-keyed dictionary on each call, so callers may change it without affecting anyone
        /// else.
        /// </summary>
        public static Dictionary<int, string> SearchAtWithOutNone()
        {
            Dictionary<int, string> retval = new Dictionary<int, string>();
            retval.Add((int)SearchAtEnumBasic.Beginning, LorraniaGUILanguage.GetGUIText("Common", "BeginningSearchAtValue"));
            retval.Add((int)SearchAtEnumBasic.End, LorraniaGUILanguage.GetGUIText("Common", "EndingSearchAtValue"));
            retval.Add((int)SearchAtEnumBasic.All, LorraniaGUILanguage.GetGUIText("Common", "AllSearchTypeValue"));
            return retval;
        }

        /// <summary>
        /// Searches by establishing the criteria.
        /// </summary>
        /// <returns>The lookup dictionary for search by criterias.</returns>
        public static Dictionary<int, string> SearchBy()
        {
            // Add throws on a repeated key, so the three SearchByEnum members must keep distinct
            // numeric values.
            Dictionary<int, string> retval = new Dictionary<int, string>();
            retval.Add((int)SearchByEnum.FirstName, LorraniaGUILanguage.GetGUIText("Common", "FirstName"));
            retval.Add((int)SearchByEnum.LastName, LorraniaGUILanguage.GetGUIText("Common", "LastName"));
            retval.Add((int)SearchByEnum.Title, LorraniaGUILanguage.GetGUIText("Common", "Title"));
            return retval;
        }

        /// <summary>
        /// Searches by choosing the location of the position of the match of the text with the search criteria.
        /// </summary>
        /// <returns>The lookup dictionary for search at criterias.</returns>
        public static Dictionary<int, string> SearchAt()
        {
            // Unlike SearchAtWithOutNone, the keys come from SearchAtEnum rather than
            // SearchAtEnumBasic, although the labels use the same three text keys.
            Dictionary<int, string> retval = new Dictionary<int, string>();
            retval.Add((int)SearchAtEnum.Beginning, LorraniaGUILanguage.GetGUIText("Common", "BeginningSearchAtValue"));
            retval.Add((int)SearchAtEnum.End, LorraniaGUILanguage.GetGUIText("Common", "EndingSearchAtValue"));
            retval.Add((int)SearchAtEnum.All, LorraniaGUILanguage.GetGUIText("Common", "AllSearchTypeValue"));
            return retval;
        }

        #endregion Public Static Methods
    }
}

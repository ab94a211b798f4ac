/*
 * Where a search matches its text. The first names are those of the Lorrania.Client text
 * dictionary, in its order (All = anywhere in the text); the screens' and the DAOs' names for
 * the same match follow as synonyms.
 */
namespace Lorrania.BusinessObjects.Enums
{
    public class SearchDictionary
    {
        public enum SearchAtEnumBasic
        {
            All, Beginning, End, ExactMatch, None,
            Anywhere = All, Contains = All, StartsWith = Beginning, StartWith = Beginning, EndsWith = End
        }

        public enum SearchAtEnumAdv
        {
            All, Beginning, End, ExactString, Table,
            CONTAINS = All, Containing = All, ContainsText = All, HasAnywhere = All,
            Begin = Beginning, BeginningOf = Beginning, Starting = Beginning,
            Ending = End, EndsWith = End,
            Exactly = ExactString, ExactlyEquals = ExactString
        }

        /// <summary>Where the user search matches (keys of the screen's search-at list).</summary>
        public enum SearchAtEnum { Beginning, End, All }

        /// <summary>Which user field the user search matches (keys of the screen's search-by list).</summary>
        public enum SearchByEnum { FirstName, LastName, Title }
    }
}

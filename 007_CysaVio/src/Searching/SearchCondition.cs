/*
 * One row of a file search: the search item, the condition chosen from its getConditions and
 * the user's input, which are what the item's SetSQLText is called with.
 */
namespace CysaVio.Searching
{
    public class SearchCondition
    {
        public SearchType SearchType { get; set; }
        public string Condition { get; set; }
        public object UserInput { get; set; }
    }
}

/*
 * Base of the search items that match a date value: getConditions lists the conditions the user
 * may choose, and SetSQLText appends the chosen condition with the user's input to the query text,
 * as {n} placeholders with their values added to param.
 */
using System.Collections.Generic;

namespace CysaVio.Searching
{
    public abstract class SearchTypeDate : SearchType
    {
        public abstract string[] getConditions();
        public abstract void SetSQLText(ref string sqlText, ref List<object> param, ref bool FirstFilter, ref int paramIndex, string condition, object userInput);
    }
}

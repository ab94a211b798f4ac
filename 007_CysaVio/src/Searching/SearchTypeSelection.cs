/*
 * Base of the search items whose value is picked from a list: GetSelections supplies the list,
 * getConditions the conditions, and SetSQLText appends the chosen condition and selection to the
 * query text, as {n} placeholders with their values added to param.
 */
using System.Collections.Generic;

namespace CysaVio.Searching
{
    public abstract class SearchTypeSelection : SearchType
    {
        public abstract object[] GetSelections();
        public abstract string[] getConditions();
        public abstract void SetSQLText(ref string sqlText, ref List<object> param, ref bool FirstFilter, ref int paramIndex, string condition, object selection);
    }
}

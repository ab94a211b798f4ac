/*
 * Contract for boolean search filters: each supplies its condition list and appends its SQL clause
 * and parameters through the shared ref arguments.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Controls.Primitives;
using MelnoDex;
using CysaVio.Utilities;
using CysaVio.Configuration;

namespace CysaVio.Searching
{
    public abstract class SearchTypeBoolean : SearchType
    {
        public abstract string[] getConditions();
        public abstract void SetSQLText(ref string sqlText, ref List<object> param, ref bool FirstFilter, ref int paramIndex, string condition, object boolValue);
    }
}

/*
 * Appends a submission-date filter for one chosen condition to a search's SQL text, and adds each
 * bound value to a shared parameter list. The caller passes the SQL string, parameter list,
 * first-filter flag and next parameter index by reference. That lets several search items build
 * one clause in turn. Each call writes "{n}" placeholders for the values it adds and advances the
 * index past them.
 */
using MelnoDex;
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Windows.Forms;
using CysaVio.FileServer;
using CysaVio.Configuration;

namespace CysaVio.Searching.SearchItems
{
    public class SearchByFileDateChanged : SearchTypeDate
    {
        string name;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        public override string ToString()
        {
            return Name;
        }

        public SearchByFileDateChanged()
            : base()
        {
            Name = "File Date Changed";
        }

        public override string[] getConditions()
        {
            return LorraniaDocsConstants.DATE_CONDITIONS;
        }

        public override void SetSQLText(ref string sqlText, ref List<Object> param,
                                        ref bool FirstFilter, ref int paramIndex,
                                        string condition, object selectedDate)
        {
            string oldSqlText = sqlText;
            int oldParamCount = param != null ? param.Count : 0;
            bool oldFirstFilter = FirstFilter;
            int oldParamIndex = paramIndex;
            try
            {
                // The first filter gets no joining AND, and every later filter is joined to the
                // text before it.
                if (FirstFilter)
                    FirstFilter = false;
                else
                    sqlText += " AND ";

                // selectedDate must hold a boxed DateTime. Any other value throws here, after the
                // joining AND has already been written, and ends in the catch below, which takes
                // the AND back out.
                DateTime selDate = (DateTime)selectedDate;
                DateTime tempDateA, tempDateB;

                if (condition.Equals(LorraniaDocsConstants.SEARCH_CONDITION_IS))
                {
                    /* This is not so much of a quick fix, but this is the ONLY way to get a SYSDATE filter that includes the entire day
                    * since DateSubmit includes date + time */
                    tempDateA = selDate.Subtract(selDate.TimeOfDay);
                    // Subtracting TimeOfDay gives that day's midnight. A value at 14:30 gives
                    // 00:00 of the same day as the lower bound and 00:00 of the next day as the
                    // upper bound, and only the lower bound is inclusive.
                    tempDateB = selDate.Subtract(selDate.TimeOfDay).AddDays(1);
                    // The placeholder takes the current index, and the index is raised right after
                    // each Add. So the next placeholder names the next value, and a later filter
                    // continues from there.
                    sqlText += " LorraniaVersion.DateSubmit >= {" + paramIndex + "} AND ";
                    param.Add(tempDateA);
                    paramIndex++;
                    sqlText += " LorraniaVersion.DateSubmit < {" + paramIndex + "} ";
                    param.Add(tempDateB);
                    paramIndex++;

                }
                else if (condition.Equals(LorraniaDocsConstants.SEARCH_CONDITION_IS_AFTER))
                {
                    // Before and after are inclusive and compare against the selected value with
                    // its time of day kept.
                    sqlText += " LorraniaVersion.DateSubmit >= {" + paramIndex + "} ";
                    param.Add(selDate);
                    paramIndex++;
                }
                else if (condition.Equals(LorraniaDocsConstants.SEARCH_CONDITION_IS_BEFORE))
                {
                    sqlText += " LorraniaVersion.DateSubmit <= {" + paramIndex + "} ";
                    param.Add(selDate);
                    paramIndex++;
                }
                else if (condition.Equals(LorraniaDocsConstants.SEARCH_CONDITION_TODAY))
                {
                    /* Same as above, but get a server date instead */
                    DateTime dbDate;
                    // The day comes from the database server's clock rather than the client's. A
                    // short-lived data context is disposed right after the call.
                    using (LorraniaDocsDataContext context = new LorraniaDocsDataContext())
                    {
                        dbDate = context.GetServerDate();
                    }
                    tempDateA = dbDate.Subtract(dbDate.TimeOfDay);
                    tempDateB = dbDate.Subtract(dbDate.TimeOfDay).AddDays(1);
                    sqlText += " LorraniaVersion.DateSubmit >= {" + paramIndex + "} AND";
                    param.Add(tempDateA);
                    paramIndex++;
                    sqlText += " LorraniaVersion.DateSubmit < {" + paramIndex + "} ";
                    param.Add(tempDateB);
                    paramIndex++;
                }
                else if (condition.Equals(LorraniaDocsConstants.SEARCH_CONDITION_WITHIN_THE_LAST_WEEK))
                {
                    // The last-week, last-month and last-year ranges count back from the selected
                    // value itself, time included. At 14:30 the week range runs from 14:30 seven
                    // days earlier to 14:30 on the selected day.
                    DateTime weekOld = selDate.AddDays(-7);
                    sqlText += " LorraniaVersion.DateSubmit <= {" + paramIndex + "} AND ";
                    param.Add(selDate);
                    paramIndex++;
                    sqlText += " LorraniaVersion.DateSubmit >= {" + paramIndex + "} ";
                    param.Add(weekOld);
                    paramIndex++;
                }
                else if (condition.Equals(LorraniaDocsConstants.SEARCH_CONDITION_WITHIN_THE_LAST_MONTH))
                {
                    // AddMonths keeps the day of the month where that day exists and otherwise
                    // uses the month's last day. For example, a selected 31st goes back to the
                    // 30th.
                    DateTime monthOld = selDate.AddMonths(-1);
                    sqlText += " LorraniaVersion.DateSubmit <= {" + paramIndex + "} AND ";
                    param.Add(selDate);
                    paramIndex++;
                    sqlText += " LorraniaVersion.DateSubmit >= {" + paramIndex + "} ";
                    param.Add(monthOld);
                    paramIndex++;
                }
                else if (condition.Equals(LorraniaDocsConstants.SEARCH_CONDITION_WITHIN_THE_LAST_YEAR))
                {
                    DateTime yearOld = selDate.AddYears(-1);
                    sqlText += " LorraniaVersion.DateSubmit <= {" + paramIndex + "} AND ";
                    param.Add(selDate);
                    paramIndex++;
                    sqlText += " LorraniaVersion.DateSubmit >= {" + paramIndex + "} ";
                    param.Add(yearOld);
                    paramIndex++;
                }
                
            }
            catch (Exception e)
            {
                // The error is not rethrown; the text, parameters and counters are restored to
                // their state on entry, so the caller continues without this filter.
                sqlText = oldSqlText;
                if (param != null && param.Count > oldParamCount)
                    param.RemoveRange(oldParamCount, param.Count - oldParamCount);
                FirstFilter = oldFirstFilter;
                paramIndex = oldParamIndex;
                MessageBox.Show("SearchRecentlyWorkedOn.SetSQLText: " + e.Message);
            }

        }
    }
}

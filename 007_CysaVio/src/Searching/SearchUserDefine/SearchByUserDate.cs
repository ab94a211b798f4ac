/*
 * Search filter for one user-defined date attribute, fixed at construction by its
 * FileAttributeType. Each call appends a subquery that selects the LorraniaFileFK of files whose
 * attribute of that type has a DateValue in a range derived from the condition and the selected
 * date. Successive filters are joined with INTERSECT, so a file must satisfy every filter. The
 * shared placeholder counter and parameter list advance together, one step per added value.
 */
using System;
using System.Collections.Generic;
using MelnoDex;
using CysaVio.Configuration;

namespace CysaVio.Searching.SearchUserDefine
{
    public class SearchByUserDate : SearchTypeDate
    {
        /// <summary>
        /// Its Id is the first parameter of every subquery, and its Name becomes the display name.
        /// </summary>
        private FileAttributeType type;
        //Name to used to save search item inside saved search
        public string Name { get; set; }

        //Get Name for display
        public override string ToString()
        {
            return Name;
        }
        public SearchByUserDate(FileAttributeType type)
        {
            this.type = type;
            this.Name = type.Name;
        }
        //Condition for dates
        public override string[] getConditions()
        {
            return LorraniaDocsConstants.DATE_CONDITIONS;
        }
        public override void SetSQLText(ref string sqlText, ref List<Object> param, ref Boolean FirstFilter, ref int paramIndex, string condition, Object selectedDate)
        {
            string oldSqlText = sqlText;
            int oldParamCount = param != null ? param.Count : 0;
            Boolean oldFirstFilter = FirstFilter;
            int oldParamIndex = paramIndex;
            try
            {
                // The first filter writes no joiner; every later one is combined with INTERSECT,
                // so only files found by all the subqueries remain.
                if (FirstFilter) FirstFilter = false;
                else
                    sqlText += " INTERSECT ";

                // Unboxing throws for a null or non-DateTime value, and the handler at the end
                // reports it.
                DateTime theDate = (DateTime)selectedDate;
                DateTime mydate;
                DateTime end;
                LorraniaDocsDataContext context;
                DateTime prior;
                //Is on a given date
                if (condition.Equals("is"))
                {
                    // This branch is reached by the literal is rather than a constant. For day D
                    // at 14:30 the range is D 00:00:00 to D 23:59:59, and the zero-day TimeSpan
                    // below equals the 23:59:59 spans used in the other branches.
                    DateTime oldDate = theDate.Date;
                    DateTime endDate = theDate.Date.Add(new TimeSpan(0, 23, 59, 59, 0));
                    sqlText += " (Select LorraniaFileFK FROM FileAttribute "
                        + " WHERE FileAttribute.AttributeTypeFK = {" + paramIndex + "} AND ";
                    param.Add(type.Id);
                    paramIndex++;

                    sqlText += " FileAttribute.DateValue >= {" + paramIndex + "} AND ";
                    param.Add(oldDate);
                    paramIndex++;

                    sqlText += " FileAttribute.DateValue <= {" + paramIndex + "} ) ";
                    param.Add(endDate);
                    paramIndex++;
                }
                else if (condition.Equals(LorraniaDocsConstants.SEARCH_CONDITION_IS_AFTER))
                {
                    sqlText += " (Select LorraniaFileFK FROM FileAttribute "
                        + " WHERE FileAttribute.AttributeTypeFK = {" + paramIndex + "} AND ";
                    param.Add(type.Id);
                    paramIndex++;

                    // The time of day is dropped, so the whole selected day is included from
                    // midnight, with no upper bound.
                    mydate = theDate.Date;
                    sqlText += " FileAttribute.DateValue >= {" + paramIndex + "} )";
                    param.Add(mydate);
                    paramIndex++;
                }
                else if (condition.Equals(LorraniaDocsConstants.SEARCH_CONDITION_IS_BEFORE))
                {
                    sqlText += " (Select LorraniaFileFK FROM FileAttribute "
                        + " WHERE FileAttribute.AttributeTypeFK = {" + paramIndex + "} AND ";
                    param.Add(type.Id);
                    paramIndex++;

                    // Includes the whole selected day up to 23:59:59, with no lower bound.
                    end = theDate.Date.Add(new TimeSpan(23, 59, 59));

                    sqlText += " FileAttribute.DateValue <= {" + paramIndex + "} )";
                    param.Add(end);
                    paramIndex++;
                }
                else if (condition.Equals(LorraniaDocsConstants.SEARCH_CONDITION_TODAY))
                {
                    // The server's date replaces the local clock, so today follows the database
                    // server; the selected date is still unboxed above but not used here.
                    mydate = DateTime.Now;
                    using (context = new LorraniaDocsDataContext())
                    {
                        mydate = context.GetServerDate();
                    }
                    DateTime oldDate = mydate.Date;
                    DateTime endDate = mydate.Date.Add(new TimeSpan(23, 59, 59));

                    sqlText += " (Select LorraniaFileFK FROM FileAttribute "
                        + " WHERE FileAttribute.AttributeTypeFK = {" + paramIndex + "} AND ";
                    param.Add(type.Id);
                    paramIndex++;

                    sqlText += " FileAttribute.DateValue >= {" + paramIndex + "} AND ";
                    param.Add(oldDate);
                    paramIndex++;

                    sqlText += " FileAttribute.DateValue <= {" + paramIndex + "} ) ";
                    param.Add(endDate);
                    paramIndex++;
                }
                else if (condition.Equals(LorraniaDocsConstants.SEARCH_CONDITION_WITHIN_THE_LAST_WEEK))
                {
                    sqlText += " (Select LorraniaFileFK FROM FileAttribute "
                        + " WHERE FileAttribute.AttributeTypeFK = {" + paramIndex + "} AND ";
                    param.Add(type.Id);
                    paramIndex++;

                    // The range covers eight calendar days inclusive: for day D it runs from D
                    // minus 7 at midnight to D at 23:59:59.
                    prior = theDate.Date.AddDays(-7);
                    sqlText += " FileAttribute.DateValue >= {" + paramIndex + "} AND ";
                    param.Add(prior);
                    paramIndex++;

                    end = theDate.Date.Add(new TimeSpan(23, 59, 59));
                    sqlText += " FileAttribute.DateValue <= {" + paramIndex + "} )";
                    param.Add(end);
                    paramIndex++;
                }
                else if (condition.Equals(LorraniaDocsConstants.SEARCH_CONDITION_WITHIN_THE_LAST_MONTH))
                {
                    sqlText += " (Select LorraniaFileFK FROM FileAttribute "
                        + " WHERE FileAttribute.AttributeTypeFK = {" + paramIndex + "} AND ";
                    param.Add(type.Id);
                    paramIndex++;

                    // AddMonths clamps the day, so from the 31st of a month the start falls on the
                    // last day of a shorter previous month.
                    prior = theDate.Date.AddMonths(-1);
                    end = theDate.Date.Add(new TimeSpan(23, 59, 59));
                    sqlText += " FileAttribute.DateValue >= {" + paramIndex + "} AND ";
                    param.Add(prior);
                    paramIndex++;

                    sqlText += " FileAttribute.DateValue <= {" + paramIndex + "} )";
                    param.Add(end);
                    paramIndex++;
                }
                else if (condition.Equals(LorraniaDocsConstants.SEARCH_CONDITION_WITHIN_THE_LAST_YEAR))
                {
                    sqlText += " (Select LorraniaFileFK FROM FileAttribute "
                        + " WHERE FileAttribute.AttributeTypeFK = {" + paramIndex + "} AND ";
                    param.Add(type.Id);
                    paramIndex++;

                    // AddYears maps the 29th of February to the 28th of the previous year; the
                    // range ends at 23:59:59 on the selected day.
                    prior = theDate.Date.AddYears(-1);
                    end = theDate.Date.Add(new TimeSpan(23, 59, 59));
                    sqlText += " FileAttribute.DateValue >= {" + paramIndex + "} AND ";
                    param.Add(prior);
                    paramIndex++;

                    sqlText += " FileAttribute.DateValue <= {" + paramIndex + "} )";
                    param.Add(end);
                    paramIndex++;
                }
            }
            catch (Exception ex)
            {
                // Errors are shown and swallowed; the text, parameters and counters are restored
                // to their state on entry, so the caller continues without this filter.
                sqlText = oldSqlText;
                if (param != null && param.Count > oldParamCount)
                    param.RemoveRange(oldParamCount, param.Count - oldParamCount);
                FirstFilter = oldFirstFilter;
                paramIndex = oldParamIndex;
                System.Windows.Forms.MessageBox.Show("SearchByUserDate.SetSQLText: " + ex.Message);
            }

        }
    }
}

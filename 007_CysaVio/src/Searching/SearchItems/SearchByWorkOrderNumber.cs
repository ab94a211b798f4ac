/*
 * Search filter for the work order number column. Each call appends one parenthesised condition to
 * a shared SQL string and its values to a shared parameter list. FirstFilter, paramIndex, sqlText
 * and param are all passed by reference, so successive filters chain with AND and keep numbering
 * placeholders where the last one stopped.
 */
using System;
using System.Collections.Generic;
using CysaVio.Configuration;

namespace CysaVio.Searching.SearchItems
{
    public class SearchByWorkOrderNumber : SearchTypeText
    {
        //Name to used to save search item inside saved search
        public string Name { get; set; }

        //Get Name for display
        public override string ToString()
        {
            return Name;
        }
        public SearchByWorkOrderNumber()
        {
            Name = "Work Order Number";
        }
        //Condition for Id

        public override string[] getConditions()
        {
            return LorraniaDocsConstants.ID_CONDITIONS;
        }

        //Generate query text
        public override void SetSQLText(ref string sqlText, ref List<Object> param, ref Boolean FirstFilter, ref int paramIndex, string condition, Object userInput)
        {
            try
            {
                // The first filter in a query writes no joiner and clears the flag for the filters
                // after it.
                if (FirstFilter) FirstFilter = false;
                else
                    sqlText += " AND ";

                if (condition.Equals(LorraniaDocsConstants.SEARCH_CONDITION_IS_EMPTY))
                {
                    // Both empty checks add no parameters, so paramIndex is left unchanged.
                    sqlText += "( WorkOrderNumber = '' OR WorkOrderNumber IS NULL) ";
                }
                else if (condition.Equals(LorraniaDocsConstants.SEARCH_CONDITION_IS_NOT_EMPTY))
                {
                    sqlText += "( WorkOrderNumber != '' AND WorkOrderNumber IS NOT NULL ) ";
                }
                else if (condition.Equals(LorraniaDocsConstants.SEARCH_CONDITION_IDNUMBER))
                {
                    // The column is matched as a comma-separated list, and the four patterns cover
                    // the whole value, the first entry, a middle entry and the last entry. For
                    // input 123 at paramIndex 2, placeholders {2} to {5} get 123, 123,%, %,123,%
                    // and %,123, and paramIndex ends at 6.
                    string input = userInput == null ? "" : (string)userInput;
                    sqlText += " ( ";

                    // Empty or null input writes an always-true condition and adds no parameter.
                    if (input != "")
                    {
                        #region userInput is the whole value
                        sqlText += " WorkOrderNumber LIKE {" + paramIndex + "} ";
                        param.Add(input);
                        paramIndex++;
                        #endregion

                        sqlText += " OR ";

                        #region userInput at start of the list
                        sqlText += " WorkOrderNumber LIKE {" + paramIndex + "} ";
                        param.Add(input + ",%");
                        paramIndex++;
                        #endregion

                        sqlText += " OR ";

                        #region userInput in the middle of the list
                        sqlText += " WorkOrderNumber LIKE {" + paramIndex + "} ";
                        param.Add("%," + input + ",%");
                        paramIndex++;
                        #endregion

                        sqlText += " OR ";

                        #region userInput at end of the list
                        sqlText += " WorkOrderNumber LIKE {" + paramIndex + "} ";
                        param.Add("%," + input);
                        paramIndex++;
                        #endregion
                    }
                    else
                        sqlText += " 1 = 1 ";
                    sqlText += " ) ";
                }
            }
            catch (Exception ex)
            {
                // Errors are shown and swallowed, so the caller carries on with the text appended
                // so far.
                System.Windows.Forms.MessageBox.Show("SearchByWorkOrderNumber.Filter: " + ex.Message);
            }

        }
    }
}

/*
 * Search filter for one user-defined text file attribute type. Each call appends a subquery
 * returning the LorraniaFileFK of files whose text attribute of this type matches. From the second
 * filter on, it is joined with INTERSECT, so only files meeting every filter remain. Values go
 * into param behind numbered placeholders starting at paramIndex.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Controls.Primitives;
using MelnoDex;
using CysaVio.Utilities;
using CysaVio.Configuration;

namespace CysaVio.Searching.SearchUserDefine
{
    public class SearchByUserText:SearchTypeText
    {
        FileAttributeType type;
        public string Name { get; set; }

        override public string ToString()
        {
            return Name;
        }

        public SearchByUserText(FileAttributeType type)
        {
            this.type = type;
            this.Name = type.Name;
        }

        override public String[] getConditions()
        {
            return LorraniaDocsConstants.TEXT_CONDTIONS;
        }

        /// <summary>
        /// Null input is treated as an empty string. Exceptions are only shown in a message box.
        /// </summary>
        override public void SetSQLText(ref string sqlText, ref List<object> param, ref bool FirstFilter, ref int paramIndex, string condition, object userInput)
        {
            try
            {
                if (FirstFilter)
                    FirstFilter = false;
                else
                    sqlText += " INTERSECT ";

                string userSelectText = (string)userInput;
                if (userSelectText == null)
                    userSelectText = "";

                if (condition.Equals(LorraniaDocsConstants.SEARCH_CONDITION_IS))
                {
                    // The input goes into LIKE unchanged, so % or _ typed by the user act as
                    // wildcards.
                    sqlText += (" (Select LorraniaFileFK FROM FileAttribute  WHERE FileAttribute.AttributeTypeFK = {" + paramIndex + "} AND " +
                                     " FileAttribute.StringValue LIKE {" + (paramIndex + 1) + "})");

                    param.Add(this.type.Id);
                    paramIndex++;

                    param.Add(userSelectText);
                    paramIndex++;
                }
                else if (condition.Equals(LorraniaDocsConstants.SEARCH_CONDITION_CONTAINS))
                {
                    sqlText += (" (Select LorraniaFileFK FROM FileAttribute  WHERE FileAttribute.AttributeTypeFK = {" + paramIndex + "} AND " +
                                    " FileAttribute.StringValue LIKE {" + (paramIndex + 1) + "})");

                    param.Add(this.type.Id);
                    paramIndex++;

                    // The input is wrapped for a substring match. For example, "abc" becomes
                    // "%abc%".
                    param.Add("%" + userSelectText + "%");
                    paramIndex++;
                }
                else if (condition.Equals(LorraniaDocsConstants.SEARCH_CONDITION_IS_EMPTY))
                {
                    // Empty means a row with an empty string or NULL; files with no row for this
                    // attribute type are not returned.
                    sqlText += (" (Select LorraniaFileFK FROM FileAttribute  WHERE FileAttribute.AttributeTypeFK = {" + paramIndex + "} AND " +
                                      " (FileAttribute.StringValue = \'\'" +
                                      " OR FileAttribute.StringValue IS NULL ) )");

                    // The clause references only the type Id placeholder, but the input is still
                    // added as a second parameter and paramIndex advances by two. Later filters
                    // must number their placeholders from the updated value.
                    param.Add(this.type.Id);
                    paramIndex++;
                    param.Add(userSelectText);
                    paramIndex++;
                }
                else if (condition.Equals(LorraniaDocsConstants.SEARCH_CONDITION_IS_NOT_EMPTY))
                {
                    // NULL values fail the != comparison under SQL rules, so this matches only
                    // non-empty strings.
                    sqlText += (" (Select LorraniaFileFK FROM FileAttribute  WHERE FileAttribute.AttributeTypeFK = {" + paramIndex + "} AND " +
                                      " FileAttribute.StringValue != \'\' )");

                    param.Add(this.type.Id);
                    paramIndex++;
                    param.Add(userSelectText);
                    paramIndex++;
                }

            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show("SearchCheckOutTo.Filter: " + e.Message);
            }
        }
    }
}

/*
 * Search filter for one user-defined boolean file attribute type. Each call appends a subquery
 * returning the LorraniaFileFK of files whose attribute of this type matches. From the second
 * filter on, it is joined with INTERSECT, so the result holds only files meeting every filter. The
 * attribute type Id and any value go into param behind numbered placeholders.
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
    public class SearchByUserBoolean : SearchTypeBoolean
    {
        FileAttributeType type;
        public string Name { get; set; }

        override public string ToString()
        {
            return Name;
        }

        public SearchByUserBoolean(FileAttributeType type)
        {
            this.type = type;
            this.Name = type.Name;
        }

        override public String[] getConditions()
        {
            return LorraniaDocsConstants.BOOLEAN_CONDITIONS;
        }

        /// <summary>
        /// Placeholders are numbered from paramIndex, which rises by one per value added. For
        /// example, at paramIndex 4 the IS condition writes {4} for the type Id and {5} for the
        /// value, leaving paramIndex at 6. The empty and not-empty conditions add only the type Id.
        /// Exceptions are only shown in a message box.
        /// </summary>
        override public void SetSQLText(ref string sqlText, ref List<object> param, ref bool FirstFilter, ref int paramIndex, string condition, object userSelection)
        {
            try
            {
                if (FirstFilter)
                    FirstFilter = false;
                else
                    sqlText += " INTERSECT ";

                bool boolValue = (bool)userSelection;

                if (condition.Equals(LorraniaDocsConstants.SEARCH_CONDITION_IS))
                {
                    sqlText += (" (Select LorraniaFileFK FROM FileAttribute  WHERE FileAttribute.AttributeTypeFK = {" + paramIndex + "} AND " +
                                     " FileAttribute.BooleanValue= {" + (paramIndex + 1) + "})");

                    param.Add(this.type.Id);
                    paramIndex++;
                    param.Add(boolValue);
                    paramIndex++;
                }
                else if (condition.Equals(LorraniaDocsConstants.SEARCH_CONDITION_IS_EMPTY))
                {
                    // Matches files that have a row for this attribute type with a NULL value;
                    // files with no row for it are not returned.
                    sqlText += (" (Select LorraniaFileFK FROM FileAttribute  WHERE FileAttribute.AttributeTypeFK = {" + paramIndex + "} AND " +
                                      " FileAttribute.BooleanValue IS NULL )");

                    param.Add(this.type.Id);
                    paramIndex++;
                }
                else if (condition.Equals(LorraniaDocsConstants.SEARCH_CONDITION_IS_NOT_EMPTY))
                {
                    // Matches files whose row for this attribute type holds either true or false.
                    sqlText += (" (Select LorraniaFileFK FROM FileAttribute  WHERE FileAttribute.AttributeTypeFK = {" + paramIndex + "} AND " +
                                      " FileAttribute.BooleanValue IS NOT NULL )");

                    param.Add(this.type.Id);
                    paramIndex++;
                }

            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show("SearchByUserBoolean.SetSQLText: " + e.Message);
            }
        }
    }
}

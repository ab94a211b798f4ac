/*
 * Abstract search filter for a user-defined file attribute whose values come from a selection list
 * supplied by subclasses through GetSelections. SetSQLText appends one subquery that returns the
 * keys of files carrying the chosen selection for this attribute type. Filters are joined with
 * INTERSECT, so each one narrows the result of the ones before it.
 */
using System;
using System.Collections.Generic;
using CysaVio.Configuration;

using MelnoDex;

namespace CysaVio.Searching.SearchUserDefine
{
    public abstract class SearchByUserSelection : SearchTypeSelection
    {
        /// <summary>
        /// The attribute type being searched: its Id is the first query parameter and its Name is
        /// the display text.
        /// </summary>
        protected FileAttributeType type;

        #region Columns in this class
        private string name = "";
        public string Name
        {
            get { return name; }
            set { this.name = value; }
        }
        #endregion

        public override string ToString()
        {
            return Name;
        }

        public SearchByUserSelection(FileAttributeType type)
        {
            this.Name = type.Name;
            this.type = type;
        }

        public override abstract object[] GetSelections();

        public override string[] getConditions()
        {
            return LorraniaDocsConstants.SELECTION_CONDITIONS;
        }

        public override void SetSQLText(ref string sqlText, ref List<object> param, 
            ref bool FirstFilter, ref int paramIndex, string condition, object selected)
        {
            try
            {
                // FirstFilter is shared by every filter that builds one query. Only the first
                // filter skips the INTERSECT joiner, and it clears the flag for the rest.
                if (FirstFilter)
                {
                    FirstFilter = false;
                }
                else
                {
                    sqlText += " INTERSECT ";
                }

                FileAttributeSelection attrSel = (FileAttributeSelection)selected;
                if (condition.Equals(LorraniaDocsConstants.SEARCH_CONDITION_IS))
                {                   
                    #region SQLText building for the Condition IS
                    {
                        // Placeholders {n} are numbered from paramIndex, and param receives the
                        // values in the same order. For example, paramIndex 3 writes {3} for
                        // type.Id and {4} for the selection, leaving paramIndex at 5.
                        sqlText += " (Select LorraniaFileFK FROM FileAttribute "
                            + " WHERE FileAttribute.AttributeTypeFK = {" + paramIndex + "} AND ";
                        param.Add(type.Id);
                        paramIndex++;
                        sqlText += " FileAttribute.Selection = {" + paramIndex + "})";
                        param.Add(attrSel.Selection);
                        paramIndex++;
                    }
                    #endregion SQLText building for the Condition IS
                }
                else if (condition.Equals(LorraniaDocsConstants.SEARCH_CONDITION_IS_NOT))
                {
                    #region SQLText building for the Condition IS NOT
                    {
                        sqlText += " (Select LorraniaFileFK FROM FileAttribute "
                            + " WHERE FileAttribute.AttributeTypeFK = {" + paramIndex + "} AND ";
                        param.Add(type.Id);
                        paramIndex++;
                        // IS NOT matches files that have a row for this attribute with a different
                        // selection. Files with no row for the attribute at all are not returned.
                        sqlText += " FileAttribute.Selection != {" + paramIndex + "})";
                        param.Add(attrSel.Selection);
                        paramIndex++;
                    }
                    #endregion SQLText building for the Condition IS NOT
                }
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show("SearchByUserSelection.Filter: " + e.Message);
            }
        }
    }
}

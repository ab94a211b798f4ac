/*
 * Abstract search filter on the user a file is checked out to, whose choices subclasses supply
 * through GetSelections. SetSQLText appends a CheckOutByFK comparison joined to earlier conditions
 * with AND. It therefore acts as a plain WHERE fragment, unlike the INTERSECT subqueries used for
 * attribute filters.
 */
using System;
using System.Collections.Generic;
using MelnoDex;
using CysaVio.Configuration;
using CysaVio.Utilities;

namespace CysaVio.Searching.SearchItems
{
    public abstract class SearchCheckedOutTo : SearchTypeSelection
    {
        #region Columns in this class
        private string name;
        public string Name
        {
            get { return name; }
            set { this.name = value; }
        }
        #endregion              
        
        public override String ToString()
        {
            return (Name);
        }

        public override abstract object[] GetSelections();

        public SearchCheckedOutTo()
        {
            this.Name = "Checked Out To";            
        }

        public override string[] getConditions()
        {
            return LorraniaDocsConstants.SELECTION_CONDITIONS;
        }

        public override void SetSQLText(ref string sqlText, ref List<object> param, 
            ref bool FirstFilter, ref int paramIndex, string condition, object selectedUser)
        {
            try
            {
                if (FirstFilter)
                {
                    FirstFilter = false;
                }
                else
                {
                    sqlText += " AND ";
                }

                // selectedUser is cast to User. Its Id is the only parameter and takes placeholder
                // {paramIndex}.
                User docOwner = (User)selectedUser;

                if (condition.Equals(LorraniaDocsConstants.SEARCH_CONDITION_IS))
                {
                    sqlText += " CheckOutByFK = {" + paramIndex + "} ";
                    param.Add(docOwner.Id);
                    paramIndex++;
                }
                else
                {
                    // Any condition other than IS, not only IS NOT, produces the != comparison.
                    sqlText += " CheckOutByFK != {" + paramIndex + "} ";
                    param.Add(docOwner.Id);
                    paramIndex++;
                }
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show("SearchCheckOutTo.SetSQLText: " + e.Message);
            }
        }

        
    }
}

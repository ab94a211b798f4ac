/*
 * Abstract search condition that filters versions by user. Subclasses supply the user list through
 * GetSelections, and SetSQLText appends a clause comparing LorraniaVersion.UserFK with the chosen
 * user's Id. Clauses are joined with AND. Placeholder numbers come from the shared paramIndex,
 * which must track param.Count so that each {n} lines up with its value.
 */
using System;
using System.Collections.Generic;
using MelnoDex;
using System.Windows.Forms;
using CysaVio.Configuration;

namespace CysaVio.Searching.SearchItems
{
    public abstract class SearchByUser:SearchTypeSelection
    {
        public abstract override Object[] GetSelections();

        string _Name;
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        public override string ToString()
        {
            return Name;
        }

        public SearchByUser()
        {
            Name = "User";
        }

        public override String[] getConditions()
        {
            return LorraniaDocsConstants.SELECTION_CONDITIONS;
        }


        /// <summary>
        /// As the second filter, with paramIndex 1 and condition "is", this appends " AND
        /// LorraniaVersion.UserFK = {1} ", adds the Id to param and leaves paramIndex at 2. Any
        /// condition other than "is" takes the != branch. Failures, including a null selection or
        /// one that is not a User, are shown in a message box and not rethrown.
        /// </summary>
        public override void SetSQLText(ref String sqlText, ref List<Object> param, ref Boolean FirstFilter, ref Int32 paramIndex, String condition, Object selectedParty)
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
                
                User user = (User) selectedParty;
                
                if (condition.Equals(LorraniaDocsConstants.SEARCH_CONDITION_IS))
                {
                    sqlText += " LorraniaVersion.UserFK = {" + paramIndex + "} ";
                    param.Add(user.Id);
                    paramIndex++;
               }
                else
                {
                    sqlText += " LorraniaVersion.UserFK != {" + paramIndex + "} ";
                    param.Add(user.Id);
                    paramIndex++;
                }

            }
            catch (Exception es)
            {
                MessageBox.Show("SearchByUser.SetSQLText: " + es.Message);
            }
        }

    }
}

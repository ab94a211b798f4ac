/*
 * Base search filter that matches files by party. It offers the selection conditions and appends a
 * PartyFK comparison to a WHERE text built up across filters, while subclasses supply the parties
 * to choose from.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Controls.Primitives;
using MelnoDex;
using CysaVio.Utilities;
using CysaVio.Configuration;

namespace CysaVio.Searching.SearchItems
{
    public abstract class SearchByParty: SearchTypeSelection
    {
        public string Name { get; set; }

        override public string ToString()
        {
            return Name;
        }

        public SearchByParty()
        {
            Name = "Party";
        }

        override public string[] getConditions()
        {
            return LorraniaDocsConstants.SELECTION_CONDITIONS;
        }

        abstract public override object[] GetSelections();

        /// <summary>
        /// Appends one clause with a numbered placeholder and adds the party's Id to param,
        /// advancing paramIndex by one so later filters number their placeholders after it. For
        /// example, with paramIndex 2, a non-first filter and the IS condition, it adds " AND
        /// PartyFK = {2} ". Any condition other than IS becomes a != comparison. Exceptions are
        /// only shown in a message box.
        /// </summary>
        override public void SetSQLText(ref string sqlText, ref List<object> param, ref bool FirstFilter, ref int paramIndex, string condition, object selectedParty)
        {
            try
            {
                if (FirstFilter)
                    FirstFilter = false;
                else
                    sqlText += " AND ";

                Party party = (Party)selectedParty;
                if (condition.Equals(LorraniaDocsConstants.SEARCH_CONDITION_IS))
                {
                    sqlText += (" PartyFK = {" + paramIndex + "} ");
                    param.Add(party.Id);
                    paramIndex++;
                }
                else
                {
                    sqlText += (" PartyFK != {" + paramIndex + "} ");
                    param.Add(party.Id);
                    paramIndex++;
                }
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show("SearchByParty.SetSQLText: " + e.Message);
            }
        }
    }
}

/*
 * Free-text search condition on PurchaseOrderNumber that offers the ID_CONDITIONS list and appends
 * a SQL fragment for the chosen condition. The column is matched as a comma-separated list, so "ID
 * #" matches one entry through four LIKE patterns rather than a plain equality. Like the other
 * search items, it adds AND before every filter except the first and numbers its placeholders from
 * the shared paramIndex.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CysaVio.Configuration;

namespace CysaVio.Searching.SearchItems
{
    public class SearchByPurchaseOrderNumber : SearchTypeText
    {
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

        public SearchByPurchaseOrderNumber()
        {
            Name = "Purchase Order Number";
        }

        public override String[] getConditions()
        {
            return LorraniaDocsConstants.ID_CONDITIONS;
        }


        public override void SetSQLText(ref String sqlText, ref List<Object> param, ref Boolean FirstFilter, ref Int32 paramIndex, String condition, Object inputtedText)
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

                // Both the empty and the not-empty cases treat '' and NULL alike as empty, and
                // neither adds a parameter.
                if (condition.Equals(LorraniaDocsConstants.SEARCH_CONDITION_IS_EMPTY))
                {
                    sqlText += "( PurchaseOrderNumber = '' OR PurchaseOrderNumber IS NULL) ";
                }
                else if (condition.Equals(LorraniaDocsConstants.SEARCH_CONDITION_IS_NOT_EMPTY))
                {
                    sqlText += "( PurchaseOrderNumber != '' AND PurchaseOrderNumber IS NOT NULL ) ";
                }
                else if (condition.Equals(LorraniaDocsConstants.SEARCH_CONDITION_IDNUMBER))
                {
                    // Null input becomes "". With value 42 and paramIndex 0, the patterns are 42,
                    // 42,%, %,42,% and %,42, which match the whole value, a first entry, a middle
                    // entry and a last entry. They use {0} to {3} and leave paramIndex at 4. The
                    // value is passed unescaped, so % or _ in the input act as LIKE wildcards.
                    // With an empty value the parentheses hold 1 = 1, so every row matches, and
                    // no parameter is added.
                    String value = (inputtedText == null ? "" : (String)inputtedText);
                    sqlText += " ( ";
                    if (value != "")
                    {
                        sqlText += " PurchaseOrderNumber LIKE {" + paramIndex + "} ";
                        param.Add(value);
                        paramIndex++;
                        sqlText += " OR ";
                        sqlText += " PurchaseOrderNumber LIKE {" + paramIndex + "} ";
                        param.Add(value + ",%");
                        paramIndex++;
                        sqlText += " OR ";
                        sqlText += " PurchaseOrderNumber LIKE {" + paramIndex + "} ";
                        param.Add("%," + value + ",%");
                        paramIndex++;
                        sqlText += " OR ";
                        sqlText += " PurchaseOrderNumber LIKE {" + paramIndex + "} ";
                        param.Add("%," + value);
                        paramIndex++;
                    }
                    else
                    {
                        sqlText += " 1 = 1 ";
                    }
                    sqlText += " ) ";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("SearchByPurchaseOrderNumber.Filter: " + ex.Message);
            }
        }
    }
}

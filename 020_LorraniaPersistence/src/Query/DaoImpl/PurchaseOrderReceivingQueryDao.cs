/*
 * Builds and runs one ad hoc SQL query that searches purchase order receiving records and returns
 * their lines, statuses, supplier, item, inventory, ledger account and catalog data as a single
 * DataTable. FindByCondition assembles the statement in parts. SetSQLSSelect supplies the aliased
 * column list, a fixed chain of joins forms the FROM, each populated criteria field adds one
 * condition to a list that is later joined with AND, and SetOrderBy turns up to three sort options
 * into an ORDER BY through OrderByClause. After the query runs, the chosen sort options and date
 * range are copied onto every result row as extra string columns.
 */
#region Imports

using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Utilities;
using Lorrania.Persistence.Query.Dao;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using Lorrania.Persistence.QueryParameters;

#endregion Imports

namespace Lorrania.Persistence.Query.DaoImpl
{
    /// <summary>
    /// Purchase Order Receiving Query
    /// </summary>
    public partial class PurchaseOrderReceivingQueryDao : BaseDao<PurchaseOrderReceivingQuery>, IPurchaseOrderReceivingQueryDao
    {
        /// <summary>
        /// Find PurchaseOrderReceiving By Criteria
        /// </summary>
        /// <param name="criteria"></param>
        /// <returns></returns>
        public DataTable FindByCondition(PurchaseOrderSearchCriteria criteria)
        {
            string mySQLQuery = string.Empty;
            string mySQLSelect = string.Empty;
            // The short aliases set here and in the joins below (po, pl, pa, it, ty, ga and so on)
            // are also used by SetSQLSSelect, the where conditions and OrderByClause, so renaming
            // one alias means changing it in all of them.
            string mySQLFrom = " FROM PurchaseOrderReceiving po ";
            string mySQLWhere = " WHERE ";

            List<string> whereClauseList = new List<string>();
            DataSet myDataSet = new DataSet();

            #region Select

            // The select list also reads the ca and cc aliases, which only the catalog block
            // further down joins in, so the statement is valid only after that block has appended
            // its joins.
            mySQLSelect = SetSQLSSelect(criteria);

            mySQLFrom += " LEFT JOIN PurchaseOrderReceivingStatus pos ON po.PurchaseOrderReceivingStatusFK = pos.PurchaseOrderReceivingStatusPK ";
            mySQLFrom += " LEFT JOIN PurchaseOrderReceivingLine pl ON pl.PurchaseOrderReceivingFK = po.PurchaseOrderReceivingPK ";
            mySQLFrom += " LEFT JOIN PurchaseOrderReceivingLineStatus pls ON pl.PurchaseOrderReceivingLineStatusFK = pls.PurchaseOrderReceivingLineStatusPK ";
            mySQLFrom += " LEFT OUTER JOIN GeneralLedgerAccount ga ON pl.GeneralLedgerAccountFK = ga.GeneralLedgerAccountPK ";
            mySQLFrom += " LEFT OUTER JOIN Party pa ON pa.PartyPK = po.SupplierFK ";
            mySQLFrom += " LEFT JOIN Item it ON pl.ItemFK = it.ItemPK ";
            mySQLFrom += " LEFT OUTER JOIN ItemInventory ii ON it.ItemInventoryFK = ii.ItemInventoryPK ";
            mySQLFrom += " LEFT OUTER JOIN ItemType ty ON it.ItemTypeFK = ty.ItemTypePK ";

            #endregion Select

            #region Where

            // The enum picks which date column is filtered; both bounds are written as yyyy-MM-dd
            // literals and compared inclusively. A value outside these four cases adds no date
            // condition at all.
            switch (criteria.PurchaseOrderReceivingDateRangeOptionsEnum)
            {
                case BusinessObjects.Enums.PurchaseOrderDictionary.PurchaseOrderReceivingDateRangeOptionsEnum.Due:
                    whereClauseList.Add(" pl.DueDate >=  '" + criteria.DateRangeFrom.ToString("yyyy-MM-dd") + 
                        "' AND pl.DueDate <=  '" + criteria.DateRangeTo.ToString("yyyy-MM-dd") + "' ");
                    break;
                case BusinessObjects.Enums.PurchaseOrderDictionary.PurchaseOrderReceivingDateRangeOptionsEnum.Invoice:
                    whereClauseList.Add(" po.InvoiceDate >=  '" + criteria.DateRangeFrom.ToString("yyyy-MM-dd") +
                        "' AND po.InvoiceDate <=  '" + criteria.DateRangeTo.ToString("yyyy-MM-dd") + "' ");
                    break;
                case BusinessObjects.Enums.PurchaseOrderDictionary.PurchaseOrderReceivingDateRangeOptionsEnum.Created:
                    whereClauseList.Add(" po.CreateDate >=  '" + criteria.DateRangeFrom.ToString("yyyy-MM-dd") +
                        "' AND po.CreateDate <=  '" + criteria.DateRangeTo.ToString("yyyy-MM-dd") + "' ");
                    break;
                case BusinessObjects.Enums.PurchaseOrderDictionary.PurchaseOrderReceivingDateRangeOptionsEnum.Recieved:
                    whereClauseList.Add(" po.ReceiveDate >=  '" + criteria.DateRangeFrom.ToString("yyyy-MM-dd") +
                        "' AND po.ReceiveDate <=  '" + criteria.DateRangeTo.ToString("yyyy-MM-dd") + "' ");
                    break;
            }

            // Only status ids above 1 add a status filter; an id of 1 or less leaves the status
            // unfiltered.
            if (criteria.PurchaseOrderReceivingStatus.Id > 1)
            {
                whereClauseList.Add(" po.PurchaseOrderReceivingStatusFK = " + criteria.PurchaseOrderReceivingStatus.Id); 
            }

            // With only the From supplier set, the name must match exactly; with both set, names
            // between the two are matched inclusively in text order. A To supplier alone adds
            // nothing. Single quotes in names are doubled so they stay inside the literal, and
            // both forms also require the party to be flagged as a supplier.
            if (criteria.CustomerRangeFrom.Id > 0)
            {
                string begin = criteria.CustomerRangeFrom.Name;
                begin = begin.Replace("'", "''");

                if(criteria.CustomerRangeTo.Id > 0)
                {
                    string end = criteria.CustomerRangeTo.Name;
                    end = end.Replace("'", "''");


                    whereClauseList.Add(" pa.Name >=  '" + begin + "' AND pa.Name <=  '" + end + "' AND pa.Supplier = 1 ");
                }
                else
                {
                    whereClauseList.Add(" pa.Name =  '" + begin + "' AND pa.Supplier = 1 ");
                }
            }

            // The guard checks the item type Id, but the match is made on the type Code.
            if (criteria.ItemType.Id > 0)
            {
                whereClauseList.Add(" ty.Code =  '" + EscapeSqlLiteral(criteria.ItemType.Code) + "' ");  
            }

            // The part number filter has three forms. With a To value it is an inclusive range.
            // Without one, ExactMatch gives equality, and otherwise a prefix LIKE is used, so "AB"
            // becomes like 'AB%'. An empty To value with no From value adds nothing.
            if (criteria.ItemRangeFrom != string.Empty)
            {
                if (criteria.ItemRangeTo != string.Empty)
                {
                    whereClauseList.Add(" it.PartNumber >= '" + EscapeSqlLiteral(criteria.ItemRangeFrom) + "' AND it.PartNumber <= '" + EscapeSqlLiteral(criteria.ItemRangeTo) + "' ");
                }
                else if (criteria.ExactMatch)
                {
                    whereClauseList.Add(" it.PartNumber = '" + EscapeSqlLiteral(criteria.ItemRangeFrom) + "' ");
                }
                else
                {
                    whereClauseList.Add(" it.PartNumber like '" + EscapeSqlLiteral(criteria.ItemRangeFrom) + "%' ");
                }
            }

            // The catalog joins have to be appended here, after the Item join, because ic joins on
            // it.ItemPK. A category id given without a catalog id is ignored; when neither id is
            // set, the joins are still added so the ca and cc columns in the select list resolve.
            if (criteria.Catalog.Id > 0 && criteria.CatalogCategory.Id > 0)
            {
                whereClauseList.Add(" ca.CatalogPK = '" + criteria.Catalog.Id + "' AND cc.CatalogCategoryPK =  '" + criteria.CatalogCategory.Id + "' ");

                mySQLFrom += " LEFT OUTER JOIN ItemCatalogCategory ic ON it.ItemPK = ic.ItemFK";
                mySQLFrom += " LEFT OUTER JOIN CatalogCategory cc ON ic.CatalogCategoryFK = cc.CatalogCategoryPK";
                mySQLFrom += " LEFT OUTER JOIN Catalog ca ON cc.CatalogFK = ca.CatalogPK ";            
            }
            else if (criteria.Catalog.Id > 0)
            {
                whereClauseList.Add(" ca.CatalogPK = '" + criteria.Catalog.Id + "'");

                mySQLFrom += " LEFT OUTER JOIN ItemCatalogCategory ic ON it.ItemPK = ic.ItemFK";
                mySQLFrom += " LEFT OUTER JOIN CatalogCategory cc ON ic.CatalogCategoryFK = cc.CatalogCategoryPK";
                mySQLFrom += " LEFT OUTER JOIN Catalog ca ON cc.CatalogFK = ca.CatalogPK ";         
            }
            else
            {
                mySQLFrom += " LEFT OUTER JOIN (Select TOP 1 * FROM ItemCatalogCategory) as ic ON it.ItemPK = ic.ItemFK ";
                mySQLFrom += " LEFT OUTER JOIN CatalogCategory cc ON ic.CatalogCategoryFK = cc.CatalogCategoryPK ";
                mySQLFrom += " LEFT OUTER JOIN Catalog ca ON cc.CatalogFK = ca.CatalogPK  ";      
            }
            // The Approved, Exported and PaidInFull flags below only narrow the result when they
            // are true; a false flag does not filter for 0.
            if (criteria.Division.Id > 0)
            {
                whereClauseList.Add(" po.DivisionFK = " + criteria.Division.Id);
            }

            if (criteria.ApprovedReceivers)
            {
                whereClauseList.Add(" po.Approved = 1"); 
            }

            if (criteria.ExportedReceivers)
            {
                whereClauseList.Add(" po.Exported = 1"); 
            }

            if (criteria.PaidInFull)
            {
                whereClauseList.Add(" po.PaidInFull = 1"); 
            }

            // Posted and NotPosted together act as a three-way choice: exactly one set filters on
            // 1 or 0, and both set or both clear add no posted condition.
            if (criteria.Posted && !criteria.NotPosted)
            {
                whereClauseList.Add(" po.Posted = 1");
            }

            if (!criteria.Posted && criteria.NotPosted)
            {
                whereClauseList.Add(" po.Posted = 0");
            }

            // Conditions are glued with AND, with no trailing AND after the last one; for example,
            // clauses A, B and C become " WHERE A AND B AND C".
            for (int i = 0; i < whereClauseList.Count; i++)
            {
                int j = i + 1;

                // add the where to the where clause
                if (whereClauseList[i] != string.Empty)
                {
                    if (whereClauseList.Count == j)
                    {
                        mySQLWhere += whereClauseList[i];
                    }
                    else
                    {
                        mySQLWhere += whereClauseList[i] + " AND ";
                    }
                }
            }

            #endregion Where

            #region Execute Query

            // The parts must be joined in this order: select, from (which by now includes the
            // catalog joins), where, and then an optional ORDER BY that is empty when no sort
            // options map to a column.
            mySQLQuery = mySQLSelect + mySQLFrom + mySQLWhere + SetOrderBy(criteria);

            // The using block disposes the connection whether the query returns or fails.
            using (SqlConnection connection = new SqlConnection(BusinessObjects.Utilities.Config.GetDBConnectionString()))
            {
                SqlCommand command = new SqlCommand(mySQLQuery, connection);
                SqlDataAdapter adapter = new SqlDataAdapter(command);

                try
                {

                    // Open the database conection.
                    connection.Open();

                    // Get all the data from the command and put it into the dataset.
                    adapter.Fill(myDataSet);

                    // The extra columns are added after Fill, so they are client-side only and are
                    // not part of the SQL result. resultTable is the same object as
                    // myDataSet.Tables[0], which is what gets returned.
                    DataTable resultTable = myDataSet.Tables[0];

                    resultTable.Columns.Add("SortOptionOne", typeof(string));
                    resultTable.Columns.Add("SortOptionTwo", typeof(string));
                    resultTable.Columns.Add("SortOptionThree", typeof(string));
                    resultTable.Columns.Add("SortOptionDateSearch", typeof(string));
                    resultTable.Columns.Add("SortOptionDateFrom", typeof(string));
                    resultTable.Columns.Add("SortOptionDateTo", typeof(string));

                    for (int i = 0; i < resultTable.Rows.Count; i++)
                    {
                        // Each sort option is written as its enum name. When a slot is null, the
                        // enum's default value name is stored instead, so these columns always
                        // hold text.
                        if (criteria.PurchaseOrderReceivingSortOptionsEnumOne != null)
                        {
                            resultTable.Rows[i]["SortOptionOne"] = criteria.PurchaseOrderReceivingSortOptionsEnumOne.ToString();
                        }
                        else
                        {
                            resultTable.Rows[i]["SortOptionOne"] = default(BusinessObjects.Enums.PurchaseOrderDictionary.PurchaseOrderReceivingSortOptionsEnum).ToString();
                        }

                        if (criteria.PurchaseOrderReceivingSortOptionsEnumTwo != null)
                        {
                            resultTable.Rows[i]["SortOptionTwo"] = criteria.PurchaseOrderReceivingSortOptionsEnumTwo.ToString();
                        }
                        else
                        {
                            resultTable.Rows[i]["SortOptionTwo"] = default(BusinessObjects.Enums.PurchaseOrderDictionary.PurchaseOrderReceivingSortOptionsEnum).ToString();
                        }

                        if (criteria.PurchaseOrderReceivingSortOptionsEnumThree != null)
                        {
                            resultTable.Rows[i]["SortOptionThree"] = criteria.PurchaseOrderReceivingSortOptionsEnumThree.ToString();
                        }
                        else
                        {
                            resultTable.Rows[i]["SortOptionThree"] = default(BusinessObjects.Enums.PurchaseOrderDictionary.PurchaseOrderReceivingSortOptionsEnum).ToString();
                        }

                        // The date columns are filled only when the bound is not
                        // DateTime.MinValue; otherwise the cell stays DBNull. ToShortDateString
                        // formats with the current culture, unlike the fixed yyyy-MM-dd format
                        // used in the SQL.
                        if (criteria.DateRangeFrom != DateTime.MinValue)
                        {
                            resultTable.Rows[i]["SortOptionDateFrom"] = criteria.DateRangeFrom.ToShortDateString();
                        }

                        if (criteria.DateRangeTo != DateTime.MinValue)
                        {
                            resultTable.Rows[i]["SortOptionDateTo"] = criteria.DateRangeTo.ToShortDateString();
                        }

                    }

                    return myDataSet.Tables[0];
                }
                catch (Exception ex)
                {
                    // Any failure, whether in connecting, in the SQL or in building the columns,
                    // is shown to the user as a warning dialog instead of being thrown to the
                    // caller.
                    MessageBox.Show(ex.Message, "Error retriving data", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                // This is reached only after an exception; the caller gets an empty table with no
                // columns and no rows, so it cannot tell a failure apart from an empty result by
                // row count alone.
                return new DataTable();
            }

            #endregion Execute Query
        }

        /// <summary>
        /// Escape a value for use inside a quoted SQL literal
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSqlLiteral(string value)
        {
            // Doubles every single quote so the value stays inside a '...' literal; for example,
            // AB'1 becomes AB''1. A null input returns null, which becomes an empty string when
            // concatenated into the SQL.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Set SQL Select
        /// </summary>
        /// <param name="criteria"></param>
        /// <returns></returns>
        private string SetSQLSSelect(PurchaseOrderSearchCriteria criteria)
       {
            // Fresh, empty instances are passed only so that DaoUtil can derive each type's column
            // list; each list is given a result prefix and the table alias used in
            // FindByCondition.
            ItemInventory ii = new ItemInventory();
            PurchaseOrderReceiving por = new PurchaseOrderReceiving();
            PurchaseOrderReceivingLine porl = new PurchaseOrderReceivingLine();
            PurchaseOrderReceivingStatus pors = new PurchaseOrderReceivingStatus();
            PurchaseOrderReceivingLineStatus porls = new PurchaseOrderReceivingLineStatus();
            GeneralLedgerAccount gla = new GeneralLedgerAccount();

            // PO Receiving Columns
            string PurchaseOrderReceivingColumns = DaoUtil<PurchaseOrderReceiving>.RetrieveDatabaseColumnNames(por, "PurchaseOrderReceiving_", "po");  
            
            // PO Receiving Line Columns
            string PurchaseOrderReceivingLineColumns = DaoUtil<PurchaseOrderReceivingLine>.RetrieveDatabaseColumnNames(porl, "PurchaseOrderReceivingLine_", "pl");

            // Status Columns
            string PurchaseOrderReceivingStatusColumns = DaoUtil<PurchaseOrderReceivingStatus>.RetrieveDatabaseColumnNames(pors, "PurchaseOrderReceivingStatus_", "pos");

            // Line Status Columns
            string PurchaseOrderReceivingLineStatusColumns = DaoUtil<PurchaseOrderReceivingLineStatus>.RetrieveDatabaseColumnNames(porls, "PurchaseOrderReceivingLineStatus_", "pls");

            // GLA Columns
            string GeneralLedgerAccountColumns = DaoUtil<GeneralLedgerAccount>.RetrieveDatabaseColumnNames(gla, "GeneralLedgerAccount_", "ga");

            // ItemInventory Columns
            string ItemInventoryColumns = DaoUtil<ItemInventory>.RetrieveDatabaseColumnNames(ii, "ItemInventory", "ii");

            // The hand-written fragments end with ", " so the next fragment can be appended
            // directly. The Type_Column aliases let the flat result table carry columns from
            // several tables without name clashes.
            string PartyColumns = "pa.PartyPK AS Party_PartyPK, pa.Name AS Party_Name, ";

            string ItemTypeColumns = "ty.ItemTypePK AS ItemType_ItemTypePK, ty.Description AS ItemType_Description, ";

            string CatalogColumns = "ca.CatalogPK AS Catalog_CatalogPK, ca.Name AS Catalog_Name, cc.CatalogCategoryPK AS CatalogCategory_CatalogCategoryPK, cc.Name AS CatalogCategory_Name, ";
            
            // ItemColumns comes last and deliberately has no trailing comma, because FROM follows
            // it directly. The embedded line breaks and spaces are only whitespace inside the SQL.
            string ItemColumns = "it.ItemPK AS Item_ItemPK, \r\n" +
                "                    it.PartNumber AS Item_PartNumber,  \r\n" +
                "                    it.Revision AS Item_Revision, \r\n" +
                "                    it.Description AS Item_Description, \r\n" +
                "                    it.MaximumQuantityOnHand AS Item_MaximumQuantityOnHand, \r\n" +
                "                    it.MinimumQuantityOrder AS Item_MinimumQuantityOrder, \r\n" +
                "                    it.ReorderPoint AS Item_ReorderPoint";

            // DISTINCT removes identical rows that the one-to-many joins (receiving to lines,
            // items to catalog categories) can produce.
            return "SELECT DISTINCT " + PurchaseOrderReceivingColumns + PurchaseOrderReceivingLineColumns + PurchaseOrderReceivingStatusColumns + PurchaseOrderReceivingLineStatusColumns + GeneralLedgerAccountColumns + 
            ItemInventoryColumns
            + PartyColumns + ItemTypeColumns + CatalogColumns + ItemColumns;
        }

        /// <summary>
        /// Set Order By
        /// </summary>
        /// <param name="criteria"></param>
        /// <returns></returns>
        private string SetOrderBy(PurchaseOrderSearchCriteria criteria)
       {
            // Builds the ORDER BY from up to three sort slots; slot One sorts first, then Two,
            // then Three.
            string mySQL = " ORDER BY ";

            List<string> clauses = new List<string>();

            // A slot contributes only when OrderByClause maps its enum value to a column; unmapped
            // values return an empty string and are skipped.
            if (criteria.PurchaseOrderQuerySortOptionsEnumOne != null)
            {
                string orderClauseResult = OrderByClause(criteria.PurchaseOrderReceivingSortOptionsEnumOne.Value);

                if (orderClauseResult != string.Empty)
                {
                    clauses.Add(orderClauseResult);
                }
            }

            if (criteria.PurchaseOrderQuerySortOptionsEnumTwo != null)
            {
                string orderClauseResult = OrderByClause(criteria.PurchaseOrderReceivingSortOptionsEnumTwo.Value);

                if (orderClauseResult != string.Empty)
                {
                    clauses.Add(orderClauseResult);
                }
            }

            if (criteria.PurchaseOrderQuerySortOptionsEnumThree != null)
            {
                string orderClauseResult = OrderByClause(criteria.PurchaseOrderReceivingSortOptionsEnumThree.Value);

                if (orderClauseResult != string.Empty)
                {
                    clauses.Add(orderClauseResult);
                }
            }
            
            // return nothing if no clauses are there
            if (clauses.Count == 0)
            {
                // Returning an empty string, rather than a bare " ORDER BY ", lets FindByCondition
                // append the result unconditionally.
                return string.Empty;
            }

            // Clauses are separated by commas with none after the last one; for example, PO then
            // Customer gives " ORDER BY po.PurchaseOrderNumber, pa.Name".
            for (int i = 0; i < clauses.Count; i++)
            {
                int j = i + 1;

                // add the clause to the order by
                if (clauses.Count == j)
                {
                    mySQL += clauses[i];
                }
                else
                {
                    mySQL += clauses[i] + ", ";
                }
            }

            return mySQL;
        }

        /// <summary>
        /// Maps a sort option to the aliased column it sorts on, such as Location to
        /// ga.AccountNumber and Item to pl.PartNumber. Any enum value not listed returns an empty
        /// string, which SetOrderBy treats as no sort.
        /// </summary>
        private string OrderByClause(BusinessObjects.Enums.PurchaseOrderDictionary.PurchaseOrderReceivingSortOptionsEnum poRecEnum)
        {
            string result = string.Empty;

            switch (poRecEnum)
            {
                case BusinessObjects.Enums.PurchaseOrderDictionary.PurchaseOrderReceivingSortOptionsEnum.Link:
                    result = "po.PurchaseOrderReceivingNumber";
                    break;
                case BusinessObjects.Enums.PurchaseOrderDictionary.PurchaseOrderReceivingSortOptionsEnum.PO:
                    result = "po.PurchaseOrderNumber";
                    break;
                case BusinessObjects.Enums.PurchaseOrderDictionary.PurchaseOrderReceivingSortOptionsEnum.Item:
                    result = "pl.PartNumber";
                    break;
                case BusinessObjects.Enums.PurchaseOrderDictionary.PurchaseOrderReceivingSortOptionsEnum.PurchaseOrderReceivingOrderDate:
                    result = "po.CreateDate";
                    break;
                case BusinessObjects.Enums.PurchaseOrderDictionary.PurchaseOrderReceivingSortOptionsEnum.ReceiveDate:
                    result = "po.ReceiveDate";
                    break;
                case BusinessObjects.Enums.PurchaseOrderDictionary.PurchaseOrderReceivingSortOptionsEnum.Customer:
                    result = "pa.Name";
                    break;
                case BusinessObjects.Enums.PurchaseOrderDictionary.PurchaseOrderReceivingSortOptionsEnum.Location:
                    result = "ga.AccountNumber";
                    break;
                case BusinessObjects.Enums.PurchaseOrderDictionary.PurchaseOrderReceivingSortOptionsEnum.DueDate:
                    result = "pl.DueDate";
                    break;
                case BusinessObjects.Enums.PurchaseOrderDictionary.PurchaseOrderReceivingSortOptionsEnum.InvoiceDate:
                    result = "po.InvoiceDate";
                    break;
            }

            return result;
        }
    }
}

/*
 * Builds and runs a purchase-order search as hand-assembled SQL and returns the rows as a
 * DataTable. FindByCondition takes the SELECT list from SetSQLSSelect and adds a fixed chain of
 * joins. It turns each criterion that is set into WHERE fragments, which are collected in a list
 * and joined with AND, and may add catalog joins. It then appends the ORDER BY that SetOrderBy
 * builds from up to three sort slots through OrderByClause. Only the item part-number range is
 * passed as SQL parameters; other values are written into the text, and execution errors become a
 * message box and an empty table.
 */
#region
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.BusinessObjects.Utilities;
using Lorrania.Persistence.Query.Dao;
using Lorrania.Persistence.QueryParameters;
using System;
using System.Collections.Generic;
#endregion

namespace Lorrania.Persistence.Query.DaoImpl
{
    using Lorrania.BusinessObjects.Enums;
    using System.Runtime.InteropServices; // For Guid
    /// <summary>
    /// Gives the class a fixed COM GUID instead of one generated at build time.
    /// </summary>
    [Guid("D2728519-C481-4CC4-AEC7-0381F8FFDCC3")]
    public class PurchaseOrderQueryDao : BaseDao<PurchaseOrder>, IPurchaseOrderQueryDao
    {
        #region CONSTRUCTORS

        #endregion

        #region PUBLIC METHODS
        /// <summary>
        /// Returns the rows matching the criteria, one DataTable row per distinct combination of
        /// selected columns. The SQL is built in a single pass (SELECT list, joins, conditions,
        /// ORDER BY) and then run on a new connection. The method dereferences criteria and its
        /// Division, CustomerRangeFrom/To, SalesPersonRangeFrom/To, PurchaseOrderStatus, Catalog
        /// and CatalogCategory members, so all of these must be non-null objects.
        /// </summary>
        public DataTable FindByCondition(PurchaseOrderSearchCriteria criteria)
        {
            string sQLCommand = string.Empty;
            var sSelectClause = string.Empty;
            string sFromClause = " FROM PurchaseOrder po ";
            var sSQLWhere = " WHERE ";
            // Each criterion that applies adds one or more WHERE fragments here. They are joined
            // with AND at the end, so the order of the checks below only decides the order of the
            // fragments.
            var lCondiciones01 = new List<string>();
            // Holds only the part-number parameters; every other value is written into the SQL
            // text.
            var lParameters = new List<SqlParameter>();
            var objDataSet = new DataSet();

            sSelectClause = SetSQLSSelect(criteria);

                // These joins are always added because the SELECT list names columns from each of
                // these aliases. LEFT joins keep a purchase order that has no lines, supplier,
                // sales person or item; such rows carry nulls in those columns.
                sFromClause += " LEFT JOIN PurchaseOrderLine pl ON pl.PurchaseOrderFK = po.PurchaseOrderPK ";
                sFromClause += " LEFT OUTER JOIN GeneralLedgerAccount ga ON pl.GeneralLedgerAccountFK = ga.GeneralLedgerAccountPK ";
                sFromClause += " LEFT JOIN PurchaseOrderStatus ps ON po.PurchaseOrderStatusFK = ps.PurchaseOrderStatusPK ";
                sFromClause += " LEFT OUTER JOIN Party pa ON pa.PartyPK = po.SupplierFK ";
                sFromClause += " LEFT OUTER JOIN Party sp ON sp.PartyPK = po.SalesPersonFK ";
                sFromClause += " LEFT JOIN Item it ON pl.ItemFK = it.ItemPK ";
                sFromClause += " LEFT OUTER JOIN ItemInventory ii ON it.ItemInventoryFK = ii.ItemInventoryPK ";
                sFromClause += " LEFT OUTER JOIN ItemType ty ON it.ItemTypeFK = ty.ItemTypePK ";

                if (criteria.ItemRangeFrom != string.Empty)
                {
                    // Only ItemRangeFrom decides whether an item filter is applied, so a To value
                    // without a From is ignored. A null From also passes this check, and ?? then
                    // sends it as an empty string.
                    lParameters.Add(new SqlParameter("@ItemRangeFrom", (object)criteria.ItemRangeFrom ?? string.Empty));
                    if (criteria.ItemRangeTo != string.Empty)
                    {
                        lParameters.Add(new SqlParameter("@ItemRangeTo", (object)criteria.ItemRangeTo ?? string.Empty));
                        // Both bounds are inclusive and compared as strings. For example, From
                        // 'A100' and To 'A200' keep 'A150' and also 'A1999', because 'A1' sorts
                        // before 'A2'.
                        lCondiciones01.Add(" it.PartNumber >= @ItemRangeFrom AND it.PartNumber <= @ItemRangeTo ");
                    }
                    else
                    {
                        // Without a To value, ExactMatch selects equality; otherwise From acts as
                        // a prefix, so 'AB' matches 'AB', 'AB-1' and 'ABC'.
                        if (criteria.ExactMatch)
                            lCondiciones01.Add(" it.PartNumber = @ItemRangeFrom ");
                        else
                        lCondiciones01.Add(" it.PartNumber like @ItemRangeFrom + '%' ");
                    }
                }

                // An Id of 0 or less means no division filter. The Id is an int and is appended to
                // the text as a number.
                if (criteria.Division.Id > 0)
                {
                    lCondiciones01.Add(" po.DivisionFK = " + criteria.Division.Id );
                }

                // The option decides which column the date window applies to: order close date,
                // order create date or line required date. Any other value adds no date condition.
                // Both bounds are formatted as yyyy-MM-dd, so only the day is passed and the time
                // of day in DateRangeFrom and DateRangeTo is dropped.
                switch (criteria.PurchaseOrderQueryDateRangeOptionsEnum)
                {
                    case PurchaseOrderDictionary.PurchaseOrderQueryDateRangeOptionsEnum.ClosedDate:
                        lCondiciones01.Add(" po.ClosedDate >=  '" + criteria.DateRangeFrom.ToString("yyyy-MM-dd") +
                                              "' AND po.ClosedDate <=  '" + criteria.DateRangeTo.ToString("yyyy-MM-dd") +
                                              "' ");
                        break;
                    case PurchaseOrderDictionary.PurchaseOrderQueryDateRangeOptionsEnum.CreatedDate:
                        lCondiciones01.Add(" po.CreateDate >=  '" + criteria.DateRangeFrom.ToString("yyyy-MM-dd") +
                                              "' AND po.CreateDate <=  '" + criteria.DateRangeTo.ToString("yyyy-MM-dd") +
                                              "' ");
                        break;
                    case PurchaseOrderDictionary.PurchaseOrderQueryDateRangeOptionsEnum.DueDate:
                        lCondiciones01.Add(" pl.RequiredDate >=  '" + criteria.DateRangeFrom.ToString("yyyy-MM-dd") +
                                              "' AND pl.RequiredDate <=  '" + criteria.DateRangeTo.ToString("yyyy-MM-dd") +
                                              "' ");
                        break;
                }

                // Customer bounds are matched by Name; the Id only decides whether a bound is set.
                // Apostrophes are doubled (A'B becomes A''B) so the name stays one SQL string
                // literal. With both bounds the match is an inclusive alphabetical range; with
                // only From it is an exact name. In both cases the party must have Supplier = 1.
                if (criteria.CustomerRangeFrom.Id > 0)
                {
                    string sCustomerFrom = criteria.CustomerRangeFrom.Name;
                    sCustomerFrom = sCustomerFrom.Replace("'", "''");

                    if (criteria.CustomerRangeTo.Id > 0)
                    {
                        string sCustomerTo = criteria.CustomerRangeTo.Name;
                        sCustomerTo = sCustomerTo.Replace("'", "''");

                        lCondiciones01.Add(" pa.Name >=  '" + sCustomerFrom + "' AND pa.Name <=  '" +
                                              sCustomerTo + "' AND pa.Supplier = 1 ");
                    }
                    else
                        lCondiciones01.Add(" pa.Name =  '" + sCustomerFrom + "' AND pa.Supplier = 1 ");
                }

                // Uses the same scheme as the customer filter, applied to the sales-person alias
                // sp and requiring Salesperson = 1.
                if (criteria.SalesPersonRangeFrom.Id > 0)
                {
                    string sSalesPersonFrom = criteria.SalesPersonRangeFrom.Name;
                    sSalesPersonFrom = sSalesPersonFrom.Replace("'", "''");

                    if (criteria.SalesPersonRangeTo.Id > 0)
                    {
                        string sSalesPersonTo = criteria.SalesPersonRangeTo.Name;
                        sSalesPersonTo = sSalesPersonTo.Replace("'", "''");

                        lCondiciones01.Add(" sp.Name >=  '" + sSalesPersonFrom + "' AND sp.Name <=  '" +
                                              sSalesPersonTo + "' AND sp.Salesperson = 1 ");
                    }
                    else
                        lCondiciones01.Add(" sp.Name =  '" + sSalesPersonFrom + "' AND sp.Salesperson = 1 ");
                }
                // Only three status codes change the query. 001 keeps orders whose status is
                // anything other than 001. 002 keeps status 002 and also drops lines whose line
                // status key is 5. 003 keeps only status 003. Any other non-null code adds no
                // condition.
                if (criteria.PurchaseOrderStatus.Code != null)
                {
                    switch (criteria.PurchaseOrderStatus.Code)
                    {
                        case "001":
                            lCondiciones01.Add(" ps.Code <>  '001' ");
                            break;
                        case "002":
                            lCondiciones01.Add(" ps.Code =  '002' ");
                            lCondiciones01.Add(" pl.PurchaseOrderLineStatusFK <> 5 ");
                            break;
                        case "003":
                            lCondiciones01.Add(" ps.Code =  '003' ");
                            break;
                    }
                }

                // Each item-type choice maps to one ItemType code on the ty alias; a value without
                // a case adds no condition.
                if (criteria.PurchaseOrderQueryBOMEnum != null)
                {
                    switch (criteria.PurchaseOrderQueryBOMEnum)
                    {
                        case PurchaseOrderDictionary.PurchaseOrderQueryBOMEnum.MiscellaneousItem:
                            lCondiciones01.Add(" ty.Code =  '001' ");
                            break;
                        case PurchaseOrderDictionary.PurchaseOrderQueryBOMEnum.PhantomHeader:
                            lCondiciones01.Add(" ty.Code =  '006' ");
                            break;
                        case PurchaseOrderDictionary.PurchaseOrderQueryBOMEnum.Raw:
                            lCondiciones01.Add(" ty.Code =  '002' ");
                            break;
                        case PurchaseOrderDictionary.PurchaseOrderQueryBOMEnum.ServicesItem:
                            lCondiciones01.Add(" ty.Code =  '004' ");
                            break;
                        case PurchaseOrderDictionary.PurchaseOrderQueryBOMEnum.ToolingItem:
                            lCondiciones01.Add(" ty.Code =  '005' ");
                            break;
                        case PurchaseOrderDictionary.PurchaseOrderQueryBOMEnum.WIP:
                            lCondiciones01.Add(" ty.Code =  '003' ");
                            break;
                    }
                }
                // Catalog joins are needed in every branch because the SELECT list reads ca and cc
                // columns. When filtering, all category links of an item are joined and the WHERE
                // keeps the requested catalog, and also the requested category when both are
                // given. The Ids are written as quoted literals.
                if (criteria.Catalog.Id > 0 && criteria.CatalogCategory.Id > 0)
                {
                    lCondiciones01.Add(" ca.CatalogPK = '" + criteria.Catalog.Id + "' AND cc.CatalogCategoryPK =  '" +
                                          criteria.CatalogCategory.Id + "' ");
                    sFromClause += " LEFT OUTER JOIN ItemCatalogCategory ic ON it.ItemPK = ic.ItemFK";
                    sFromClause += " LEFT OUTER JOIN CatalogCategory cc ON ic.CatalogCategoryFK = cc.CatalogCategoryPK";
                    sFromClause += " LEFT OUTER JOIN Catalog ca ON cc.CatalogFK = ca.CatalogPK ";
                }
                else if (criteria.Catalog.Id > 0)
                {
                    lCondiciones01.Add(" ca.CatalogPK = '" + criteria.Catalog.Id + "'");
                    sFromClause += " LEFT OUTER JOIN ItemCatalogCategory ic ON it.ItemPK = ic.ItemFK";
                    sFromClause += " LEFT OUTER JOIN CatalogCategory cc ON ic.CatalogCategoryFK = cc.CatalogCategoryPK";
                    sFromClause += " LEFT OUTER JOIN Catalog ca ON cc.CatalogFK = ca.CatalogPK ";

                }
                else
                {
                    // With no catalog filter, OUTER APPLY with TOP 1 attaches at most one category
                    // link per item, so an item in several categories does not multiply the rows.
                    // Items without any link still appear, with null catalog columns. No ORDER BY
                    // is given, so which link is chosen is not fixed.
                    sFromClause += " OUTER APPLY (Select TOP 1 * FROM ItemCatalogCategory ict WHERE ict.ItemFK = it.ItemPK) as ic ";
                    sFromClause += " LEFT OUTER JOIN CatalogCategory cc ON ic.CatalogCategoryFK = cc.CatalogCategoryPK ";
                    sFromClause += " LEFT OUTER JOIN Catalog ca ON cc.CatalogFK = ca.CatalogPK  ";
                }
                // Rejected and NotRejected test the line's Rejected flag; any other value adds no
                // condition.
                if (criteria.PurchaseOrderQueryRejectedOptionsEnum != null)
                {
                    switch (criteria.PurchaseOrderQueryRejectedOptionsEnum)
                    {
                        case PurchaseOrderDictionary.PurchaseOrderQueryRejectedOptionsEnum.Rejected:
                            lCondiciones01.Add(" pl.Rejected = 1 ");
                            break;
                        case PurchaseOrderDictionary.PurchaseOrderQueryRejectedOptionsEnum.NotRejected:
                            lCondiciones01.Add(" pl.Rejected = 0 ");
                            break;
                    }
                }

                // Joins the fragments with AND and adds no trailing AND after the last one. For
                // [A, B, C] the result is ' WHERE A AND B AND C'. Empty fragments are skipped.
                for (int iCount = 0; iCount < lCondiciones01.Count; iCount++)
                {
                    int iNext = iCount + 1;
                    if (lCondiciones01[iCount] != string.Empty)
                    {
                        if (lCondiciones01.Count == iNext)
                        {
                            sSQLWhere += lCondiciones01[iCount];
                        }
                        else
                        {
                            sSQLWhere += lCondiciones01[iCount] + " AND ";
                        }
                    }
                }

            // The WHERE text is used only when at least one fragment exists, since ' WHERE ' on
            // its own would be invalid SQL. SetOrderBy returns an empty string when no sort is
            // chosen.
            sQLCommand = sSelectClause + sFromClause + (lCondiciones01.Count > 0 ? sSQLWhere : string.Empty) + SetOrderBy(criteria);
            // The using block closes the connection on every path, including the catch.
            using (var objConexion = new SqlConnection(Config.GetDBConnectionString()))
            {
                var objCommand = new SqlCommand(sQLCommand, objConexion);
                // The text refers to @ItemRangeFrom and @ItemRangeTo only in the branches that
                // added those parameters, so the text and the parameter list always match.
                objCommand.Parameters.AddRange(lParameters.ToArray());
                var objDataAdapter = new SqlDataAdapter(objCommand);
                try
                {
                    objConexion.Open();
                    objDataAdapter.Fill(objDataSet);

                    // The command is a single SELECT, so the first table holds all of the results.
                    return objDataSet.Tables[0];
                }
                catch (Exception objException)
                {
                    // Failures are shown to the user and not rethrown. The caller receives an
                    // empty DataTable and cannot tell an error apart from a search with no
                    // matches.
                    MessageBox.Show(objException.Message,
                                    "Error retriving data", MessageBoxButtons.OK,
                                    MessageBoxIcon.Exclamation);
                    return new DataTable();
                }
            }
        }

        /// <summary>
        /// Builds the SELECT DISTINCT column list. DaoUtil is asked for the purchase order, line,
        /// status and inventory column lists, each with a column prefix and a table alias. The
        /// remaining columns are written by hand with Table_Column aliases, which become the
        /// DataTable column names callers read. The pieces are concatenated with no separator, so
        /// each hand-written piece carries its own trailing comma and the Item list, placed last,
        /// has none. DISTINCT removes duplicate rows that the line and catalog joins can produce.
        /// </summary>
        private string SetSQLSSelect(PurchaseOrderSearchCriteria criteria)
        {
            GeneralLedgerAccount objGeneralLedgerAccount = new GeneralLedgerAccount();
            ItemInventory objItemInventory = new ItemInventory();
            PurchaseOrder objPurchaseOrder = new PurchaseOrder();
            PurchaseOrderLine objPurchaseOrderLine = new PurchaseOrderLine();
            PurchaseOrderStatus objPurchaseOrderStatus = new PurchaseOrderStatus();
            string sPurchaseOrderColumnNames = DaoUtil<PurchaseOrder>.RetrieveDatabaseColumnNames(objPurchaseOrder, "PurchaseOrder_", "po");
            string sPurchaseOrderLineColumnNames = DaoUtil<PurchaseOrderLine>.RetrieveDatabaseColumnNames(objPurchaseOrderLine, "PurchaseOrderLine_", "pl");
            string sPurchaseOrderStatusColumnNames = DaoUtil<PurchaseOrderStatus>.RetrieveDatabaseColumnNames(objPurchaseOrderStatus, "PurchaseOrderStatus_", "ps");
            string sGeneralLedgerAccountColumnNames = DaoUtil<GeneralLedgerAccount>.RetrieveDatabaseColumnNames(objGeneralLedgerAccount, "GeneralLedgerAccount_", "ga");
            string sItemInventoryColumnNames = DaoUtil<ItemInventory>.RetrieveDatabaseColumnNames(objItemInventory, "ItemInventory", "ii");

            string sCatalogColumnNames =
                "ca.CatalogPK AS Catalog_CatalogPK, ca.Name AS Catalog_Name, cc.CatalogCategoryPK AS CatalogCategory_CatalogCategoryPK, cc.Name AS CatalogCategory_Name, ";

            string sPartyCoulmnNames =
                "pa.PartyPK AS Party_PartyPK, pa.Name AS Party_Name, ";

            string sSalesPersonColumnNames =
                "sp.PartyPK AS SalesPerson_PartyPK, sp.Name AS SalesPerson_Name, sp.Phone AS SalesPerson_Phone,";

            string sItemTypeColumnNames =
                "ty.ItemTypePK AS ItemType_ItemTypePK, ty.Description AS ItemType_Description, ";

            string sItemColumnNames =
            @"it.ItemPK AS Item_ItemPK, 
                    it.PartNumber AS Item_PartNumber,  
                    it.Revision AS Item_Revision, 
                    it.Description AS Item_Description, 
                    it.MaximumQuantityOnHand AS Item_MaximumQuantityOnHand, 
                    it.MinimumQuantityOrder AS Item_MinimumQuantityOrder, 
                    it.ReorderPoint AS Item_ReorderPoint";

            string sqlSELECT = "SELECT DISTINCT " + sPurchaseOrderColumnNames + sPurchaseOrderLineColumnNames + sPurchaseOrderStatusColumnNames + sItemInventoryColumnNames + sCatalogColumnNames + sPartyCoulmnNames
                                      + sSalesPersonColumnNames + sItemTypeColumnNames + sItemColumnNames;
            return sqlSELECT;
        }
    

        /// <summary>
        /// Builds the ORDER BY from the three sort slots in the order One, Two, Three. A slot set
        /// to None, or to a value OrderByClause does not map, is left out. For example, One =
        /// PurchaseOrderNumber, Two = None and Three = Customer give ' ORDER BY
        /// po.PurchaseOrderNumber, pa.Name'. When no slot is usable it returns an empty string, so
        /// the query gets no ORDER BY.
        /// </summary>
        private string SetOrderBy(PurchaseOrderSearchCriteria criteria)
        {
            string strOrderClause = " ORDER BY ";

            var sOrderBy = new List<string>();

            //ORDER BY field1, field2, field3
            if (criteria.PurchaseOrderQuerySortOptionsEnumOne != (PurchaseOrderDictionary.PurchaseOrderQuerySortOptionsEnum.None))
            {
                string sOrderByClauseOne = OrderByClause(criteria.PurchaseOrderQuerySortOptionsEnumOne.Value);
                if (sOrderByClauseOne != string.Empty)
                {
                    sOrderBy.Add(sOrderByClauseOne);
                }
            }

            if (criteria.PurchaseOrderQuerySortOptionsEnumTwo != (PurchaseOrderDictionary.PurchaseOrderQuerySortOptionsEnum.None))
            {
                string sOrderByClauseTwo = OrderByClause(criteria.PurchaseOrderQuerySortOptionsEnumTwo.Value);
                if (sOrderByClauseTwo != string.Empty)
                {
                    sOrderBy.Add(sOrderByClauseTwo);
                }
            }

            if (criteria.PurchaseOrderQuerySortOptionsEnumThree != (PurchaseOrderDictionary.PurchaseOrderQuerySortOptionsEnum.None))
            {
                string sOrderByClauseThree = OrderByClause(criteria.PurchaseOrderQuerySortOptionsEnumThree.Value);
                if (sOrderByClauseThree != string.Empty)
                {
                    sOrderBy.Add(sOrderByClauseThree);
                }
            }

            if (sOrderBy.Count == 0)
            {
                return string.Empty;
            }

            // Separates the entries with ', ' and adds nothing after the last one.
            for (int i = 0; i < sOrderBy.Count; i++)
            {
                int iNext = i + 1;
                if (sOrderBy.Count == iNext)
                {
                    strOrderClause += sOrderBy[i];
                }
                else
                {
                    strOrderClause += sOrderBy[i] + ", ";
                }
            }
            return strOrderClause;
        }

        /// <summary>
        /// Maps one sort option to the column expression used in ORDER BY. The alias in that
        /// expression must be one that FindByCondition joins. Options without a case return an
        /// empty string.
        /// </summary>
        private string OrderByClause(PurchaseOrderDictionary.PurchaseOrderQuerySortOptionsEnum poSortEnum)
        {
            string sOrderByClause = string.Empty;
            switch (poSortEnum)
            {
                case PurchaseOrderDictionary.PurchaseOrderQuerySortOptionsEnum.PurchaseOrderNumber:
                    sOrderByClause = "po.PurchaseOrderNumber";
                    break;
                case PurchaseOrderDictionary.PurchaseOrderQuerySortOptionsEnum.PartNo:
                    sOrderByClause = "pl.PartNumber";
                    break;
                case PurchaseOrderDictionary.PurchaseOrderQuerySortOptionsEnum.ClosedDate:
                    sOrderByClause = "po.ClosedDate";
                    break;
                case PurchaseOrderDictionary.PurchaseOrderQuerySortOptionsEnum.DueDate:
                    sOrderByClause = "pl.RequiredDate";
                    break;
                case PurchaseOrderDictionary.PurchaseOrderQuerySortOptionsEnum.Customer:
                    sOrderByClause = "pa.Name";
                    break;
                case PurchaseOrderDictionary.PurchaseOrderQuerySortOptionsEnum.StartDate:
                    sOrderByClause = "wo.PlannedStartDate";
                    break;
            }
            return sOrderByClause;
        }
    #endregion
    }
}

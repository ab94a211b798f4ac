/*
 * Builds and runs dynamic SQL Server queries over sales orders, their lines and lots, returning
 * the rows as a DataTable for a sales order report and for a master production schedule (MPS)
 * view. FindByCondition picks a SELECT shape from the summary flags, then appends a join chain and
 * a WHERE clause assembled from the criteria. It adds GROUP BY or ORDER BY to match that shape and
 * runs the query on a fresh connection. FindForMPS follows the same path with its own select,
 * joins and a fixed item and division filter. The period and fiscal column builders read calendar
 * objects by reflection and emit one SUM column per period. Query failures are shown in a message
 * box and come back as an empty table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Lorrania.Persistence.Query.Dao;
using Lorrania.Persistence.QueryParameters;
using Lorrania.BusinessObjects.Enums;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Utilities;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Lorrania.Persistence.Query.DaoImpl
{
    /// <summary>
    /// Query object for sales order reporting; it keeps no state between calls, so each call builds
    /// its SQL from scratch.
    /// </summary>
    public class SalesOrderQueryDao : BaseDao<Lorrania.BusinessObjects.SalesOrder>, ISalesOrderQueryDao
    {
        public SalesOrderQueryDao()
        {
        }

        /// <summary>
        /// Assembles the report query in a fixed order: select list, then joins, then filter
        /// fragments, then grouping or sorting. Filters refer to table aliases such as so, li, lo,
        /// it, pa, ia, lc, ca, cc, cg, wj and wo, so each filter only works when the join for its
        /// alias is present. Free text goes in as SqlParameters. Numeric ids and formatted dates
        /// are written straight into the SQL text.
        /// </summary>
        public System.Data.DataTable FindByCondition(SalesOrderReportSearchCriteria criteria)
        {
            // Extra catalog columns; they are added to the select only in lot mode, because the
            // grouped summaries select just one key column.
            string prodCatalog = ", ca.CatalogPK AS Catalog_CatalogPK, ca.Name AS Catalog_Name, cc.CatalogCategoryPK AS CatalogCategory_CatalogCategoryPK, cc.Name AS CatalogCategory_Name ";
            string executableSql = string.Empty;
            string sqlSelect     = string.Empty;
            string sqlJoin       = string.Empty;
            string sqlFilter     = " WHERE ";
            List<string> condition = new List<string>();
            List<SqlParameter> parameters = new List<SqlParameter>();
            // Filled by the adapter; only the first table is returned.
            DataSet ds = new DataSet();

            // The first flag that is set chooses the select shape. If none of the three is set,
            // sqlSelect and executableSql stay empty, and running the empty command ends in the
            // catch path, which returns an empty table.
            if (criteria.SummaryByLots)
            {
                sqlSelect     =  SetSQLSSelectByLots(criteria);
                
            }
            else if (criteria.SummaryByCustomer)
            {
                sqlSelect = SetSQLSelectByNoneLots(criteria, true);
                
            }
            else if (criteria.SummaryByPart)
            {
                sqlSelect = SetSQLSelectByNoneLots(criteria, false);
               
            }

            #region filters assignments

            // The base join chain must come before the optional joins added below, because those
            // joins refer to it.* and so.* aliases that it defines.
            sqlJoin = SetSQLJoins(criteria);

            // The catalog joins (ic, cc, ca) are added only when a catalog is chosen, and the
            // category filter applies only together with a catalog. OrderByClause relies on this
            // and sorts by ca.Name only when Catalog.Id is greater than 0.
            if (criteria.Catalog.Id > 0 && criteria.CatalogCategory.Id > 0)
            {
                if (criteria.SummaryByLots)
                {
                    sqlSelect += prodCatalog;
                }
                sqlJoin += " LEFT JOIN ItemCatalogCategory ic ON it.ItemPK = ic.ItemFK LEFT JOIN CatalogCategory cc ON ic.CatalogCategoryFK = cc.CatalogCategoryPK LEFT JOIN Catalog ca ON cc.CatalogFK = ca.CatalogPK ";
                condition.Add(" ca.CatalogPK = " + criteria.Catalog.Id + " AND  cc.CatalogCategoryPK  = " + criteria.CatalogCategory.Id + " ");
            }
            else if (criteria.Catalog.Id > 0)
            {
                if (criteria.SummaryByLots)
                {
                    sqlSelect += prodCatalog;
                }
                sqlJoin += " LEFT JOIN  ItemCatalogCategory ic ON it.ItemPK = ic.ItemFK LEFT JOIN CatalogCategory cc ON ic.CatalogCategoryFK = cc.CatalogCategoryPK LEFT JOIN Catalog ca ON cc.CatalogFK = ca.CatalogPK ";
                condition.Add(" ca.CatalogPK = " + criteria.Catalog.Id + " ");
            }

            // Item class range compares class names as text, not ids; with only a From class set,
            // this becomes an equality match on that one name.
            if (criteria.ItemClassRangeFrom.Id > 0)
            {
                sqlJoin += " LEFT JOIN  ItemClass ia ON it.ItemClassFK = ia.ItemClassPK ";
                parameters.Add(new SqlParameter("@ItemClassFrom", criteria.ItemClassRangeFrom.Name ?? string.Empty));
                if (criteria.ItemClassRangeTo.Id > 0)
                {
                    parameters.Add(new SqlParameter("@ItemClassTo", criteria.ItemClassRangeTo.Name ?? string.Empty));
                    condition.Add(" ia.Name >=  @ItemClassFrom AND ia.Name <=  @ItemClassTo ");
                }
                else
                {
                    condition.Add(" ia.Name =  @ItemClassFrom ");
                }
            }

            // Chooses how the pa alias is joined. In customer group mode, Party comes through the
            // item's PartyFK and brings in cg. Otherwise it is the order's customer. The cg filter
            // below therefore needs SearchByCustomerGroup to be true.
            if (criteria.SearchByCustomerGroup == true)
            {
                sqlJoin += " LEFT JOIN  Party pa ON it.PartyFK = pa.PartyPK LEFT JOIN PartyCustomerGroup pc ON pa.PartyPK = pc.PartyFK LEFT JOIN CustomerGroup cg ON pc.CustomerGroupFK = cg.CustomerGroupPK ";

            }
            else
            {
                sqlJoin += " LEFT JOIN  Party pa ON so.CustomerFK = pa.PartyPK ";
            }

            // Adds a filter on the customer group id; it relies on the cg alias, which is joined
            // only in customer group mode.
            if (criteria.CustomerGroup.Id > 0)
            {
                condition.Add(" cg.CustomerGroupPK = " + criteria.CustomerGroup.Id);
            }

            // Customer range compares party names as text, inclusive at both ends, and keeps only
            // parties flagged as customers (pa.Customer = 1).
            if (criteria.CustomerRangeFrom.Id > 0)
            {
                string customerFrom = criteria.CustomerRangeFrom.Name;
                parameters.Add(new SqlParameter("@CustomerFrom", customerFrom ?? string.Empty));
                if (criteria.CustomerRangeTo.Id > 0)
                {
                    string customerTo = criteria.CustomerRangeTo.Name;
                    parameters.Add(new SqlParameter("@CustomerTo", customerTo ?? string.Empty));
                    condition.Add(" pa.Name >=  @CustomerFrom AND pa.Name <=  @CustomerTo AND pa.Customer = 1 ");
                }
                else
                {
                    condition.Add(" pa.Name =  @CustomerFrom AND pa.Customer = 1 ");
                }
            }

            // OrderStatus
            condition.Add(SetOrderStatusOptions(criteria));
            // OrderLineStatus
            condition.Add(SetOrderLineStatusOptions(criteria));
            // OrderLotStatus
            condition.Add(SetOrderLotStatusOption(criteria));
            // LineType
            condition.Add(SetLineTypeStatusOptions(criteria));

            if (SetOrderLineStatusOptions(criteria) != string.Empty)
            {
                condition.Add(SetOrderLineStatusOptions(criteria));
            }

            if (criteria.Expediter > 0)
            {
                condition.Add(" li.Expeditor =  " + criteria.Expediter);
            }

            #region DateRange
            // The chosen date field limits rows to an inclusive yyyy-MM-dd range from
            // DateRangeFrom to DateRangeTo. The OrderDate option filters on lo.DateStamp. An enum
            // value with no case adds no date filter.
            switch (criteria.SalesOrderDateRangeOptionsEnum)
            {
                case SalesOrderDictionary.SalesOrderDateRangeOptionsEnum.CloseDate:
                    condition.Add(" li.CloseDate >=  '" + criteria.DateRangeFrom.ToString("yyyy-MM-dd") + "' AND li.CloseDate <=  '" + criteria.DateRangeTo.ToString("yyyy-MM-dd") + "'");
                    break;
                case SalesOrderDictionary.SalesOrderDateRangeOptionsEnum.DueDate:
                    condition.Add(" lo.DueDate >=  '" + criteria.DateRangeFrom.ToString("yyyy-MM-dd") + "' AND lo.DueDate <=  '" + criteria.DateRangeTo.ToString("yyyy-MM-dd") + "'");
                    break;
                case SalesOrderDictionary.SalesOrderDateRangeOptionsEnum.ExpectedRelease:
                    condition.Add(" lo.ExpectedReleaseDate >=  '" + criteria.DateRangeFrom.ToString("yyyy-MM-dd") + "' AND lo.ExpectedReleaseDate <=  '" + criteria.DateRangeTo.ToString("yyyy-MM-dd") + "'");
                    break;
                case SalesOrderDictionary.SalesOrderDateRangeOptionsEnum.OrderDate:
                    condition.Add(" lo.DateStamp >=  '" + criteria.DateRangeFrom.ToString("yyyy-MM-dd") + "' AND lo.DateStamp <=  '" + criteria.DateRangeTo.ToString("yyyy-MM-dd") + "'");
                    break;
                case SalesOrderDictionary.SalesOrderDateRangeOptionsEnum.PromiseDate:
                    condition.Add(" lo.PromiseDate >=  '" + criteria.DateRangeFrom.ToString("yyyy-MM-dd") + "' AND lo.PromiseDate <=  '" + criteria.DateRangeTo.ToString("yyyy-MM-dd") + "'");
                    break;
            }
            #endregion

            // A null ItemRangeFrom is not equal to string.Empty, so it takes this branch and is
            // sent as an empty string.
            if (criteria.ItemRangeFrom != string.Empty)
            {
                parameters.Add(new SqlParameter("@ItemFrom", criteria.ItemRangeFrom ?? string.Empty));
                if (criteria.ItemRangeTo != string.Empty)
                {
                    parameters.Add(new SqlParameter("@ItemTo", criteria.ItemRangeTo ?? string.Empty));
                    condition.Add(" it.PartNumber >= @ItemFrom AND it.PartNumber <= @ItemTo ");
                }
                else
                {
                    // With no upper bound, ExactMatch picks equality; otherwise the value is a
                    // prefix match, so "AB" matches "AB", "AB-1" and "ABC".
                    if (criteria.ExactMatch)
                    {
                        condition.Add(" it.PartNumber = @ItemFrom ");
                    }
                    else
                    {
                        condition.Add(" it.PartNumber like @ItemFrom + '%' ");
                    }
                }
            }

            // Location filters use lc, which SetSQLJoins adds only when LocationRangeFrom.Id is
            // greater than 0, the same test used here.
            if (criteria.LocationRangeFrom.Id > 0)
            {
                parameters.Add(new SqlParameter("@LocationFrom", criteria.LocationRangeFrom.Description ?? string.Empty));
                if (criteria.LocationRangeTo.Id > 0)
                {
                    parameters.Add(new SqlParameter("@LocationTo", criteria.LocationRangeTo.Description ?? string.Empty));
                    condition.Add(" lc.FullLocation >=  @LocationFrom AND lc.FullLocation <=  @LocationTo ");
                }
                else
                {
                    condition.Add(" lc.FullLocation =  @LocationFrom ");
                }
            }

            // The view option reuses the single @ViewType parameter as a prefix match on either
            // part number or customer purchase order number; other enum values add nothing.
            switch (criteria.SalesOrderViewOptionsEnum)
            {
                case SalesOrderDictionary.SalesOrderViewOptionsEnum.PartNumber:
                    parameters.Add(new SqlParameter("@ViewType", criteria.ViewTypeString ?? string.Empty));
                    condition.Add(" it.PartNumber like @ViewType + '%'");
                    break;
                case SalesOrderDictionary.SalesOrderViewOptionsEnum.PurchaseOrderNumber:
                    parameters.Add(new SqlParameter("@ViewType", criteria.ViewTypeString ?? string.Empty));
                    condition.Add(" so.PurchaseOrderNumber like @ViewType + '%'");
                    break;
            }

            #region POStatus
            // A NULL ReceivedPurchaseOrder counts as not yet received.
            switch (criteria.POStatusOptionsEnum)
            {
                case SalesOrderDictionary.POStatusOptionsEnum.PoReceived:
                    condition.Add(" so.ReceivedPurchaseOrder = 1");
                    break;
                case SalesOrderDictionary.POStatusOptionsEnum.PoNotyetReceived:
                    condition.Add(" (so.ReceivedPurchaseOrder = 0 OR so.ReceivedPurchaseOrder IS NULL) ");
                    break;
            }
            #endregion

            if (criteria.Division.Id > 0)
            {
                condition.Add(" so.DivisionFK = " + criteria.Division.Id);
            }

            #region WorkOrderReleasedOptionsEnum
            // These cases test whether a WorkOrderJob row matched the line and lot (wj) and
            // whether its WorkOrder (wo) has a release date. Both aliases come from SetSQLJoins.
            switch (criteria.WorkOrderReleasedOptionsEnum)
            {
                case SalesOrderDictionary.WorkOrderReleasedOptionsEnum.GeneratedAndReleased:
                    condition.Add(" wj.WorkOrderFK IS NOT NULL ");
                    break;
                case SalesOrderDictionary.WorkOrderReleasedOptionsEnum.GeneratedButNoTReleased:
                    condition.Add(" wj.WorkOrderFK IS NOT NULL AND wo.ReleasedDate IS NOT NULL ");
                    break;
                case SalesOrderDictionary.WorkOrderReleasedOptionsEnum.GenereatedButNotReleased:
                    condition.Add(" wj.WorkOrderFK IS NOT NULL  AND wo.ReleasedDate IS NULL ");
                    break;
                case SalesOrderDictionary.WorkOrderReleasedOptionsEnum.NotGenerated:
                    condition.Add(" wj.WorkOrderFK IS NULL ");
                    break;
            }
            #endregion
            #endregion

            // Joins the non-empty fragments with " AND ", skipping empty ones. For fragments ["A",
            // "", ""], the text becomes " WHERE A AND ", because "A" is not last in the list; the
            // trim below removes that tail.
            for (int i = 0; i < condition.Count; i++)
            {
                int j = i + 1;
                if (condition[i] != string.Empty)
                {
                    if (condition.Count == j)
                    {
                        sqlFilter += condition[i];
                    }
                    else
                    {
                        sqlFilter += condition[i] + " AND ";
                    }
                }
            }

            // Removes the " AND " left behind when every fragment after the last non-empty one was
            // empty.
            if (sqlFilter.EndsWith(" AND "))
            {
                sqlFilter = sqlFilter.Substring(0, sqlFilter.Length - " AND ".Length);
            }

            // If every fragment was empty, the bare WHERE keyword is dropped so the SQL stays
            // valid.
            if (sqlFilter == " WHERE ")
            {
                sqlFilter = string.Empty;
            }

            // The grouped summaries group by the same single key column their select starts with.
            // In these modes every other select column is a SUM, so GROUP BY on that key is
            // enough.
            if (criteria.SummaryByCustomer)
            {
                executableSql = sqlSelect + sqlJoin + sqlFilter + " GROUP BY pa.Name";
            }
            else if (criteria.SummaryByLots)
            {
                executableSql = sqlSelect + sqlJoin + sqlFilter + SetOrderBy(criteria);
            }
            else if (criteria.SummaryByPart)
            {
                executableSql = sqlSelect + sqlJoin + sqlFilter + " GROUP BY it.PartNumber";
            }


            // The using block disposes the connection on both the return path and the error path.
            using (SqlConnection cnn = new SqlConnection(Config.GetDBConnectionString()))
            {
                SqlCommand command = new SqlCommand(executableSql, cnn);
                command.Parameters.AddRange(parameters.ToArray());
                SqlDataAdapter adapter = new SqlDataAdapter(command);
                try
                {
                    cnn.Open();
                    adapter.Fill(ds);
                    // The adapter fills one result set, so the first table holds all rows.
                    return ds.Tables[0];
                }
                catch (Exception e)
                {
                    // On any failure the user gets a warning box and the caller gets an empty
                    // table, which cannot be told apart from a query with no rows.
                    MessageBox.Show(e.Message, "Error retriving data", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return new DataTable();
                }
            }
        }


        /// <summary>
        /// Lot-level select: one row per lot with order, line, lot and inventory columns. Computed
        /// amounts, party names, status descriptions and work order data are added on top.
        /// Fragments that start with ", " sit after sqlItem; fragments that end with ", " sit
        /// before it, which is how the commas line up.
        /// </summary>
        private string SetSQLSSelectByLots(SalesOrderReportSearchCriteria criteria)
        {
            // Empty entity instances are passed only so DaoUtil can produce their column lists.
            SalesOrder objSalesOrder = new SalesOrder();
            SalesOrderLine objSalesOrderLine = new SalesOrderLine();
            SalesOrderLineLot objSalesOrderLineLot = new SalesOrderLineLot();
            ItemInventory objItemInventory = new ItemInventory();


            string sqlParty             = "pa.PartyPK AS Party_PartyPK, pa.Name AS Party_Name, ";
            string sqlBuyer             = "pb.PartyPK AS Buyer_PartyPK, pb.Name AS Buyer_Name, ";
            // Each entity's columns get a prefix (Order_, Line_, Lot_, ItemInventory_) and the
            // table alias used in SetSQLJoins, so matching names from different tables stay
            // distinct in the result.
            string sqlOrderColumns      = DaoUtil<SalesOrder>.RetrieveDatabaseColumnNames(objSalesOrder, "Order_", "so");
            string sqlLineColumns       = DaoUtil<SalesOrderLine>.RetrieveDatabaseColumnNames(objSalesOrderLine, "Line_", "li");
            string sqlLotColumns        = DaoUtil<SalesOrderLineLot>.RetrieveDatabaseColumnNames(objSalesOrderLineLot, "Lot_", "lo");
            string sqlInventoryColumns  = DaoUtil<ItemInventory>.RetrieveDatabaseColumnNames(objItemInventory, "ItemInventory_", "ii");

            // Amounts per lot. With QuantityDue 10, QuantityShipped 4 and Price 5: extended amount
            // is 50, shipped amount is 20 and balance is 30.
            string sqlExtendedCost      = "lo.QuantityDue*li.Price as Lot_ExtendedAmount, lo.QuantityShipped*li.Price as Lot_ShippedAmount,lo.QuantityDue*li.Price-lo.QuantityShipped*li.Price as Lot_BalanceAmount, ";
            string sqlDeliverySatus     = ", ls.SalesOrderLineLotStatusPK AS Delivery_SalesOrderLineLotStatusPK, \r\n                    ls.Description AS Delivery_Status";
            string sqlOrderStatus       = ", ss.SalesOrderStatusPK AS SalesOrderStatus_StatusPK, \r\n                    ss.Description AS SalesOrderStatus_Status";
            string sqlItemType          = ", lt.SalesOrderLineItemTypePK AS ItemType_SalesOrderLineItemTypePK, \r\n                    lt.Description AS ItemType_Description";
            string sqlItem              = " it.ItemPK AS Item_ItemPK, \r\n                    it.PartNumber AS Item_PartNumber,  \r\n                    it.Revision AS Item_Revision, \r\n                    it.Description AS Item_Description, \r\n                    it.MaximumQuantityOnHand AS Item_MaximumQuantityOnHand, \r\n                    it.MinimumQuantityOrder AS Item_MinimumQuantityOrder, \r\n                    it.ReorderPoint AS Item_ReorderPoint";
            string sqlLocation          = string.Empty;

            // Location columns are selected only when the il and lc joins exist, which SetSQLJoins
            // ties to the same LocationRangeFrom test.
            if (criteria.LocationRangeFrom.Id > 0)
            {
                sqlLocation = ", il.ItemInventoryLocationPK AS ItemInventoryLocation_ItemInventoryLocationPK, \r\n                    lc.LocationPK AS Location_LocationPK, \r\n                    il.Quantity AS ItemInventoryLocation_Quantity, \r\n                    lc.FullLocation AS Location_Description, \r\n                    il.Container AS ItemInventoryLocation_Container";
            }

            string sqlWJob              = ", wj.WorkOrderFK AS WorkOrderJob_WorkOrderFK";
            string sqlWRelease          = ", wo.ReleasedDate AS WorkOrderJob_WorkOrderReleaseDate";

             // The catalog columns are not added here; FindByCondition appends them after this
             // list when a catalog is chosen.
             return "SELECT " + sqlOrderColumns + sqlLineColumns + sqlLotColumns + sqlExtendedCost + sqlInventoryColumns + sqlParty + sqlBuyer + sqlItem + sqlDeliverySatus + sqlOrderStatus + sqlItemType + sqlWJob + sqlWRelease + sqlLocation;

        }

        /// <summary>
        /// Grouped select. It starts with the grouping key (customer name or part number), then
        /// adds SUM columns for one calendar mode: none, fiscal or period, checked in that order.
        /// When both are requested, the Booked columns come first and the BackLogged columns
        /// follow.
        /// </summary>
        private string SetSQLSelectByNoneLots(SalesOrderReportSearchCriteria criteria, Boolean isSearchByCustomer)
        {
            string sqlSelectByNoneLots = string.Empty;

            if (isSearchByCustomer)
            {
                sqlSelectByNoneLots = "SELECT pa.Name ";
            }
            else
            {
                sqlSelectByNoneLots = "SELECT it.PartNumber ";
            }

            // If no calendar option is set, only the key column is selected.
            if (criteria.CalendarOptionsNone)
            {
                if (criteria.Booked)
                {
                    sqlSelectByNoneLots += SetSQLSelectByNone(false, criteria);
                }
                if (criteria.BackLogged)
                {
                    sqlSelectByNoneLots += SetSQLSelectByNone(true, criteria);
                }
            }
            else if (criteria.CalendarOptionsFiscal)
            {
                if (criteria.Booked)
                {
                    sqlSelectByNoneLots += SetSQLSelectByFiscal(false, criteria);
                }
                if (criteria.BackLogged)
                {
                    sqlSelectByNoneLots += SetSQLSelectByFiscal(true, criteria);
                }
            }
            else if (criteria.CalendarOptionsPeriod)
            {
                if (criteria.Booked)
                {
                    sqlSelectByNoneLots += SetSQLSelectByPeriod(false, criteria);
                }
                if (criteria.BackLogged)
                {
                    sqlSelectByNoneLots += SetSQLSelectByPeriod(true, criteria);
                }
            }

            return sqlSelectByNoneLots;
        }

        /// <summary>
        /// Emits one SUM column per fiscal period found on criteria.FiscalCalendar. A string
        /// property sets the current column label. Nullable&lt;DateTime&gt; properties fill
        /// beginDate and then endDate in turn. Once both are set, a column is written and both
        /// reset for the next pair. The result depends on the order in which reflection returns the
        /// properties.
        /// </summary>
        private string SetSQLSelectByFiscal(bool isBackLogged, SalesOrderReportSearchCriteria criteria)
        {
            DateTime beginDate = DateTime.MinValue;
            DateTime endDate = DateTime.MinValue;
            string sql = string.Empty;
            // Only string and Nullable<DateTime> properties take part; all other property types
            // are ignored.
            System.Reflection.PropertyInfo[] arryProperties = criteria.FiscalCalendar.GetType().GetProperties();
            int j = 1;
            string calendarKey = string.Empty;


            foreach (System.Reflection.PropertyInfo propertyType in arryProperties)
            {
                if (propertyType != null)
                {
                    // The last non-null string read before a pair completes becomes that column's
                    // label.
                    if (propertyType.PropertyType == typeof(System.String))
                    {
                        object value = propertyType.GetValue(criteria.FiscalCalendar, null);
                        if (value != null)
                        {
                            calendarKey = propertyType.GetValue(criteria.FiscalCalendar, null).ToString();
                        }
                    }

                    // Convert.ToDateTime(null) gives DateTime.MinValue, so a null date leaves
                    // beginDate unset, and the next date then fills it as a begin date.
                    if (propertyType.PropertyType == typeof(System.Nullable<System.DateTime>))
                    {
                        Nullable<DateTime> value = propertyType.GetValue(criteria.FiscalCalendar, null) as Nullable<DateTime>;
                        if (beginDate == DateTime.MinValue)
                        {
                            beginDate = Convert.ToDateTime(value);
                        }
                        else
                        {
                            endDate = Convert.ToDateTime(value);
                        }
                    }
                }

                // This is checked after every property, so a column is written as soon as the
                // second date of a pair has been read.
                if (beginDate != DateTime.MinValue && endDate != DateTime.MinValue)
                {
                    sql += ", SUM(CASE WHEN lo.DueDate >= '";
                    sql += beginDate.ToString("yyyy-MM-dd");
                    sql += "' AND lo.DueDate < '";
                    // Adding one day and using < makes the end date inclusive as a whole day; an
                    // end date in the period counts, and the day after it does not.
                    sql += endDate.AddDays(1).ToString("yyyy-MM-dd");

                    if (isBackLogged)
                    {
                        // BackLogged counts only unshipped value. When LotPrice is 0, it is
                        // (QuantityDue - QuantityShipped) * Price; with 10 due, 4 shipped and
                        // Price 5, that gives 30. Any other LotPrice takes Price as a flat lot
                        // amount. Quotes in the label are doubled so the alias stays a valid
                        // literal.
                        sql += "' THEN CASE li.LotPrice WHEN 0 THEN ((lo.QuantityDue - lo.QuantityShipped) * li.Price) ELSE (li.Price * 1 ) END END) AS '" + calendarKey.Replace("'", "''") + " BackLogged'";
                    }
                    else
                    {
                        sql += "' THEN CASE li.LotPrice WHEN 0 THEN (lo.QuantityDue * li.Price) ELSE (li.Price * 1 ) END END) AS '" + calendarKey.Replace("'", "''") + " Booked'";
                    }
                    j++;
                    // Resets both dates so the next pair of date properties starts a new column.
                    beginDate = DateTime.MinValue;
                    endDate = DateTime.MinValue;
                }
            }
            return sql;
        }

        /// <summary>
        /// Single-column variant for no calendar: one SUM over DateRangeFrom to DateRangeTo, both
        /// inclusive through BETWEEN. The column label repeats both dates.
        /// </summary>
        private string SetSQLSelectByNone(bool isBackLogged, SalesOrderReportSearchCriteria criteria)
        {
            string sql = string.Empty;
            DateTime beginDate = criteria.DateRangeFrom;
            DateTime endDate = criteria.DateRangeTo;

            // Booked uses QuantityDue * Price when LotPrice is 0, so 10 due at Price 5 gives 50;
            // otherwise it uses Price once per lot.
            sql += ", SUM(CASE WHEN lo.DueDate BETWEEN '";
            sql += beginDate.ToString("yyyy-MM-dd");
            sql += "' AND '";
            sql += endDate.ToString("yyyy-MM-dd");

            if (isBackLogged)
            {
                sql += "' THEN CASE li.LotPrice WHEN 0 THEN ((lo.QuantityDue - lo.QuantityShipped) * li.Price)\r\n                                 ELSE (li.Price * 1 ) END END) AS 'FROM " + criteria.DateRangeFrom.ToString("yyyy-MM-dd") + " TO " + criteria.DateRangeTo.ToString("yyyy-MM-dd") + " BackLogged'";
            }

            else
            {
                sql += "' THEN CASE li.LotPrice WHEN 0 THEN (lo.QuantityDue * li.Price)\r\n                                 ELSE (li.Price * 1 ) END END) AS 'FROM " + criteria.DateRangeFrom.ToString("yyyy-MM-dd") + " TO " + criteria.DateRangeTo.ToString("yyyy-MM-dd") + " Booked'";
            }
            return sql;
        }

        /// <summary>
        /// Emits one column per non-null Nullable&lt;int&gt; on criteria.CalendarPeriod, each taken
        /// as a number of weeks. The periods run back to back from DateRangeFrom, each starting
        /// where the previous one ended. Values 2 and 3 give a 14-day column starting at
        /// DateRangeFrom and then a 21-day column starting 14 days later.
        /// </summary>
        private string SetSQLSelectByPeriod(bool isBackLogged, SalesOrderReportSearchCriteria criteria)
        {
            DateTime beginDate = DateTime.MinValue;
            DateTime endDate = DateTime.MaxValue;
            string sql = string.Empty;
            System.Reflection.PropertyInfo[] arryProperties = criteria.CalendarPeriod.GetType().GetProperties();
            int j = 1;


            foreach (System.Reflection.PropertyInfo propertyType in arryProperties)
            {
                if (propertyType != null)
                {
                    // Null week counts are skipped and do not move the start date.
                    if (propertyType.PropertyType == typeof(System.Nullable<int>))
                    {
                        Nullable<int> value = propertyType.GetValue(criteria.CalendarPeriod, null) as Nullable<int>;
                        if (value.HasValue)
                        {
                            // beginDate is MinValue only before the first period; after that, each
                            // period starts at the previous endDate.
                            if (beginDate == DateTime.MinValue)
                            {
                                beginDate = criteria.DateRangeFrom;
                            }
                            else
                            {
                                beginDate = endDate;
                            }

                            // Multiplying by 7 turns the week count into days; 4 gives 28 days.
                            endDate = beginDate.AddDays(value.Value * 7);

                            // Half-open range: DueDate at or after beginDate and before endDate,
                            // so the next period's start day is not counted twice. Each column is
                            // labelled with its start date.
                            sql += ", SUM(CASE WHEN lo.DueDate >= '";

                            sql += beginDate.ToString("yyyy-MM-dd");
                            sql += "' AND lo.DueDate < '";
                            sql += endDate.ToString("yyyy-MM-dd");

                            if (isBackLogged)
                            {
                                sql += "' THEN CASE li.LotPrice WHEN 0 THEN ((lo.QuantityDue - lo.QuantityShipped) * li.Price) ELSE (li.Price * 1 ) END END) AS '" + beginDate.ToString("yyyy-MM-dd") + " BackLogged'";
                            }
                            else
                            {
                                sql += "' THEN CASE li.LotPrice WHEN 0 THEN (lo.QuantityDue * li.Price) ELSE (li.Price * 1 ) END END) AS '" + beginDate.ToString("yyyy-MM-dd") + " Booked'";
                            }
                            j++;
                        }
                    }
                }
            }
            return sql;
        }
        
        /// <summary>
        /// Base FROM clause for the lot report, with every alias the selects and filters use except
        /// pa, ia and the catalog aliases, which FindByCondition adds to fit the criteria. LEFT
        /// joins keep orders that have no lines or lots, unless a filter on li or lo drops them.
        /// </summary>
        private string SetSQLJoins(SalesOrderReportSearchCriteria criteria)
        {
            string sqlJoin = " FROM SalesOrder so LEFT OUTER JOIN SalesOrderLine li ON so.SalesOrderPK = li.SalesOrderFK ";
                   sqlJoin += " LEFT OUTER JOIN SalesOrderLineLot lo ON li.SalesOrderLinePK = lo.SalesOrderLineFK ";
                   sqlJoin += " LEFT OUTER JOIN Item it ON li.ItemFK = it.ItemPK ";
                   sqlJoin += " LEFT JOIN ItemInventory ii ON it.ItemInventoryFK = ii.ItemInventoryPK ";


                   // ItemInventoryLocation can give several rows per item, so with a location
                   // range each lot row appears once per matching inventory location.
                   if(criteria.LocationRangeFrom.Id > 0)
                   {
                   sqlJoin += " LEFT OUTER JOIN ItemInventoryLocation il ON it.ItemPK = il.ItemFK LEFT OUTER JOIN Location lc ON il.LocationFK = lc.LocationPK ";
                   }    

                   // Status, line type and buyer lookups that supply the description columns in
                   // the lot select.
                   sqlJoin += " LEFT OUTER JOIN SalesOrderLineLotStatus ls ON lo.SalesOrderLineLotStatusFK = ls.SalesOrderLineLotStatusPK ";
                   sqlJoin += " LEFT OUTER JOIN SalesOrderStatus ss ON so.SalesOrderStatusFK = ss.SalesOrderStatusPK ";
                   sqlJoin += " LEFT OUTER JOIN SalesOrderLineItemType lt ON li.SalesOrderLineItemTypeFK = lt.SalesOrderLineItemTypePK ";
                   sqlJoin += " LEFT OUTER JOIN Party pb ON so.BuyerFK = pb.PartyPK ";
                   // Matches a work order job on both the line and the lot. If no job matches, the
                   // wj and wo columns are NULL, which the NotGenerated filter checks for.
                   sqlJoin += " LEFT OUTER JOIN WorkOrderJob wj ON li.SalesOrderLinePK = wj.SalesOrderLineFK AND lo.SalesOrderLineLotPK = wj.SalesOrderLineLotFK ";
                   sqlJoin += " LEFT OUTER JOIN WorkOrder wo ON wj.WorkOrderFK = wo.WorkOrderPK ";
        
               return sqlJoin;
        
        }

        /// <summary>
        /// Builds the order status fragment. When OrderIncludeAll.Id is 0, each chosen status id is
        /// ORed in; with none chosen, the result is empty and the caller skips it. When
        /// OrderIncludeAll carries an id, the fragment instead keeps only orders whose status is
        /// not that id.
        /// </summary>
        private string SetOrderStatusOptions(SalesOrderReportSearchCriteria criteria)
        {
            string sqlOrderStatusFilter = string.Empty;

            // Statuses are added in the order closed, hold, open, production hold, and " OR " goes
            // only between terms.
            if (criteria.OrderIncludeAll.Id == 0)
            {
                if (criteria.OrderIncludeClosed.Id > 0)
                {
                    sqlOrderStatusFilter += "so.SalesOrderStatusFK = " + criteria.OrderIncludeClosed.Id;
                }

                if (criteria.OrderIncludeHold.Id > 0)
                {
                    if (sqlOrderStatusFilter != string.Empty)
                    {
                        sqlOrderStatusFilter += " OR ";
                    }
                    sqlOrderStatusFilter += "so.SalesOrderStatusFK = " + criteria.OrderIncludeHold.Id;
                }

                if (criteria.OrderIncludeOpen.Id > 0)
                {
                    if (sqlOrderStatusFilter != string.Empty)
                    {
                        sqlOrderStatusFilter += " OR ";
                    }
                    sqlOrderStatusFilter += "so.SalesOrderStatusFK = " + criteria.OrderIncludeOpen.Id;
                }

                if (criteria.OrderIncludeProductionHold.Id > 0)
                {
                    if (sqlOrderStatusFilter != string.Empty)
                    {
                        sqlOrderStatusFilter += " OR ";
                    }
                    sqlOrderStatusFilter += "so.SalesOrderStatusFK = " + criteria.OrderIncludeProductionHold.Id;
                }

                // Parentheses wrap two or more terms so the ORs stay grouped when FindByCondition
                // joins fragments with AND. Example: closed 3 and open 1 give
                // "(so.SalesOrderStatusFK = 3 OR so.SalesOrderStatusFK = 1)".
                if (sqlOrderStatusFilter.Contains("OR"))
                {
                    sqlOrderStatusFilter = sqlOrderStatusFilter.Insert(0, "(");
                    sqlOrderStatusFilter = sqlOrderStatusFilter.Insert(sqlOrderStatusFilter.Length, ")");
                }

                return sqlOrderStatusFilter;
            }
            // This path is used only when OrderIncludeAll.Id is not 0.
            return "so.SalesOrderStatusFK <> " + criteria.OrderIncludeAll.Id;
        }

        /// <summary>
        /// Same pattern as the order status fragment, applied to li.SalesOrderLineStatusFK with the
        /// line status criteria.
        /// </summary>
        private string SetOrderLineStatusOptions(SalesOrderReportSearchCriteria criteria)
        {

            string sqlOrderLineStatusFilter = string.Empty;

            if (criteria.LineIncludeAll.Id == 0)
            {
                if (criteria.LineIncludeClosed.Id > 0)
                {
                    sqlOrderLineStatusFilter += "li.SalesOrderLineStatusFK = " + criteria.LineIncludeClosed.Id;
                }

                if (criteria.LineIncludeHold.Id > 0)
                {
                    if (sqlOrderLineStatusFilter != string.Empty)
                    {
                        sqlOrderLineStatusFilter += " OR ";
                    }
                    sqlOrderLineStatusFilter += "li.SalesOrderLineStatusFK = " + criteria.LineIncludeHold.Id;
                }

                if (criteria.LineIncludeOpen.Id > 0)
                {
                    if (sqlOrderLineStatusFilter != string.Empty)
                    {
                        sqlOrderLineStatusFilter += " OR ";
                    }
                    sqlOrderLineStatusFilter += "li.SalesOrderLineStatusFK = " + criteria.LineIncludeOpen.Id;
                }

                if (criteria.LineIncludeProductionHold.Id > 0)
                {
                    if (sqlOrderLineStatusFilter != string.Empty)
                    {
                        sqlOrderLineStatusFilter += " OR ";
                    }
                    sqlOrderLineStatusFilter += "li.SalesOrderLineStatusFK = " + criteria.LineIncludeProductionHold.Id;
                }

                if (sqlOrderLineStatusFilter.Contains("OR"))
                {
                    sqlOrderLineStatusFilter = sqlOrderLineStatusFilter.Insert(0, "(");
                    sqlOrderLineStatusFilter = sqlOrderLineStatusFilter.Insert(sqlOrderLineStatusFilter.Length, ")");
                }

                return sqlOrderLineStatusFilter;
            }
            return "li.SalesOrderLineStatusFK <> " + criteria.LineIncludeAll.Id;

        }

        /// <summary>
        /// Same pattern for lot status, using the closed, firm, forecast and planned choices on
        /// lo.SalesOrderLineLotStatusFK.
        /// </summary>
        private string SetOrderLotStatusOption(SalesOrderReportSearchCriteria criteria)
        {
            string lotStatusFilter = string.Empty;

            if (criteria.LotIncludeAll.Id == 0)
            {
                if (criteria.LotIncludeClosed.Id > 0)
                {
                    lotStatusFilter += "lo.SalesOrderLineLotStatusFK = " + criteria.LotIncludeClosed.Id;
                }

                if (criteria.LotIncludeFirm.Id > 0)
                {
                    if (lotStatusFilter != string.Empty)
                    {
                        lotStatusFilter += " OR ";
                    }
                    lotStatusFilter += "lo.SalesOrderLineLotStatusFK = " + criteria.LotIncludeFirm.Id;
                }

                if (criteria.LotIncludeForecast.Id > 0)
                {
                    if (lotStatusFilter != string.Empty)
                    {
                        lotStatusFilter += " OR ";
                    }
                    lotStatusFilter += "lo.SalesOrderLineLotStatusFK = " + criteria.LotIncludeForecast.Id;
                }

                if (criteria.LotIncludePlanned.Id > 0)
                {
                    if (lotStatusFilter != string.Empty)
                    {
                        lotStatusFilter += " OR ";
                    }
                    lotStatusFilter += "lo.SalesOrderLineLotStatusFK = " + criteria.LotIncludePlanned.Id;
                }

                if (lotStatusFilter.Contains("OR"))
                {
                    lotStatusFilter = lotStatusFilter.Insert(0, "(");
                    lotStatusFilter = lotStatusFilter.Insert(lotStatusFilter.Length, ")");
                }

                return lotStatusFilter;
            }

            return "lo.SalesOrderLineLotStatusFK <> " + criteria.LotIncludeAll.Id;
        }

        /// <summary>
        /// Line type fragment. Unlike the status methods, the include-all flag is a bool, and when
        /// it is true no filter is produced at all.
        /// </summary>
        private string SetLineTypeStatusOptions(SalesOrderReportSearchCriteria criteria)
        {
            string lineTypeFilter = string.Empty;

            // Each selected line type id is ORed in, and two or more terms are wrapped in
            // parentheses as in the status methods.
            if (criteria.LineTypeIncludeAll == false)
            {
                if (criteria.LineTypeCreditDebitCharge.Id > 0)
                {
                    if (lineTypeFilter != string.Empty)
                    {
                        lineTypeFilter += " OR ";
                    }
                    lineTypeFilter += "li.SalesOrderLineItemTypeFK = " + criteria.LineTypeCreditDebitCharge.Id;
                }

                if (criteria.LineTypeIncludeMiscellaneousCharge.Id > 0)
                {
                    if (lineTypeFilter != string.Empty)
                    {
                        lineTypeFilter += " OR ";
                    }
                    lineTypeFilter += "li.SalesOrderLineItemTypeFK = " + criteria.LineTypeIncludeMiscellaneousCharge.Id;
                }

                if (criteria.LineTypeIncludeRMA.Id > 0)
                {
                    if (lineTypeFilter != string.Empty)
                    {
                        lineTypeFilter += " OR ";
                    }
                    lineTypeFilter += "li.SalesOrderLineItemTypeFK = " + criteria.LineTypeIncludeRMA.Id;
                }

                if (criteria.LineTypeIncludeStandardItem.Id > 0)
                {
                    if (lineTypeFilter != string.Empty)
                    {
                        lineTypeFilter += " OR ";
                    }
                    lineTypeFilter += "li.SalesOrderLineItemTypeFK = " + criteria.LineTypeIncludeStandardItem.Id;
                }

                if (lineTypeFilter.Contains("OR"))
                {
                    lineTypeFilter = lineTypeFilter.Insert(0, "(");
                    lineTypeFilter = lineTypeFilter.Insert(lineTypeFilter.Length, ")");
                }
                
            }

       
            return lineTypeFilter;
        }

        /// <summary>
        /// Builds ORDER BY from up to four sort choices, kept in priority order one to four.
        /// Choices set to None, or that map to no column, are skipped.
        /// </summary>
        private string SetOrderBy(SalesOrderReportSearchCriteria criteria)
        {
            string txtOrderBy = " ORDER BY ";
            List<string> sortClause = new List<string>();

            // Each sort slot is checked on its own, so a gap such as slot two set to None does not
            // stop slots three and four from being used.
            if (criteria.SalesOrderSortOptionsEnumOne != SalesOrderDictionary.SalesOrderSortOptionsEnum.None)
            {
                string enumOne = OrderByClause(criteria.SalesOrderSortOptionsEnumOne, criteria);
                if (enumOne != string.Empty)
                {
                    sortClause.Add(enumOne);
                }
            }

            if (criteria.SalesOrderSortOptionsEnumTwo != SalesOrderDictionary.SalesOrderSortOptionsEnum.None)
            {
                string enumTwo = OrderByClause(criteria.SalesOrderSortOptionsEnumTwo, criteria);
                if (enumTwo != string.Empty)
                {
                    sortClause.Add(enumTwo);
                }
            }

            if (criteria.SalesOrderSortOptionsEnumThree != SalesOrderDictionary.SalesOrderSortOptionsEnum.None)
            {
                string enumThree = OrderByClause(criteria.SalesOrderSortOptionsEnumThree, criteria);
                if (enumThree != string.Empty)
                {
                    sortClause.Add(enumThree);
                }
            }

            if (criteria.SalesOrderSortOptionsEnumFour != SalesOrderDictionary.SalesOrderSortOptionsEnum.None)
            {
                string enumFour = OrderByClause(criteria.SalesOrderSortOptionsEnumFour, criteria);
                if (enumFour != string.Empty)
                {
                    sortClause.Add(enumFour);
                }
            }

            // With no usable sort keys, no ORDER BY is added, so the " ORDER BY " text is never
            // returned bare.
            if (sortClause.Count == 0)
            {
                return string.Empty;
            }


            // Joins the keys with ", ", putting no comma after the last.
            for (int i = 0; i < sortClause.Count; i++)
            {
                int j = i + 1;
                if (sortClause.Count == j)
                {
                    txtOrderBy += sortClause[i];
                }
                else
                {
                    txtOrderBy += sortClause[i] + ", ";
                }
            }

            return txtOrderBy;
        }

        /// <summary>
        /// Maps a sort choice to a column expression. Catalog, ItemClass and Location map only when
        /// the criteria caused their aliases to be joined; otherwise they return empty. Values with
        /// no case also return empty.
        /// </summary>
        private string OrderByClause(SalesOrderDictionary.SalesOrderSortOptionsEnum clause, SalesOrderReportSearchCriteria criteria)
        {
            string whereClause = string.Empty;

            switch (clause)
            {
                case SalesOrderDictionary.SalesOrderSortOptionsEnum.Buyer:
                    whereClause = "pb.Name";
                    break;
                case SalesOrderDictionary.SalesOrderSortOptionsEnum.Catalog:
                    // ca exists only when FindByCondition added the catalog joins, which it does
                    // on the same Catalog.Id test.
                    if (criteria.Catalog.Id > 0)
                    {
                        whereClause = "ca.Name";
                    }
                    break;
                case SalesOrderDictionary.SalesOrderSortOptionsEnum.ClosedDate:
                    whereClause = "ClosedDate";
                    break;
                case SalesOrderDictionary.SalesOrderSortOptionsEnum.ConfirmedDate:
                    whereClause = "ConfirmedDate";
                    break;
                case SalesOrderDictionary.SalesOrderSortOptionsEnum.CustomerName:
                    whereClause = "pa.Name";
                    break;
                case SalesOrderDictionary.SalesOrderSortOptionsEnum.DueDate:
                    whereClause = "lo.DueDate";
                    break;
                case SalesOrderDictionary.SalesOrderSortOptionsEnum.ExpectedReleaseDate:
                    whereClause = "lo.ExpectedReleaseDate";
                    break;
                case SalesOrderDictionary.SalesOrderSortOptionsEnum.Job:
                    whereClause = "li.JobNumber";
                    break;
                case SalesOrderDictionary.SalesOrderSortOptionsEnum.ItemClass:
                    if (criteria.ItemClassRangeFrom.Id > 0)
                    {
                        whereClause = "ia.Name";
                    }
                    break;

                case SalesOrderDictionary.SalesOrderSortOptionsEnum.Location:
                    if (criteria.LocationRangeFrom.Id > 0)
                    {
                        whereClause = "lc.FullLocation";
                    }
                    break;
                case SalesOrderDictionary.SalesOrderSortOptionsEnum.OrderDate:
                    whereClause = "CreateDate";
                    break;
                case SalesOrderDictionary.SalesOrderSortOptionsEnum.Part:
                    whereClause = "li.PartNumber";
                    break;
                case SalesOrderDictionary.SalesOrderSortOptionsEnum.PurchaseOrder:
                    whereClause = "so.PurchaseOrderNumber";
                    break;
                case SalesOrderDictionary.SalesOrderSortOptionsEnum.PromiseDate:
                    whereClause = "lo.PromiseDate";
                    break;
                case SalesOrderDictionary.SalesOrderSortOptionsEnum.ShippedAmount:
                    whereClause = "li.ShippedAmount";
                    break;
                case SalesOrderDictionary.SalesOrderSortOptionsEnum.Value:
                    whereClause = "li.ExtendedAmount";
                    break;
            }
            // Both branches return the same value; an empty result tells SetOrderBy to skip this
            // slot.
            if (whereClause == string.Empty)
            {
                return string.Empty;
            }
            return whereClause;
        }

        #region *** MPS SEARCH ***
        /// <summary>
        /// MPS query: for one item and division, sums lot QuantityDue per period, counting only
        /// lots whose status code equals code. The result is grouped by part number, so it is one
        /// row per part number with one column per period. A fiscal calendar takes precedence over
        /// a period calendar. If neither is given, only the part number is selected.
        /// </summary>
        public System.Data.DataTable FindForMPS(string code, int itemID, CalendarPeriod calendar, FiscalCalendar fiscal, int divisionID, DateTime startDate)
        {
            string executableSql = string.Empty;
            string sqlSelect = string.Empty;
            string sqlJoin = string.Empty;
            string sqlFilter = " WHERE ";
            List<string> condition = new List<string>();
            DataSet ds = new DataSet();

            // find the select of the order
            sqlSelect = SetSQLSelect(code, calendar, fiscal, startDate);
            // find the join table of the order
            sqlJoin = SetMPSSQLJoins();

            #region filter
            // the filter need to include the Item 
            condition.Add(" it.ItemPK = " + itemID);
            // itemID and divisionID are ints and go into the SQL text directly; both fragments are
            // always non-empty, so no trailing AND is left.
            condition.Add(" so.DivisionFK = " + divisionID);

            // Same AND-joining loop as FindByCondition; with two fixed non-empty fragments it
            // always gives "WHERE a AND b".
            for (int i = 0; i < condition.Count; i++)
            {
                int j = i + 1;
                if (condition[i] != string.Empty)
                {
                    if (condition.Count == j)
                    {
                        sqlFilter += condition[i];
                    }
                    else
                    {
                        sqlFilter += condition[i] + " AND ";
                    }
                }
            }
            #endregion

            // Grouping by part number fits the select, whose only non-aggregate column is
            // it.PartNumber.
            executableSql = sqlSelect + sqlJoin + sqlFilter + " GROUP BY it.PartNumber";


            using (SqlConnection cnn = new SqlConnection(Config.GetDBConnectionString()))
            {
                SqlCommand command = new SqlCommand(executableSql, cnn);
                // @Code is the single parameter; the SUM columns built by the period or fiscal
                // methods all refer to it.
                command.Parameters.AddWithValue("@Code", code ?? string.Empty);
                SqlDataAdapter adapter = new SqlDataAdapter(command);
                try
                {
                    cnn.Open();
                    adapter.Fill(ds);
                    return ds.Tables[0];
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message, "Error retriving data", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return new DataTable();
                }
            }
        }

        /// <summary>
        /// Starts with the grouping key and appends fiscal columns when a fiscal calendar is given;
        /// period columns are used only when fiscal is null.
        /// </summary>
        private string SetSQLSelect(string code, CalendarPeriod calendar, FiscalCalendar fiscal, DateTime startDate)
        {
            string sql = "SELECT it.PartNumber ";


            // Fiscal takes precedence, so calendar and startDate are ignored whenever fiscal is
            // set.
            if (fiscal != null)
            {
                sql += SetSQLSelectByFiscal(fiscal, code);
                
            }
            else if(calendar != null)
            {
                sql += SetSQLSelectByPeriod(calendar, code, startDate);
            }
            return sql;
        }

        /// <summary>
        /// MPS variant of the fiscal column builder. It reads the same string label and date pairs
        /// by reflection, but it writes a column only when the label is non-empty, and the column
        /// is named by the label alone.
        /// </summary>
        private string SetSQLSelectByFiscal( FiscalCalendar fiscal, string code)
        {
            DateTime beginDate = DateTime.MinValue;
            DateTime endDate = DateTime.MinValue;
            string sql = string.Empty;
            System.Reflection.PropertyInfo[] arryProperties = fiscal.GetType().GetProperties();
            int j = 1;
            string calendarKey = string.Empty;

            foreach (System.Reflection.PropertyInfo propertyType in arryProperties)
            {
                if (propertyType != null)
                {
                    if (propertyType.PropertyType == typeof(System.String))
                    {
                        object value = propertyType.GetValue(fiscal, null);
                        if (value != null)
                        {
                            calendarKey = propertyType.GetValue(fiscal, null).ToString();
                        }
                    }

                    if (propertyType.PropertyType == typeof(System.Nullable<System.DateTime>))
                    {
                        Nullable<DateTime> value = propertyType.GetValue(fiscal, null) as Nullable<DateTime>;
                        if (beginDate == DateTime.MinValue)
                        {
                            beginDate = Convert.ToDateTime(value);
                        }
                        else
                        {
                            endDate = Convert.ToDateTime(value);
                        }
                    }
                }

                // Needing a non-empty label means a date pair read before any label is found
                // produces no column, and both dates stay set until a label appears.
                if (beginDate != DateTime.MinValue && endDate != DateTime.MinValue && calendarKey != string.Empty)
                {
                    sql += ", SUM(CASE WHEN lo.DueDate BETWEEN '";
                    sql += beginDate.ToString("yyyy-MM-dd");
                    sql += "' AND '";
                    // Adding one day and subtracting a millisecond still formats as the end date's
                    // own day, so BETWEEN covers the end date inclusively.
                    sql += endDate.AddDays(1).AddMilliseconds(-1).ToString("yyyy-MM-dd");
                    // Quantities count only for lots whose status code equals @Code; other lots
                    // add 0. Quotes in the label are doubled for the alias.
                    sql += "' THEN CASE ls.Code WHEN @Code THEN lo.QuantityDue ELSE 0 END END) AS '" + calendarKey.Replace("'", "''") + "'";
                    j++;
                    beginDate = DateTime.MinValue;
                    endDate = DateTime.MinValue;
                }
            }
            return sql;
        }

        /// <summary>
        /// MPS period builder. Each non-null Nullable&lt;int&gt; on calendar is a span in weeks,
        /// and the spans run back to back from startDate. Columns are named Period1, Period2 and so
        /// on, numbered only among the periods actually emitted.
        /// </summary>
        private string SetSQLSelectByPeriod( CalendarPeriod calendar, string code, DateTime startDate)
        {
            // Unlike the report version, the first period starts at the given startDate rather
            // than the criteria's DateRangeFrom.
            DateTime beginDate = startDate;
            DateTime endDate = DateTime.MaxValue;
            string sql = string.Empty;
            System.Reflection.PropertyInfo[] arryProperties = calendar.GetType().GetProperties();
            int j = 1;


            foreach (System.Reflection.PropertyInfo propertyType in arryProperties)
            {
                if (propertyType != null)
                {
                    if (propertyType.PropertyType == typeof(System.Nullable<int>))
                    {
                        Nullable<int> value = propertyType.GetValue(calendar, null) as Nullable<int>;
                        if (value.HasValue)
                        {
                            // With startDate as day 0 and a value of 2, this period's endDate is
                            // day 14.
                            endDate = beginDate.AddDays(value.Value * 7);

                            sql += ", SUM(CASE WHEN lo.DueDate BETWEEN '";
                            sql += beginDate.ToString("yyyy-MM-dd");

                            sql += "' AND '";

                            // Subtracting a millisecond moves the date one day back. BETWEEN then
                            // ends on the day before endDate, so day 14 belongs to the next
                            // period.
                            sql += (endDate.AddMilliseconds(-1)).ToString("yyyy-MM-dd");

                            // j counts only emitted periods, so a null week value does not leave a
                            // gap in the Period numbering.
                            sql += "' THEN CASE ls.Code WHEN @Code THEN lo.QuantityDue ELSE 0 END END) AS '" + "Period" + j.ToString() + "'";
                            // The next period begins on this period's endDate.
                            beginDate = endDate;
                            j++;
                        }
                    }
                }
            }
            return sql;
        }

        private string SetMPSSQLJoins()
        {
            string sqlJoin = " FROM SalesOrder so LEFT OUTER JOIN SalesOrderLine li ON so.SalesOrderPK = li.SalesOrderFK ";
            sqlJoin += " LEFT OUTER JOIN SalesOrderLineLot lo ON li.SalesOrderLinePK = lo.SalesOrderLineFK ";
            sqlJoin += " LEFT OUTER JOIN Item it ON li.ItemFK = it.ItemPK ";
            sqlJoin += " LEFT OUTER JOIN SalesOrderLineLotStatus ls ON lo.SalesOrderLineLotStatusFK = ls.SalesOrderLineLotStatusPK ";
            // The status join requires the order status and the line status to be the same
            // SalesOrderStatus row; when they differ, the ss columns are NULL while the row is
            // still kept by the LEFT join.
            sqlJoin += " LEFT OUTER JOIN SalesOrderStatus ss ON so.SalesOrderStatusFK = ss.SalesOrderStatusPK AND li.SalesOrderLineStatusFK = ss.SalesOrderStatusPK ";
            return sqlJoin;

         }
        #endregion
    }
}

/*
 * Builds SQL SELECT statements for work order reports from criteria objects, runs them against the
 * configured SQL Server database and returns the first result table. Each public finder follows
 * the same path: a private select helper builds the column list, the finder adds joins and
 * collects WHERE conditions in a list, joins those conditions with AND, and appends an ORDER BY
 * clause from a helper that maps up to three sort options through a per-report switch. Some joins
 * and columns are added only when a filter needs them, and the sort helpers must follow the same
 * rule, as the item class sort does. Some filter values are sent as SqlParameter objects and the
 * rest are written into the SQL text. No state is kept between calls.
 */
namespace Lorrania.Persistence.Query.DaoImpl
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Windows.Forms;

    using Lorrania.BusinessObjects;
    using static Lorrania.BusinessObjects.Enums.MiscellaneousDictionary;
    using static Lorrania.BusinessObjects.Enums.WorkOrderDictionary;
    using Lorrania.BusinessObjects.Utilities;
    using Lorrania.Persistence.Query.Dao;
    using Lorrania.Persistence.QueryParameters;

    /// <summary>
    /// Define the WorkOrderQueryDao class
    /// </summary>
    public class WorkOrderQueryDao : BaseDao<WorkOrder>, IWorkOrderQueryDao
    {
        #region Constructors

        /// <summary>
        /// The constructor sets nothing. Each finder builds its own SQL and opens its own
        /// connection per call.
        /// </summary>
        public WorkOrderQueryDao()
        {
        }

        #endregion Constructors

        #region Methods
        /// <summary>
        /// Builds the main work order report query. It starts from release rows or from work
        /// orders, depending on ExplodeAssembly. It then adds optional joins and conditions for
        /// customer, status, release state, expediter, hour overrun, part number, date, item class,
        /// division and purchase order number, and orders by up to three sort options. Part number,
        /// item class and purchase order values are sent as SqlParameter objects collected in
        /// parameters. All other values are written into the SQL text.
        /// </summary>
        public DataTable FindByCondition(WorkOrderReportCriteria criteria)
        {
            string sqlSelectStatement = string.Empty;
            string strSql = string.Empty;
            string strFrom = string.Empty;
            // strWhere starts with the keyword, and the loop near the end appends the collected
            // conditions to it.
            string strWhere = " WHERE ";
            // Each entry is one complete condition. All entries are joined with AND, so their
            // order changes only the text, not the result.
            List<string> queryCriteria = new List<string>();
            List<SqlParameter> parameters = new List<SqlParameter>();

            DataSet ds = new DataSet();
            // The select list is built first because the item class filter below appends an extra
            // column to strSql.
            strSql = SetSQLSSelect();

            // Explode BOM
            if (criteria.ExplodeAssembly)
            {
                // Driving the query from WorkOrderRelease with an inner join gives one row per
                // release line and leaves out work orders that have no release rows.
                strFrom = " FROM WorkOrderRelease wr ";
                strFrom += " JOIN WorkOrder wo ON wo.WorkOrderPK = wr.WorkOrderFK ";
            }
            else
            {
                // Without explode, release rows are left joined. The condition added below keeps
                // only release rows whose item equals the work order's item. Because that
                // condition sits in WHERE, a work order with no release row has NULL in wr.ItemFK
                // and is filtered out as well.
                strFrom = " FROM WorkOrder wo ";
                strFrom += " LEFT JOIN WorkOrderRelease wr ON wr.WorkOrderFK = wo.WorkOrderPK ";
                queryCriteria.Add(" wo.ItemFK = wr.ItemFK");
            }

            // The joins that follow are outer joins, so a missing total, item, material item or
            // inventory row leaves NULL columns instead of removing the work order.
            strFrom += " LEFT OUTER JOIN WorkOrderTotal wt ON wo.WorkOrderTotalFK = wt.WorkOrderTotalPK ";            
            strFrom += " LEFT OUTER JOIN Item it ON wo.ItemFK = it.ItemPK ";
            // Item is joined a second time under the alias mt for the release's material item,
            // which supplies the MaterialItem_ stock size columns.
            strFrom += " LEFT OUTER JOIN Item mt ON wr.MaterialItemFK = mt.ItemPK ";
            strFrom += " LEFT OUTER JOIN ItemInventory ii ON it.ItemInventoryFK = ii.ItemInventoryPK ";
            // For a customer group search, pa is the party that owns the item, because the link to
            // a group runs through PartyCustomerGroup. In the other cases, pa is the work order's
            // customer.
            if (criteria.SearchByCustomerGroup)
            {
                strFrom += " LEFT JOIN  Party pa ON it.PartyFK = pa.PartyPK LEFT JOIN PartyCustomerGroup pc ON pa.PartyPK = pc.PartyFK LEFT JOIN CustomerGroup cg ON pc.CustomerGroupFK = cg.CustomerGroupPK ";        
            }

            if (criteria.SearchByCustomerRange)
            {
                strFrom += " LEFT JOIN  Party pa ON wo.CustomerFK = pa.PartyPK ";        
            }

            // When neither customer search flag is set, pa is still joined so that the Party_
            // columns in the select list and the Customer sort can resolve.
            if (!criteria.SearchByCustomerGroup && !criteria.SearchByCustomerRange)
            {
                strFrom += " LEFT JOIN  Party pa ON wo.CustomerFK = pa.PartyPK ";
            }

            // This filter relies on the cg alias, which exists only when SearchByCustomerGroup has
            // added its joins. The id is numeric and is written directly into the text.
            if(criteria.CustomerGroup.Id > 0)
            {
                queryCriteria.Add(" cg.CustomerGroupPK = " + criteria.CustomerGroup.Id);
            }

            // The customer range is compared by name, not by key. With only From set it is an
            // exact name match. With both set it is an inclusive alphabetical range. Both forms
            // also require pa.Customer = 1. Name must not be null here, because Replace is called
            // before the try block.
            if(criteria.CustomerRangeFrom.Id > 0)
            {
                string tempCustomerNameFrom = criteria.CustomerRangeFrom.Name;
                // Doubling each apostrophe keeps the name inside the single-quoted literal. For
                // example, a name A'B is written as 'A''B' in the SQL.
                tempCustomerNameFrom = tempCustomerNameFrom.Replace("'", "''");

                if (criteria.CustomerRangeTo.Id > 0)
                {
                    string tempCustomerNameTo = criteria.CustomerRangeTo.Name;
                    tempCustomerNameTo = tempCustomerNameTo.Replace("'", "''");

                    queryCriteria.Add(" pa.Name >=  '" + tempCustomerNameFrom + "' AND pa.Name <=  '" + tempCustomerNameTo + "' AND pa.Customer = 1 ");
                }
                else
                {
                    queryCriteria.Add(" pa.Name =  '" + tempCustomerNameFrom + "' AND pa.Customer = 1 ");
                }
            }

            // WorkOrderStatus is always joined because the select list reads ws columns, whether
            // or not a status filter is applied.
            strFrom += " LEFT JOIN  WorkOrderStatus ws ON wo.WorkOrderStatusFK = ws.WorkOrderStatusPK ";            

            // Maps the selected status code to a filter on ws.Code. Code '001' selects every
            // status except '005'. Each of the other listed codes selects exactly that code. Any
            // other code adds no status filter.
            switch (criteria.WorkOrderStatus.Code)
            {
                case "001":
                    queryCriteria.Add(" ws.Code <>  '005' ");                    
                    break;
                case "005":
                    queryCriteria.Add(" ws.Code =  '005' ");
                    break;
                case "004":
                    queryCriteria.Add(" ws.Code =  '004' ");
                    break;
                case "002":
                    queryCriteria.Add(" ws.Code =  '002' ");
                    break;
                case "003":
                    queryCriteria.Add(" ws.Code =  '003' ");
                    break;
            }


            // Only Released and NotYetReleased test wo.ReleasedDate. Any other option value leaves
            // release state unfiltered.
            switch (criteria.WorkOrderReleasedOptionsEnum)
            {
                case WorkOrderReleasedOptionsEnum.Released:
                    queryCriteria.Add(" wo.ReleasedDate IS NOT NULL ");
                    break;
                case WorkOrderReleasedOptionsEnum.NotYetReleased:
                    queryCriteria.Add(" wo.ReleasedDate IS NULL ");
                    break;
            }

            // Zero or a negative number means no expediter filter. The number is written into the
            // text with ToString.
            if (criteria .Expediter > 0)
            {
                queryCriteria.Add(" wo.ExpediterNumber = " + criteria.Expediter.ToString() + " ");
            }

            // The overrun is actual minus estimated hours from WorkOrderTotal, compared with
            // strict bounds. With From 2 and To 5, an overrun of 3 passes but 2 and 5 do not. With
            // To at 0 only the lower bound applies, and a To without a From is ignored. A work
            // order with no total row gives NULL and never passes.
            if (criteria .OverEstimateRangeFrom > 0)
            {
                if (criteria.OverEstimateRangeTo > 0)
                {
                    queryCriteria.Add(" (wt.TotalActualHours - wt.TotalEstimatedHours) > " + criteria.OverEstimateRangeFrom + " AND (wt.TotalActualHours - wt.TotalEstimatedHours) < " + criteria.OverEstimateRangeTo);
                }
                else
                {
                    queryCriteria.Add(" (wt.TotalActualHours - wt.TotalEstimatedHours) > " + criteria.OverEstimateRangeFrom);
                }
            }

            // A null ItemRangeFrom is not equal to string.Empty, so it enters this branch and the
            // ?? sends it as an empty string.
            if (criteria.ItemRangeFrom != string.Empty)
            {
                parameters.Add(new SqlParameter("@ItemRangeFrom", criteria.ItemRangeFrom ?? string.Empty));
                // With a To value, the filter is an inclusive string range on it.PartNumber, so
                // the order follows the column's collation, not numeric order.
                if (criteria.ItemRangeTo != string.Empty)
                {
                    parameters.Add(new SqlParameter("@ItemRangeTo", criteria.ItemRangeTo ?? string.Empty));
                    queryCriteria.Add(" it.PartNumber >= @ItemRangeFrom AND it.PartNumber <= @ItemRangeTo ");
                }
                else
                {
                    // With only a From value, ExactMatch chooses between an equality test and the
                    // prefix match below.
                    if (criteria.ExactMatch)
                    {
                        queryCriteria.Add(" it.PartNumber = @ItemRangeFrom ");
                    }
                    else
                    {
                        // SQL joins the parameter value with '%', which makes this a prefix match:
                        // a value AB matches AB, AB-1 and ABC. Any % or _ inside the value still
                        // acts as a LIKE wildcard.
                        queryCriteria.Add(" it.PartNumber like @ItemRangeFrom + '%' ");
                    }
                }
            }

            // The bounds are written as yyyy-MM-dd literals, so any time of day on DateRangeFrom
            // or DateRangeTo is dropped and both ends are inclusive. Option values other than the
            // three listed add no date filter.
            switch (criteria.WorkOrderDateRangeOptionsEnum)
            {
                case WorkOrderDateRangeOptionsEnum.DueDate:
                    queryCriteria.Add(" wo.DueDate >=  '" + criteria.DateRangeFrom.ToString("yyyy-MM-dd") + "' AND wo.DueDate <=  '" + criteria.DateRangeTo.ToString("yyyy-MM-dd") + "' ");
                    break;
                case WorkOrderDateRangeOptionsEnum.ReleasedDate:
                    queryCriteria.Add(" wo.ReleasedToManufacturingDate >=  '" + criteria.DateRangeFrom.ToString("yyyy-MM-dd") + "' AND wo.ReleasedToManufacturingDate <=  '" + criteria.DateRangeTo.ToString("yyyy-MM-dd") + "' ");
                    break;
                case WorkOrderDateRangeOptionsEnum.ClosedDate:
                    queryCriteria.Add(" wo.ClosedDate >=  '" + criteria.DateRangeFrom.ToString("yyyy-MM-dd") + "' AND wo.ClosedDate <=  '" + criteria.DateRangeTo.ToString("yyyy-MM-dd") + "' ");
                    break;
            }

            // The ItemClass join and its ItemClass_Name column are added only when an item class
            // filter is used. The select list ends without a trailing comma, which is why the
            // extra column starts with one. OrderByClause checks the same Id test before sorting
            // on ia.Name.
            if(criteria.ItemClassRangeFrom.Id > 0)
            {
                strFrom += " LEFT JOIN  ItemClass ia ON it.ItemClassFK = ia.ItemClassPK ";
                strSql += ", ia.Name AS ItemClass_Name ";
                parameters.Add(new SqlParameter("@ItemClassRangeFrom", criteria.ItemClassRangeFrom.Name ?? string.Empty));
                // As with customers, a From value alone gives an exact name match, and From plus
                // To gives an inclusive name range.
                if(criteria.ItemClassRangeTo.Id > 0)
                {
                    parameters.Add(new SqlParameter("@ItemClassRangeTo", criteria.ItemClassRangeTo.Name ?? string.Empty));
                    queryCriteria.Add(" ia.Name >=  @ItemClassRangeFrom AND ia.Name <=  @ItemClassRangeTo ");
                }
                else
                {
                    queryCriteria.Add(" ia.Name =  @ItemClassRangeFrom ");
                }
            }
            
            // Division is matched by key, and the id is written into the text.
            if (criteria.Division.Id > 0)
            {
                queryCriteria.Add(" wo.DivisionFK = " + criteria.Division.Id);
            }
            
            // WorkOrderJob is always joined because the select list reads wj.PurchaseOrderNumber.
            // A work order with job rows holding different purchase order numbers can appear once
            // for each number, even with DISTINCT.
            strFrom += " LEFT JOIN  WorkOrderJob wj ON wj.WorkOrderFK = wo.WorkOrderPK ";

            // A non-empty ViewTypeString must exactly match the job's purchase order number. It is
            // sent as a parameter.
            if (criteria.ViewTypeString != string.Empty)
            {
                parameters.Add(new SqlParameter("@ViewTypeString", criteria.ViewTypeString ?? string.Empty));
                queryCriteria.Add(" wj.PurchaseOrderNumber = @ViewTypeString ");
            }

            // Joins the conditions with AND. For entries A, B and C, the loop produces ' WHERE A
            // AND B AND C'. Only the last pass, where counter equals Count, omits the trailing
            // AND. Empty entries are skipped.
            for (int ctr = 0; ctr < queryCriteria.Count; ctr++)
            {
                int counter = ctr + 1;

                if (queryCriteria[ctr] != string.Empty)
                {
                    if (queryCriteria.Count == (counter))
                    {
                        strWhere += queryCriteria[ctr];
                    }
                    else
                    {
                        strWhere += queryCriteria[ctr] + " AND ";
                    }
                }
            }

            // The parts follow SQL grammar order: select list, FROM with joins, WHERE, then the
            // ORDER BY text. The ORDER BY text is empty when no sort option yields a column.
            sqlSelectStatement = strSql + 
                                 strFrom + 
                                 strWhere +
                                 SetOrderBy(criteria);

            // The connection string is read from configuration on each call. The using block
            // closes the connection whether the query returns or throws.
            using (SqlConnection cn = new SqlConnection(Lorrania.BusinessObjects.Utilities.Config.GetDBConnectionString()))
            {
                try
                {
                    SqlCommand cmd = new SqlCommand(sqlSelectStatement, cn);
                    // Attaches the parameters collected above. Their names match the @
                    // placeholders written into the conditions.
                    cmd.Parameters.AddRange(parameters.ToArray());
                    SqlDataAdapter da = new SqlDataAdapter(cmd);

                    cn.Open();
                    // Fill loads the single result set into ds.Tables[0], with one column per
                    // select-list alias, such as Item_PartNumber or Party_Name.
                    da.Fill(ds);

                    return ds.Tables[0];
                }
                catch (Exception ex)
                {
                    // Failures while building the command, opening the connection or running the
                    // query are shown in a dialog. The caller then receives a new DataTable with
                    // no columns and no rows instead of an exception.
                    MessageBox.Show(ex.Message, "Error retriving data", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return new DataTable();
                }               
            }
        }



        /// <summary>
        /// Set the SELECT statement
        /// </summary>
        /// <returns></returns>
        private string SetSQLSSelect()
        {
            // Builds the SELECT DISTINCT list for FindByCondition. WorkOrder, WorkOrderTotal and
            // ItemInventory columns come from DaoUtil, which takes a blank entity instance, a
            // column alias prefix and the table alias. The release, party, status, purchase order,
            // material and item columns are written by hand in the same Table_Column alias style.
            WorkOrder tempWorkOrder = new WorkOrder();
            WorkOrderTotal tempWOTotal = new WorkOrderTotal();
            ItemInventory tempItemInventory = new ItemInventory();
           
            string workOrderColumns = DaoUtil<WorkOrder>.RetrieveDatabaseColumnNames(tempWorkOrder, "WorkOrder_", "wo");
            string workOrderTotalColumns = DaoUtil<WorkOrderTotal>.RetrieveDatabaseColumnNames(tempWOTotal, "WorkOrderTotal_", "wt");
            string itemInventoryColumns = DaoUtil<ItemInventory>.RetrieveDatabaseColumnNames(tempItemInventory, "ItemInventory_", "ii");

            // Each hand-written fragment ends with a comma so the next fragment can follow
            // directly. Only itemColumns, which comes last, has no comma, so callers can append ',
            // expression' to the result.
            string workOrderReleaseColumns = "wr.WorkOrderReleasePK AS WorkOrderRelease_WorkOrderReleasePK, \r\n                                            wr.MaterialDescription AS WorkOrderRelease_MaterialDescription,\r\n                                            wr.CurrentLocation AS WorkOrderRelease_CurrentLocation, ";
            string partyColumns = "pa.PartyPK AS Party_PartyPK, pa.Name AS Party_Name, ";
            string statusColumns = "ws.WorkOrderStatusPK AS WorkOrderStatus_WorkOrderStatusPK, \r\n                    ws.Description AS WorkOrderStatus_Description, ";
            string cstPOColumn = "wj.PurchaseOrderNumber AS WorkOrderJob_PurchaseOrderNumber, ";
            // Stock size comes from the mt alias, the release's material item. It is aliased
            // MaterialItem_ so it does not clash with the Item_ columns of the work order's item.
            string materialCols = "mt.StockLength AS MaterialItem_StockLength, mt.StockWidth AS MaterialItem_StockWidth,";
            string itemColumns = "it.ItemPK AS Item_ItemPK, \r\n                    it.PartNumber AS Item_PartNumber,  \r\n                    it.Revision AS Item_Revision, \r\n                    it.Description AS Item_Description, \r\n                    it.MaximumQuantityOnHand AS Item_MaximumQuantityOnHand, \r\n                    it.MinimumQuantityOrder AS Item_MinimumQuantityOrder, \r\n                    it.ReorderPoint AS Item_ReorderPoint";

            // The order of the fragments here sets the column order of the returned DataTable.
            return "SELECT DISTINCT " + workOrderColumns + workOrderTotalColumns + itemInventoryColumns + workOrderReleaseColumns + partyColumns + partyColumns + statusColumns + cstPOColumn + materialCols + itemColumns;
        }

        /// <summary>
        /// Set the ORDER BY clause in the SQL statement
        /// </summary>
        /// <param name="criteria"></param>
        /// <returns></returns>
        private string SetOrderBy(WorkOrderReportCriteria criteria)
        {
            // Combines up to three sort options, in the order one, two, three, into ' ORDER BY a,
            // b, c'. An option set to None, or one that maps to an empty string, is skipped.
            // Example: DueDate then Customer gives ' ORDER BY wo.DueDate, pa.Name'.
            string orderByClause = " ORDER BY ";
            List<string> sortCriteria = new List<string>();

            if (criteria.WorkOrderSortOptionsOneEnum != WorkOrderSortOptionsEnum.None)
            {
                string tempOrderBy = OrderByClause(criteria.WorkOrderSortOptionsOneEnum, criteria);
                if (tempOrderBy != string.Empty)
                {
                    sortCriteria.Add(tempOrderBy);
                }
            }
                        
            if (criteria.WorkOrderSortOptionsTwoEnum != WorkOrderSortOptionsEnum.None)
            {
                string tempOrderBy = OrderByClause(criteria.WorkOrderSortOptionsTwoEnum, criteria);
                if (tempOrderBy != string.Empty)
                {
                    sortCriteria.Add(tempOrderBy);
                }
            }

            if (criteria.WorkOrderSortOptionsThreeEnum != WorkOrderSortOptionsEnum.None)
            {
                string tempOrderBy = OrderByClause(criteria.WorkOrderSortOptionsThreeEnum, criteria);
                if (tempOrderBy != string.Empty)
                {
                    sortCriteria.Add(tempOrderBy);
                }
            }

            // Returning an empty string here keeps the bare ' ORDER BY ' text out of the
            // statement, which would make the SQL invalid.
            if (sortCriteria.Count == 0)
            {
                return string.Empty;
            }

            // Uses the same joining rule as the WHERE loop, with ', ' as the separator and none
            // after the last key.
            for (int ctr = 0; ctr < sortCriteria.Count; ctr++)
            {
                int counter = ctr + 1;

                if (sortCriteria.Count == (counter))
                {
                    orderByClause += sortCriteria[ctr];
                }
                else
                {
                    orderByClause += sortCriteria[ctr] + ", ";
                }                
            }

            return orderByClause;
        }

        /// <summary>
        /// Function that determines the enum sort option and then builds the orderByClause accordingly.
        /// </summary>
        /// <param name="clause"></param>
        /// <param name="criteria"></param>
        /// <returns></returns>
        private string OrderByClause(WorkOrderSortOptionsEnum clause, WorkOrderReportCriteria criteria)
        {
            // Maps one sort option to a column expression that uses the aliases joined in
            // FindByCondition. Unlisted options return an empty string, and so does ItemClass when
            // there is no item class filter. SetOrderBy drops empty results.
            string orderByClause = string.Empty;
            switch (clause)
            {
                case WorkOrderSortOptionsEnum.ActHrs            :
                    orderByClause = "wo.TotalActualHours";
                    break;
                case WorkOrderSortOptionsEnum.CellNumber        :
                    orderByClause = "wo.CellNumber";
                    break;
                case WorkOrderSortOptionsEnum.CDate             :
                    orderByClause = "wo.ClosedDate";
                    break;
                case WorkOrderSortOptionsEnum.Customer          :
                    orderByClause = "pa.Name";
                    break;
                case WorkOrderSortOptionsEnum.DueDate           :
                    orderByClause = "wo.DueDate";
                    break;
                case WorkOrderSortOptionsEnum.EstHours          :
                    orderByClause = "wo.HoursEstimate";
                    break;
                case WorkOrderSortOptionsEnum.ExpDate           :
                    orderByClause = "wo.SchedulingExpectedCompletionDate";
                    break;
                case WorkOrderSortOptionsEnum.ReleaseDate       :
                    orderByClause = "wo.ReleasedToManufacturingDate";
                    break;
                case WorkOrderSortOptionsEnum.ItemClass         :
                    // ia is joined only when ItemClassRangeFrom.Id is greater than zero, so
                    // sorting on ia.Name is allowed only in that case.
                    if (criteria.ItemClassRangeFrom.Id  > 0)
                    {
                        orderByClause = "ia.Name";
                    }
                    break;
                case WorkOrderSortOptionsEnum.HoursLeft         :
                    // Sorts by the HoursLeft column stored in WorkOrderTotal, not by a value
                    // computed in this query.
                    orderByClause = "wt.HoursLeft";
                    break;
                case WorkOrderSortOptionsEnum.PartNumber        :
                    orderByClause = "wo.PartNumber";
                    break;
                case WorkOrderSortOptionsEnum.PlannedStartDate  :
                    orderByClause = "wo.PlannedStartDate";
                    break;
                case WorkOrderSortOptionsEnum.Priority          :
                    orderByClause = "wo.Priority";
                    break;
                case WorkOrderSortOptionsEnum.WorkOrderNumber   :
                    orderByClause = "wo.WorkOrderNumber";
                    break;
            }

            return orderByClause;
        }

        /// <summary>
        /// Finds the work orders based on the work order bom criteria.
        /// </summary>
        /// <param name="criteria"></param>
        /// <returns></returns>
        public DataTable FindByWorkOrderBOMCondition(WorkOrderBOMReportCriteria criteria)
        {
            // Queries work order assembly rows instead of work orders. Each WorkOrderAssembly row
            // is joined to its work order, totals, status, BOM status, item, inventory, customer
            // and three routers. The rows are then filtered by date, item, item type, catalog,
            // customer, BOM status, release state, cell, work order status and division. Every
            // filter value is written into the SQL text, and this command has no parameters.
            string catalogColumns = ", ca.CatalogPK AS Catalog_CatalogPK, ca.Name AS Catalog_Name, cc.CatalogCategoryPK AS CatalogCategory_CatalogCategoryPK, cc.Name AS CatalogCategory_Name ";
            string sqlSelectStatement = string.Empty;
            string strSql = string.Empty;
            string strFrom = string.Empty;
            string strWhere = " WHERE ";
            List<string> queryCriteria    = new List<string>();

            DataSet ds = new DataSet();
            // The select list is built before the joins because the item type and catalog filters
            // below append columns to it.
            strSql = SetSQLSWorkOrderBOMSelect(criteria);

            // WorkOrderAssembly drives the query, so an assembly row whose work order is missing
            // would carry NULL work order columns. The status condition that is always added below
            // removes such rows, because NULL never matches ws.Code.
            strFrom = " FROM WorkOrderAssembly wa ";
            strFrom += " LEFT OUTER JOIN WorkOrder wo ON wo.WorkOrderPK = wa.WorkOrderFK ";
            strFrom += " LEFT OUTER JOIN WorkOrderTotal wt ON wo.WorkOrderTotalFK = wt.WorkOrderTotalPK ";
            strFrom += " LEFT OUTER JOIN WorkOrderStatus ws ON wo.WorkOrderStatusFK = ws.WorkOrderStatusPK ";
            strFrom += " LEFT JOIN  WorkOrderAssemblyBOMStatus wb ON wa.WorkOrderAssemblyBOMStatusFK = wb.WorkOrderAssemblyBOMStatusPK ";
            strFrom += " LEFT OUTER JOIN Item it ON wa.ItemFK = it.ItemPK ";
            strFrom += " LEFT OUTER JOIN ItemInventory iv ON it.ItemInventoryFK = iv.ItemInventoryPK ";
            strFrom += " LEFT JOIN  Party pa ON wo.CustomerFK = pa.PartyPK ";
            // Router is joined three times: rt through RouterFK, rt1 through ItemRouterFK and rt2
            // through ParentRouterFK. ri is the item that rt1 belongs to. These aliases feed the
            // CurrentRouter_, ItemRouter_ and TopLevelRouter_ columns.
            strFrom += " LEFT OUTER JOIN Router rt ON rt.RouterPK = wa.RouterFK ";
            strFrom += " LEFT OUTER JOIN Router rt1 ON rt1.RouterPK = wa.ItemRouterFK ";
            strFrom += " LEFT OUTER JOIN Item ri ON ri.ItemPK = rt1.ItemFK ";
            strFrom += " LEFT OUTER JOIN Router rt2 ON rt2.RouterPK = wa.ParentRouterFK ";            

            // Chooses which work order date the range applies to. ExpDate filters on
            // wo.EstimatedStartDate. The bounds are inclusive date-only literals, and any other
            // option value adds no date filter.
            switch (criteria.WorkOrderBOMDateOptionsEnum)
            {
                case WorkOrderBOMDateOptionsEnum.CustomerOnDock:
                    queryCriteria.Add(" wo.CustomerOnDockDate >=  '" + criteria.DateRangeFrom.ToString("yyyy-MM-dd") + "' AND wo.CustomerOnDockDate <=  '" + criteria.DateRangeTo.ToString("yyyy-MM-dd") + "' ");
                    break;

                case WorkOrderBOMDateOptionsEnum.DueDate:
                    queryCriteria.Add(" wo.DueDate >=  '" + criteria.DateRangeFrom.ToString("yyyy-MM-dd") + "' AND wo.DueDate <=  '" + criteria.DateRangeTo.ToString("yyyy-MM-dd") + "' ");
                    break;

                case WorkOrderBOMDateOptionsEnum.ReleaseDate:
                    queryCriteria.Add(" wo.ReleasedDate >=  '" + criteria.DateRangeFrom.ToString("yyyy-MM-dd") + "' AND wo.ReleasedDate <=  '" + criteria.DateRangeTo.ToString("yyyy-MM-dd") + "' ");
                    break;

                case WorkOrderBOMDateOptionsEnum.ExpDate:
                    queryCriteria.Add(" wo.EstimatedStartDate >=  '" + criteria.DateRangeFrom.ToString("yyyy-MM-dd") + "' AND wo.EstimatedStartDate <=  '" + criteria.DateRangeTo.ToString("yyyy-MM-dd") + "' ");
                    break;

                case WorkOrderBOMDateOptionsEnum.PlannedStartDate:
                    queryCriteria.Add(" wo.PlannedStartDate >=  '" + criteria.DateRangeFrom.ToString("yyyy-MM-dd") + "' AND wo.PlannedStartDate <=  '" + criteria.DateRangeTo.ToString("yyyy-MM-dd") + "' ");
                    break;
            }

            // An item matches either the assembly's own item or the item of the assembly's item
            // router, so the search also finds assemblies that reach the item through that router.
            if (criteria.Item.Id > 0)
            {
                queryCriteria.Add("(it.ItemPK =  '" + criteria.Item.Id + "' OR rt1.ItemFK = '" + criteria.Item.Id + "' )");
            }

            // The item type is checked on both the assembly item (iy) and the router item (ir).
            // Each of the two extra columns takes iy's value when present, otherwise ir's,
            // otherwise an empty string. The columns start with a comma because the select list
            // ends without one.
            if (criteria.ItemType.Id > 0)
            {
                strFrom += " LEFT OUTER JOIN ItemType iy ON it.ItemTypeFK = iy.ItemTypePK ";
                strFrom += " LEFT OUTER JOIN ItemType ir ON ri.ItemTypeFK = ir.ItemTypePK ";
                strSql += ", ISNULL(iy.ItemTypePK, ISNULL(ir.ItemTypePK, '')) As ItemType_ItemTypePK ";
                strSql += ", ISNULL(iy.Description, ISNULL(ir.Description, '')) As ItemType_Description ";
                queryCriteria.Add(" (iy.ItemTypePK =  '" + criteria.ItemType.Id + "' OR ir.ItemTypePK =  '" + criteria.ItemType.Id + "') ");
            }

            // With both catalog and category set, the filter uses both keys. With only a catalog
            // set, it uses the catalog alone. A category without a catalog is ignored. Because the
            // conditions test ca and cc, items with no catalog link are excluded even though the
            // joins are LEFT JOINs.
            if (criteria.Catalog.Id > 0 && criteria.CatalogCategory.Id > 0)
            {
                // catalogColumns begins with a comma for the same reason as the item type columns,
                // and it is added only together with the joins that define ca and cc.
                strSql += catalogColumns;
                strFrom += " LEFT JOIN ItemCatalogCategory ic ON it.ItemPK = ic.ItemFK " +
                    "LEFT JOIN CatalogCategory cc ON ic.CatalogCategoryFK = cc.CatalogCategoryPK " +
                    "LEFT JOIN Catalog ca ON cc.CatalogFK = ca.CatalogPK ";
                queryCriteria.Add(" ca.CatalogPK = " + criteria.Catalog.Id + " AND  cc.CatalogCategoryPK  = " + criteria.CatalogCategory.Id + " ");
            }
            else if (criteria.Catalog.Id > 0)
            {
                strSql += catalogColumns;
                strFrom += " LEFT JOIN  ItemCatalogCategory ic ON it.ItemPK = ic.ItemFK " +
                    "LEFT JOIN CatalogCategory cc ON ic.CatalogCategoryFK = cc.CatalogCategoryPK " +
                    "LEFT JOIN Catalog ca ON cc.CatalogFK = ca.CatalogPK ";
                queryCriteria.Add(" ca.CatalogPK = " + criteria.Catalog.Id + " ");
            }


            //
            // Customer
            //
            if (criteria.CustomerRangeFrom.Id > 0)
            {
                // Only CustomerRangeFrom is read, as an exact match on the customer key. This
                // method does not read CustomerRangeTo.
                queryCriteria.Add(" pa.PartyPK =  '" + criteria.CustomerRangeFrom.Id + "'");
            }          

            if(criteria.WorkOrderAssemblyBOMStatus.Id > 0)
            {
                // Filters on the key of the assembly's BOM status, which comes through the wb
                // join.
                queryCriteria.Add(" wb.WorkOrderAssemblyBOMStatusPK =  '" + criteria.WorkOrderAssemblyBOMStatus.Id + "'");    
            }

            // The same release filter as in FindByCondition, driven by this criteria type's own
            // option property.
            switch (criteria.WO4WorkOrderReportReleasedOptionsEnum)
            {
                case WorkOrderReleasedOptionsEnum.Released:
                    queryCriteria.Add(" wo.ReleasedDate IS NOT NULL ");
                    break;
                case WorkOrderReleasedOptionsEnum.NotYetReleased:
                    queryCriteria.Add(" wo.ReleasedDate IS NULL ");
                    break;
            }

            // A cell number of zero or less adds no cell filter.
            if (criteria.CellNumber > 0)
            {
                queryCriteria.Add(" wo.CellNumber = " + criteria.CellNumber.ToString() + " ");
            }

            // A work order status condition is always added: codes '002' or '003' when
            // IncludeProductionHold is set, otherwise '002' alone. Together with the work center
            // condition below, this keeps queryCriteria from ever being empty, so ' WHERE ' is
            // always followed by a condition.
            if (criteria.IncludeProductionHold)
            {
                queryCriteria.Add(" (ws.Code = '003' OR " + 
                                     " ws.Code  = '002')");
            }
            else
            {
                queryCriteria.Add(" ws.Code = '002'");    
            }
            
            if (criteria.Division.Id > 0)
            {
                queryCriteria.Add(" wo.DivisionFK = " + criteria.Division.Id);                
            }

            // Always added. It keeps only assembly rows that have no work center assigned.
            queryCriteria.Add(" wa.WorkCenterFK IS NULL ");

            // Joins the conditions with AND, as in FindByCondition.
            for (int ctr = 0; ctr < queryCriteria.Count; ctr++)
            {
                int counter = ctr + 1;

                if (queryCriteria[ctr] != string.Empty)
                {
                    if (queryCriteria.Count == (counter))
                    {
                        strWhere += queryCriteria[ctr];
                    }
                    else
                    {
                        strWhere += queryCriteria[ctr] + " AND ";
                    }

                }
            }

            // Statement order is select list, joins, WHERE, then the ORDER BY text from
            // SetWorkOrderBOMOrderBy, which may be empty.
            sqlSelectStatement = strSql + 
                                 strFrom +
                                 strWhere + 
                                 SetWorkOrderBOMOrderBy(criteria);

            using (SqlConnection cn = new SqlConnection(Lorrania.BusinessObjects.Utilities.Config.GetDBConnectionString()))
            {
                try
                {
                    // No parameters are attached, since every filter value was written into the
                    // text above.
                    SqlCommand cmd = new SqlCommand(sqlSelectStatement, cn);
                    SqlDataAdapter da = new SqlDataAdapter(cmd);

                    cn.Open();
                    da.Fill(ds);

                    return ds.Tables[0];
                }
                catch (Exception ex)
                {
                    // Same error handling as FindByCondition: a dialog, then an empty DataTable.
                    MessageBox.Show(ex.Message, "Error retriving data", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return new DataTable();
                }               
            }
        }

        /// <summary>
        /// Set the SELECT statement
        /// </summary>
        /// <returns></returns>
        private string SetSQLSWorkOrderBOMSelect(WorkOrderBOMReportCriteria criteria)
        {
            // Builds the select list for FindByWorkOrderBOMCondition. The criteria argument does
            // not affect the output. Besides the entity columns, it adds router, BOM status, item
            // and inventory columns, plus two computed display columns. Both display columns
            // prefer the item router's item and fall back to the assembly's item.
            WorkOrder tempWorkOrder = new WorkOrder();
            WorkOrderAssembly tempWOAssembly = new WorkOrderAssembly();
            WorkOrderTotal tempWOTotal = new WorkOrderTotal();

            string workOrderColumns =           DaoUtil<WorkOrder>.RetrieveDatabaseColumnNames(tempWorkOrder, "WorkOrder_", "wo");
            string workOrderAssemblyColumns =   DaoUtil<WorkOrderAssembly>.RetrieveDatabaseColumnNames(tempWOAssembly, "WorkOrderAssembly_", "wa");
            string workOrderTotalColumns =      DaoUtil<WorkOrderTotal>.RetrieveDatabaseColumnNames(tempWOTotal, "WorkOrderTotal_", "wt");
           
            string partyColumns =               "pa.PartyPK AS Party_PartyPK, pa.Name AS Party_Name, ";
            string statusColumns =              "ws.WorkOrderStatusPK AS WorkOrderStatus_WorkOrderStatusPK, \r\n                    ws.Description AS WorkOrderStatus_Description, ";
            string currentRouterColumns =       "rt.RouterPK as CurrentRouter_RouterPK, rt.RouterNumber as CurrentRouter_RouterNumber, \r\n                    rt.PartNumber as CurrentRouter_PartNumber, rt.Revision as CurrentRouter_Revision,";
            string itemRouterColumns =          "rt1.RouterPK as ItemRouter_RouterPK, rt1.RouterNumber as ItemRouter_RouterNumber, \r\n                    rt1.PartNumber as ItemRouter_PartNumber, rt1.Revision as ItemRouter_Revision,";
            string topLevelRouterColumns =      "rt2.RouterPK as TopLevelRouter_RouterPK, rt2.RouterNumber as TopLevelRouter_RouterNumber, \r\n                    rt2.PartNumber as TopLevelRouter_PartNumber, rt2.Revision as TopLevelRouter_Revision,";
            string workOrderBOMStatusColumn =   "wb.WorkOrderAssemblyBOMStatusPK AS WorkOrderAssemblyBOMStatus_WorkOrderAssemblyBOMStatusPK, \r\n                    wb.Code AS WorkOrderAssemblyBOMStatus_Code, wb.Description AS WorkOrderAssemblyBOMStatus_Description, ";
            string itemColumns =                "it.ItemPK AS Item_ItemPK, \r\n                    it.PartNumber AS Item_PartNumber,  \r\n                    it.Revision AS Item_Revision, \r\n                    it.Description AS Item_Description, \r\n                    it.MaximumQuantityOnHand AS Item_MaximumQuantityOnHand, \r\n                    it.MinimumQuantityOrder AS Item_MinimumQuantityOrder, \r\n                    it.ReorderPoint AS Item_ReorderPoint, ";
            string itemInventoryColumns =       "iv.ItemInventoryPK AS ItemInventory_ItemInventoryPK, \r\n                    iv.QuantityOnHand AS ItemInventory_QuantityOnHand,  \r\n                    iv.QuantityDemand AS ItemInventory_QuantityDemand, \r\n                    iv.QuantityWorkInProcess AS ItemInventory_QuantityWorkInProcess, \r\n                    iv.QuantityPull AS ItemInventory_QuantityPull, \r\n                    iv.QuantityOrdered AS ItemInventory_QuantityOrdered, \r\n                    iv.StandardCost AS ItemInventory_StandardCost, \r\n                    iv.LastCost AS ItemInventory_LastCost, \r\n                    iv.AverageCost AS ItemInventory_AverageCost, ";
            // DisplayPartNumber is the part number, a space, and the stock size. The size is 'L X
            // W' when both length and width exist, the single value when only one exists, and
            // nothing when neither exists. The router item is used whenever rt1.PartNumber is not
            // NULL. Otherwise the assembly item's number and sizes are used, and with no part
            // number at all the result is an empty string. Example: part P with length L and width
            // W gives 'P L X W'.
            string displayPartNumberColumn =    "ISNULL(rt1.PartNumber + ' ' + (ISNULL(LTRIM(CAST(ri.StockLength as varchar(20)))+ISNULL(' X ' + LTRIM(CAST(ri.StockWidth as varchar(20))), ''),ISNULL(LTRIM(CAST(ri.StockWidth as varchar(20))) ,''))), \r\n\t\t\t\t " +
                                                "ISNULL(it.PartNumber  + ' ' + ISNULL(LTRIM(CAST(it.StockLength as varchar(20)))+ISNULL(' X ' + LTRIM(CAST(it.StockWidth as varchar(20))), ''),ISNULL(LTRIM(CAST(it.StockWidth as varchar(20))) ,'')), ''))  As DisplayPartNumber";
            // Starts with a comma because the part number column before it ends without one. It
            // uses the router item's description first, then the assembly item's, then an empty
            // string.
            string displayDescriptioColumn =    ", ISNULL(ri.Description, ISNULL(it.Description, '')) As DisplayDescription ";


            // The list ends with DisplayDescription and no trailing comma. The item type and
            // catalog columns added by the caller rely on this because they start with a comma.
            return "SELECT DISTINCT " + workOrderColumns + workOrderAssemblyColumns + workOrderTotalColumns + partyColumns + partyColumns + statusColumns + currentRouterColumns +
                                       itemRouterColumns + topLevelRouterColumns + workOrderBOMStatusColumn + itemColumns + itemInventoryColumns + displayPartNumberColumn + displayDescriptioColumn;
        }

        /// <summary>
        /// Set the ORDER BY clause in the SQL statement
        /// </summary>
        /// <param name="criteria"></param>
        /// <returns></returns>
        private string SetWorkOrderBOMOrderBy(WorkOrderBOMReportCriteria criteria)
        {
            // Builds ORDER BY from up to three BOM sort options in the same way as SetOrderBy,
            // using OrderByWorkOrderBOMClause for the mapping. It returns an empty string when no
            // key remains.
            string orderByClause = " ORDER BY ";
            System.Collections.Generic.List<string> sortCriteria = new System.Collections.Generic.List<string>();

            if (criteria.WorkOrderBOMSortOptionsOneEnum != WorkOrderBOMSortOptionsEnum.None)
            {
                string tempOrderBy = OrderByWorkOrderBOMClause(criteria.WorkOrderBOMSortOptionsOneEnum, criteria);
                if (tempOrderBy != string.Empty)
                {
                    sortCriteria.Add(tempOrderBy);
                }
            }

            if (criteria.WorkOrderBOMSortOptionsTwoEnum != WorkOrderBOMSortOptionsEnum.None)
            {
                string tempOrderBy = OrderByWorkOrderBOMClause(criteria.WorkOrderBOMSortOptionsTwoEnum, criteria);
                if (tempOrderBy != string.Empty)
                {
                    sortCriteria.Add(tempOrderBy);
                }
            }

            if (criteria.WorkOrderBOMSortOptionsThreeEnum != WorkOrderBOMSortOptionsEnum.None)
            {
                string tempOrderBy = OrderByWorkOrderBOMClause(criteria.WorkOrderBOMSortOptionsThreeEnum, criteria);
                if (tempOrderBy != string.Empty)
                {
                    sortCriteria.Add(tempOrderBy);
                }
            }

            if (sortCriteria.Count == 0)
            {
                return string.Empty;
            }

            for (int ctr = 0; ctr < sortCriteria.Count; ctr++)
            {
                int counter = ctr + 1;

                if (sortCriteria.Count == (counter))
                {
                    orderByClause += sortCriteria[ctr];
                }
                else
                {
                    orderByClause += sortCriteria[ctr] + ", ";
                }
            }

            return orderByClause;
        }

        /// <summary>
        /// Function that determines the enum sort option and then builds the orderByClause accordingly.
        /// </summary>
        /// <param name="clause"></param>
        /// <param name="criteria"></param>
        /// <returns></returns>
        private string OrderByWorkOrderBOMClause(WorkOrderBOMSortOptionsEnum clause, WorkOrderBOMReportCriteria criteria)
        {
            // Maps a BOM sort option to a column. CstDockDate sorts by wo.CustomerOnDockDate.
            // Unlisted options give an empty string, which the caller skips. The criteria argument
            // is not read.
            string orderByClause = string.Empty;
            switch (clause)
            {
                case WorkOrderBOMSortOptionsEnum.DueDate:
                    orderByClause = "wo.DueDate";
                    break;
                case WorkOrderBOMSortOptionsEnum.ReleaseDate:
                    orderByClause = "wo.ReleasedDate";
                    break;
                case WorkOrderBOMSortOptionsEnum.CstDockDate:
                    orderByClause = "wo.CustomerOnDockDate";
                    break;
                case WorkOrderBOMSortOptionsEnum.PartNumber:
                    orderByClause = "wo.PartNumber";
                    break;
                case WorkOrderBOMSortOptionsEnum.Customer:
                    orderByClause = "pa.Name";
                    break;
            }

            return orderByClause;
        }

        /// <summary>
        /// Finds the work orders based on the work order workcenter criteria.
        /// </summary>
        /// <param name="criteria"></param>
        /// <returns></returns>
        public DataTable FindByWorkOrderWorkCenterCondition(WorkOrderWorkCenterLoadingSearchCriteria criteria)
        {
            // Lists released assembly operations loaded on one work center. It reaches assemblies
            // through releases (work order, release, assembly) and adds labor status, work order
            // status, totals, work center, release item and customer. The optional filters are
            // date, labor status, work order status, cell and division. The work center and
            // released-flag conditions are always added. All values are written into the SQL text.
            string sqlSelectStatement = string.Empty;
            string strSql = string.Empty;
            string strFrom = " FROM WorkOrder wo ";
            string strWhere = " WHERE ";
            List<string> queryCriteria = new List<string>();

            DataSet ds = new DataSet();
            
            strSql = SetSQLSWorkOrderWorkCenterSelect(criteria);

            strFrom += " LEFT JOIN WorkOrderRelease wr ON  wo.WorkOrderPK = wr.WorkOrderFK ";
            // Item is joined twice from the release: wri feeds the WOReleaseItem_ columns and it
            // feeds the Item_ columns. Both joins use wr.ItemFK, so they describe the same item.
            strFrom += " LEFT JOIN Item wri ON  wri.ItemPK = wr.ItemFK ";
            strFrom += " LEFT JOIN WorkOrderAssembly wa ON wr.WorkOrderReleasePK = wa.WorkOrderReleaseFK ";
            // Assemblies are joined to the release rather than directly to the work order, so only
            // assemblies of a release row appear.
            strFrom += " Left JOIN WorkOrderAssemblyLaborStatus lc ON wa.WorkOrderAssemblyLaborStatusFK = lc.WorkOrderAssemblyLaborStatusPK";
            strFrom += " LEFT JOIN WorkOrderStatus ws ON wo.WorkOrderStatusFK = ws.WorkOrderStatusPK ";
            strFrom += " LEFT JOIN WorkOrderTotal wt ON wo.WorkOrderTotalFK = wt.WorkOrderTotalPK ";
            strFrom += " LEFT JOIN WorkCenter wc ON wc.WorkCenterPK = wa.WorkCenterFK ";
            strFrom += " LEFT JOIN Item it ON wr.ItemFK = it.ItemPK ";
            strFrom += " LEFT JOIN  Party pa ON wo.CustomerFK = pa.PartyPK ";
            
            // Selects the date the range applies to. StartDate tests the assembly's
            // ScheduleStartDateAndTime, and the other two options test work order dates. The
            // bounds are yyyy-MM-dd literals with no time part.
            switch (criteria.WorkOrderWorkCenterLoadingDateOptionsEnum)
            {
                case WorkOrderWorkCenterLoadingDateOptionsEnum.DueDate:
                    queryCriteria.Add(" wo.DueDate >=  '" + criteria.DateRangeFrom.ToString("yyyy-MM-dd") + "' AND wo.DueDate <=  '" + criteria.DateRangeTo.ToString("yyyy-MM-dd") + "' ");
                    break;

                case WorkOrderWorkCenterLoadingDateOptionsEnum.ExpDate:
                    queryCriteria.Add(" wo.SchedulingExpectedStartDate >=  '" + criteria.DateRangeFrom.ToString("yyyy-MM-dd") + "' AND wo.SchedulingExpectedStartDate <=  '" + criteria.DateRangeTo.ToString("yyyy-MM-dd") + "' ");
                    break;

                case WorkOrderWorkCenterLoadingDateOptionsEnum.StartDate:
                    queryCriteria.Add(" wa.ScheduleStartDateAndTime >=  '" + criteria.DateRangeFrom.ToString("yyyy-MM-dd") + "' AND wa.ScheduleStartDateAndTime <=  '" + criteria.DateRangeTo.ToString("yyyy-MM-dd") + "' ");
                    break;
            }

            //Check and Add Status
            switch (criteria.WorkOrderWorkCenterStatusEnum)
            {
                // Maps the labor status option to lc.Code conditions. AllInProgress accepts '001'
                // or '003', OnlyStarted accepts '002', OnlyPaused accepts '004', and OnlyScheduled
                // accepts '001' or '002'. Other values add no condition. Because lc is left
                // joined, any of these conditions also removes assemblies that have no labor
                // status.
                case WorkOrderWorkCenterStatusEnum.AllInProgress:
                    queryCriteria.Add(" (lc.Code = '001' OR lc.Code = '003')");
                    break;
                case WorkOrderWorkCenterStatusEnum.OnlyStarted:
                    queryCriteria.Add(" lc.Code = '002'");
                    break;
                case WorkOrderWorkCenterStatusEnum.OnlyPaused:
                    queryCriteria.Add(" lc.Code = '004'");
                    break;
                case WorkOrderWorkCenterStatusEnum.OnlyScheduled:
                    queryCriteria.Add(" (lc.Code = '001' OR lc.Code = '002')");
                    break;
            }

            // A selected status whose code is '001' adds no filter. Any other selected status (Id
            // greater than zero) filters on the work order's status key, written as a quoted
            // literal.
            if(criteria.WorkOrderStatus.Id > 0  &&  criteria.WorkOrderStatus.Code != "001")
            {
                queryCriteria.Add(" wo.WorkOrderStatusFK =  '" + criteria.WorkOrderStatus.Id + "'");
            }

            if (criteria.CellNumber > 0)
            {
                queryCriteria.Add(" wo.CellNumber = " + criteria.CellNumber.ToString() + " ");
            }

            if (criteria.Division.Id > 0)
            {
                queryCriteria.Add(" wo.DivisionFK = " + criteria.Division.Id);
            }

            // Always added, so the result is limited to the single work center in
            // criteria.WorkCenter, whose Id must be set. This condition also removes release rows
            // that have no assembly. Together with the next line, it keeps the WHERE list
            // non-empty.
            queryCriteria.Add(" wa.WorkCenterFK = " + criteria.WorkCenter.Id);
            // Always added. Only release rows flagged Released = 1 are loaded.
            queryCriteria.Add(" wr.Released = 1 ");


            // Joins the conditions with AND, as in the other finders.
            for (int ctr = 0; ctr < queryCriteria.Count; ctr++)
            {
                int counter = ctr + 1;

                if (queryCriteria[ctr] != string.Empty)
                {
                    if (queryCriteria.Count == (counter))
                    {
                        strWhere += queryCriteria[ctr];
                    }
                    else
                    {
                        strWhere += queryCriteria[ctr] + " AND ";
                    }

                }
            }

            sqlSelectStatement = strSql + 
                                 strFrom + 
                                 strWhere + 
                                 SetWorkOrderWorkCenterOrderBy(criteria);

            using (SqlConnection cn = new SqlConnection(Lorrania.BusinessObjects.Utilities.Config.GetDBConnectionString()))
            {
                try
                {
                    // No parameters are attached. Every value is already in the SQL text.
                    SqlCommand cmd = new SqlCommand(sqlSelectStatement, cn);
                    SqlDataAdapter da = new SqlDataAdapter(cmd);

                    cn.Open();
                    da.Fill(ds);

                    return ds.Tables[0];
                }
                catch (Exception ex)
                {
                    // On failure the error is shown in a dialog and an empty DataTable is
                    // returned, as in the other finders.
                    MessageBox.Show(ex.Message, "Error retriving data", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return new DataTable();
                }
            }
        }

        /// <summary>
        /// Set the SELECT statement
        /// </summary>
        /// <returns></returns>
        private string SetSQLSWorkOrderWorkCenterSelect(WorkOrderWorkCenterLoadingSearchCriteria criteria)
        {
            // Builds the select list for the work center report. It combines five entity column
            // sets from DaoUtil, the party, status, labor status, item and release item columns,
            // and a computed WorkOrderAssembly_HoursLeft. The criteria argument is not read.
            WorkOrder tempWorkOrder = new WorkOrder();
            WorkOrderAssembly tempWOAssembly = new WorkOrderAssembly();
            WorkOrderRelease tempWorkOrderRelease = new WorkOrderRelease();
            WorkOrderTotal tempWOTotal = new WorkOrderTotal();
            WorkCenter tempWorkCenter = new WorkCenter();

            string workOrderColumns =                   DaoUtil<WorkOrder>.RetrieveDatabaseColumnNames(tempWorkOrder, "WorkOrder_", "wo");
            string workOrderAssemblyColumns =           DaoUtil<WorkOrderAssembly>.RetrieveDatabaseColumnNames(tempWOAssembly, "WorkOrderAssembly_", "wa");
            string workOrderReleaseColumns =            DaoUtil<WorkOrderRelease>.RetrieveDatabaseColumnNames(tempWorkOrderRelease, "WorkOrderRelease_", "wr");
            string workOrderTotalColumns =              DaoUtil<WorkOrderTotal>.RetrieveDatabaseColumnNames(tempWOTotal, "WorkOrderTotal_", "wt");
            string workCenterColumns =                  DaoUtil<WorkCenter>.RetrieveDatabaseColumnNames(tempWorkCenter, "WorkCenter_", "wc");
            string partyColumns =                       "pa.PartyPK AS Party_PartyPK, pa.Name AS Party_Name, ";
            string statusColumns =                      "ws.WorkOrderStatusPK AS WorkOrderStatus_WorkOrderStatusPK, \r\n                    ws.Description AS WorkOrderStatus_Description, ";
            string laborStatusColumns =                 "lc.WorkOrderAssemblyLaborStatusPK AS WorkOrderAssemblyLaborStatus_WorkOrderAssemblyLaborStatusPK, \r\n                    lc.Description AS WorkOrderAssemblyLaborStatus_Description, ";
            string itemColumns =                        "it.ItemPK AS Item_ItemPK, \r\n                    it.PartNumber AS Item_PartNumber,  \r\n                    it.Revision AS Item_Revision, \r\n                    it.Description AS Item_Description, \r\n                    it.MaximumQuantityOnHand AS Item_MaximumQuantityOnHand, \r\n                    it.MinimumQuantityOrder AS Item_MinimumQuantityOrder, \r\n                    it.ReorderPoint AS Item_ReorderPoint,  ";
            string woReleaseItemColumns =               "wri.ItemPK AS WOReleaseItem_ItemPK, \r\n                    wri.PartNumber AS WOReleaseItem_PartNumber,  \r\n                    wri.Revision AS WOReleaseItem_Revision, \r\n                    wri.Description AS WOReleaseItem_Description, \r\n                    wri.MaximumQuantityOnHand AS WOReleaseItem_MaximumQuantityOnHand, \r\n                    wri.MinimumQuantityOrder AS WOReleaseItem_MinimumQuantityOrder, \r\n                    wri.ReorderPoint AS WOReleaseItem_ReorderPoint,  ";
            // Estimated minus actual assembly hours, with NULLs treated as 0 and negative results
            // clamped to 0. For example, 10 estimated and 4 actual give 6, while 4 estimated and
            // 10 actual give 0. This is the last fragment and has no trailing comma.
            string hoursLeftColumns =                   "CASE WHEN ((ISNULL(wa.TotalEstimatedHours,0) - ISNULL(wa.TotalActualHours,0) > 0))\r\n" +
                                                        "\t\t\t\t\t\tTHEN ISNULL(wa.TotalEstimatedHours,0) - ISNULL(wa.TotalActualHours,0)\r\n" +
                                                        "\t\t\t\t\t\tELSE 0 END as WorkOrderAssembly_HoursLeft";

            return "SELECT DISTINCT " + workOrderColumns + workOrderAssemblyColumns + workOrderReleaseColumns + workOrderTotalColumns + workCenterColumns + partyColumns + partyColumns + statusColumns + laborStatusColumns + itemColumns + woReleaseItemColumns + hoursLeftColumns;
        }

        /// <summary>
        /// Set the ORDER BY clause in the SQL statement
        /// </summary>
        /// <param name="criteria"></param>
        /// <returns></returns>
        private string SetWorkOrderWorkCenterOrderBy(WorkOrderWorkCenterLoadingSearchCriteria criteria)
        {
            // The sort options are nullable here. A key is used only when it has a value other
            // than None and maps to a non-empty column. Joining and the empty result follow
            // SetOrderBy.
            string orderByClause = " ORDER BY ";           
            List<string> sortCriteria = new List<string>();

            if (criteria.WorkOrderWorkCenterSortOptionsEnumOne.HasValue && criteria.WorkOrderWorkCenterSortOptionsEnumOne.Value != WorkOrderWorkCenterSortOptionsEnum.None)
            {
                string tempOrderBy = OrderByWorkOrderWorkCenterClause(criteria.WorkOrderWorkCenterSortOptionsEnumOne.Value, criteria);
                if (tempOrderBy != string.Empty)
                {
                    sortCriteria.Add(tempOrderBy);
                }
            }

            if (criteria.WorkOrderWorkCenterSortOptionsEnumTwo.HasValue && criteria.WorkOrderWorkCenterSortOptionsEnumTwo.Value != WorkOrderWorkCenterSortOptionsEnum.None)
            {
                string tempOrderBy = OrderByWorkOrderWorkCenterClause(criteria.WorkOrderWorkCenterSortOptionsEnumTwo.Value, criteria);
                if (tempOrderBy != string.Empty)
                {
                    sortCriteria.Add(tempOrderBy);
                }
            }

            if (criteria.WorkOrderWorkCenterSortOptionsEnumThree.HasValue && criteria.WorkOrderWorkCenterSortOptionsEnumThree.Value != WorkOrderWorkCenterSortOptionsEnum.None)
            {
                string tempOrderBy = OrderByWorkOrderWorkCenterClause(criteria.WorkOrderWorkCenterSortOptionsEnumThree.Value, criteria);
                if (tempOrderBy != string.Empty)
                {
                    sortCriteria.Add(tempOrderBy);
                }
            }

            if (sortCriteria.Count == 0)
            {
                return string.Empty;
            }

            for (int ctr = 0; ctr < sortCriteria.Count; ctr++)
            {
                int counter = ctr + 1;

                if (sortCriteria.Count == (counter))
                {
                    orderByClause += sortCriteria[ctr];
                }
                else
                {
                    orderByClause += sortCriteria[ctr] + ", ";
                }
            }

            return orderByClause;
        }

        /// <summary>
        /// Function that determines the enum sort option and then builds the orderByClause accordingly.
        /// </summary>
        /// <param name="clause"></param>
        /// <param name="criteria"></param>
        /// <returns></returns>
        private string OrderByWorkOrderWorkCenterClause(WorkOrderWorkCenterSortOptionsEnum clause, WorkOrderWorkCenterLoadingSearchCriteria criteria)
        {
            // Maps a work center sort option to a column. EstSchedStart, EstSchedEnd, ActFinish
            // and None map to an empty string, so the caller drops them and they do not change the
            // order. HoursLeft sorts by wt.HoursLeft, not by the computed
            // WorkOrderAssembly_HoursLeft column.
            string orderByClause = string.Empty;
            switch (clause)
            {
                case WorkOrderWorkCenterSortOptionsEnum.Customer:
                    orderByClause = "pa.Name";
                    break;
                case WorkOrderWorkCenterSortOptionsEnum.PartNumber:
                    orderByClause = "it.PartNumber";
                    break;
                case WorkOrderWorkCenterSortOptionsEnum.DueDate:
                    // This sort uses the release's due date, while the DueDate filter in
                    // FindByWorkOrderWorkCenterCondition tests wo.DueDate.
                    orderByClause = "wr.DueDate";
                    break;
                case WorkOrderWorkCenterSortOptionsEnum.HoursLeft:
                    orderByClause = "wt.HoursLeft";
                    break;
                case WorkOrderWorkCenterSortOptionsEnum.None:
                    orderByClause = string.Empty;
                    break;
                case WorkOrderWorkCenterSortOptionsEnum.ExpDate:
                    orderByClause = "wo.SchedulingExpectedStartDate";
                    break;
                case WorkOrderWorkCenterSortOptionsEnum.CellName:
                    orderByClause = "wo.CellNumber";
                    break;
                case WorkOrderWorkCenterSortOptionsEnum.ActHrs:
                    orderByClause = "wt.TotalActualHours";
                    break;
                case WorkOrderWorkCenterSortOptionsEnum.EstHours:
                    // EstHours sorts by the work order totals, not by the per-assembly estimate.
                    orderByClause = "wt.TotalEstimatedHours";             
                    break;
                 case WorkOrderWorkCenterSortOptionsEnum.Priority:
                    orderByClause = "wo.Priority";
                    break;
                 case WorkOrderWorkCenterSortOptionsEnum.EstSchedStart:
                    orderByClause = "";
                    break;
                 case WorkOrderWorkCenterSortOptionsEnum.EstSchedEnd:
                    orderByClause = "";
                    break;
                 case WorkOrderWorkCenterSortOptionsEnum.ActStart:
                    orderByClause = "wo.StartDate";
                    break;
                 case WorkOrderWorkCenterSortOptionsEnum.ActFinish:
                    orderByClause = "";
                    break;
            }

            return orderByClause;
        }
                
        /// <summary>
        /// Finds the work orders based on the Global Scheduling Condition.
        /// </summary>
        /// <param name="criteria"></param>
        /// <returns></returns>
        public DataTable GlobalSchedulingCondition(GlobalSchedulingSearchCriteria criteria)
        {
            // Selects released work orders for scheduling. wo.ReleasedDate IS NOT NULL is always
            // added, so the WHERE list is never empty. The optional filters are customer group or
            // name range, cell, part number, due and production date ranges, item class, division
            // and two schedule flags. Part number and item class values are sent as parameters,
            // and the rest are written into the text.
            string sqlSelectStatement = string.Empty;
            string strSql = string.Empty;
            string strFrom = " FROM WorkOrder wo ";
            string strWhere = " WHERE ";
            List<string> queryCriteria = new List<string>();
            List<SqlParameter> parameters = new List<SqlParameter>();

            DataSet ds = new DataSet();
            strSql = SetGlobalSchedulingSelect();

            // Releases are left joined with no item-matching condition, so a work order with
            // several release rows can appear once for each distinct release.
            strFrom += " LEFT OUTER JOIN WorkOrderRelease wr ON wr.WorkOrderFK = wo.WorkOrderPK ";
            strFrom += " LEFT OUTER JOIN WorkOrderTotal wt ON wo.WorkOrderTotalFK = wt.WorkOrderTotalPK ";
            strFrom += " LEFT OUTER JOIN Item it ON wo.ItemFK = it.ItemPK ";
            strFrom += " LEFT OUTER JOIN ItemInventory ii ON it.ItemInventoryFK = ii.ItemInventoryPK ";
            // The pa alias is chosen as in FindByCondition: the item's owning party for group
            // searches, and the work order's customer otherwise.
            if (criteria.SearchByCustomerGroup)
            {
                strFrom += " LEFT JOIN  Party pa ON it.PartyFK = pa.PartyPK LEFT JOIN PartyCustomerGroup pc ON pa.PartyPK = pc.PartyFK LEFT JOIN CustomerGroup cg ON pc.CustomerGroupFK = cg.CustomerGroupPK ";
            }

            if (criteria.SearchByCustomerRange)
            {
                strFrom += " LEFT JOIN  Party pa ON wo.CustomerFK = pa.PartyPK ";
            }

            if (!criteria.SearchByCustomerGroup && !criteria.SearchByCustomerRange)
            {
                strFrom += " LEFT JOIN  Party pa ON wo.CustomerFK = pa.PartyPK ";
            }

            // Relies on the cg alias, which is joined only when SearchByCustomerGroup is set.
            if (criteria.CustomerGroup.Id > 0)
            {
                queryCriteria.Add(" cg.CustomerGroupPK = " + criteria.CustomerGroup.Id);
            }

            // Matches the customer by name: exact with only From set, an inclusive range with both
            // set, and the party must be flagged as a customer. Apostrophes are doubled so the
            // names stay inside their quoted literals.
            if (criteria.CustomerRangeFrom.Id > 0)
            {
                string tempCustomerNameFrom = criteria.CustomerRangeFrom.Name;
                tempCustomerNameFrom = tempCustomerNameFrom.Replace("'", "''");

                if (criteria.CustomerRangeTo.Id > 0)
                {
                    string tempCustomerNameTo = criteria.CustomerRangeTo.Name;
                    tempCustomerNameTo = tempCustomerNameTo.Replace("'", "''");

                    queryCriteria.Add(" pa.Name >=  '" + tempCustomerNameFrom + "' AND pa.Name <=  '" + tempCustomerNameTo + "' AND pa.Customer = 1 ");
                }
                else
                {
                    queryCriteria.Add(" pa.Name =  '" + tempCustomerNameFrom + "' AND pa.Customer = 1 ");
                }
            }

            // Always added. Only work orders with a release date are scheduled, and queryCriteria
            // always holds at least this entry.
            queryCriteria.Add(" wo.ReleasedDate IS NOT NULL ");

            if (criteria.CellNumber > 0)
            {
                queryCriteria.Add(" wo.CellNumber = " + criteria.CellNumber.ToString() + " ");
            }

            // Applies the same part number rules as FindByCondition: an inclusive range, an exact
            // match, or a prefix match through LIKE with '%'.
            if (criteria.ItemRangeFrom != string.Empty)
            {
                parameters.Add(new SqlParameter("@ItemRangeFrom", criteria.ItemRangeFrom ?? string.Empty));
                if (criteria.ItemRangeTo != string.Empty)
                {
                    parameters.Add(new SqlParameter("@ItemRangeTo", criteria.ItemRangeTo ?? string.Empty));
                    queryCriteria.Add(" it.PartNumber >= @ItemRangeFrom AND it.PartNumber <= @ItemRangeTo ");
                }
                else
                {
                    if (criteria.ExactMatch)
                    {
                        queryCriteria.Add(" it.PartNumber = @ItemRangeFrom ");
                    }
                    else
                    {
                        queryCriteria.Add(" it.PartNumber like @ItemRangeFrom + '%' ");
                    }
                }
            }

            // A set DueDateRangeFrom turns this filter on. DueDateRangeTo must then also have a
            // value, because .Value is read. This code runs before the try block, so a missing To
            // throws to the caller. Both bounds are inclusive date-only literals.
            if (criteria.DueDateRangeFrom != null)
            {
                queryCriteria.Add(" wo.DueDate >=  '" + criteria.DueDateRangeFrom.Value.ToString("yyyy-MM-dd") + "' AND wo.DueDate <=  '" + criteria.DueDateRangeTo.Value.ToString("yyyy-MM-dd") + "' ");
            }

            if (criteria.ProductionDateRangeFrom != null)
            {
                // The production range filters wo.ReleasedToManufacturingDate and has the same
                // rule: ProductionDateRangeTo must have a value whenever ProductionDateRangeFrom
                // does.
                queryCriteria.Add(" wo.ReleasedToManufacturingDate >=  '" + criteria.ProductionDateRangeFrom.Value.ToString("yyyy-MM-dd") + "' AND wo.ReleasedToManufacturingDate <=  '" + criteria.ProductionDateRangeTo.Value.ToString("yyyy-MM-dd") + "' ");
            }

            if (criteria.ItemClassRangeFrom.Id > 0)
            {
                // ItemClass is joined only for this filter. Unlike FindByCondition, no ItemClass
                // column is added to the select list and no sort option uses ia.
                strFrom += " LEFT JOIN  ItemClass ia ON it.ItemClassFK = ia.ItemClassPK ";
                parameters.Add(new SqlParameter("@ItemClassRangeFrom", criteria.ItemClassRangeFrom.Name ?? string.Empty));
                if (criteria.ItemClassRangeTo.Id > 0)
                {
                    parameters.Add(new SqlParameter("@ItemClassRangeTo", criteria.ItemClassRangeTo.Name ?? string.Empty));
                    queryCriteria.Add(" ia.Name >=  @ItemClassRangeFrom AND ia.Name <=  @ItemClassRangeTo ");
                }
                else
                {
                    queryCriteria.Add(" ia.Name =  @ItemClassRangeFrom ");
                }
            }
           
            if (criteria.Division.Id > 0)
            {
                queryCriteria.Add(" wo.DivisionFK = " + criteria.Division.Id);
            }

            // When set, each flag keeps only work orders whose column of the same name is 0. When
            // clear, the column is not tested.
            if (criteria.DoNotShowThoseSayingDoNotSchedule)
            {
                queryCriteria.Add(" wo.DoNotShowThoseSayingDoNotSchedule = 0");
            }

            if (criteria.DoNotShowThoseWithFixedSchedules)
            {
                queryCriteria.Add(" wo.DoNotShowThoseWithFixedSchedules = 0");
            }

            // Joins the conditions with AND. Because the released-date condition is always
            // present, the result never ends with a bare ' WHERE '.
            for (int ctr = 0; ctr < queryCriteria.Count; ctr++)
            {
                int counter = ctr + 1;

                if (queryCriteria[ctr] != string.Empty)
                {
                    if (queryCriteria.Count == (counter))
                    {
                        strWhere += queryCriteria[ctr];
                    }
                    else
                    {
                        strWhere += queryCriteria[ctr] + " AND ";
                    }
                }
            }

            sqlSelectStatement = strSql +
                                 strFrom +
                                 strWhere + 
                                 SetGlobalSchedulingOrderBy(criteria);

            using (SqlConnection cn = new SqlConnection(Lorrania.BusinessObjects.Utilities.Config.GetDBConnectionString()))
            {
                try
                {
                    SqlCommand cmd = new SqlCommand(sqlSelectStatement, cn);
                    // Attaches the part number and item class parameters whose names appear in the
                    // conditions above.
                    cmd.Parameters.AddRange(parameters.ToArray());
                    SqlDataAdapter da = new SqlDataAdapter(cmd);

                    cn.Open();
                    da.Fill(ds);

                    return ds.Tables[0];
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Error retriving data", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return new DataTable();
                }
            }
        }

        /// <summary>
        /// Set the SELECT statement
        /// </summary>
        /// <returns></returns>
        private string SetGlobalSchedulingSelect()
        {
            // Builds the select list for GlobalSchedulingCondition from the WorkOrder,
            // WorkOrderTotal and ItemInventory column sets, a computed day difference, and the
            // party, release and item columns. itemColumns comes last and has no trailing comma.
            WorkOrder tempWorkOrder = new WorkOrder();            
            WorkOrderTotal tempWOTotal = new WorkOrderTotal();
            ItemInventory tempItemInventory = new ItemInventory();

            string workOrderColumns = DaoUtil<WorkOrder>.RetrieveDatabaseColumnNames(tempWorkOrder, "WorkOrder_", "wo");
            // WorkOrder_Days converts both datetimes to int day numbers and subtracts them. An
            // estimated completion three days after the due date gives 3, one day before it gives
            // -1, and a NULL date gives NULL. The trailing comma lets the next fragment follow
            // directly.
            string debtDaysColumn = "CONVERT(int, wo.EstimatedCompletionDate) - CONVERT(int, wo.DueDate) AS WorkOrder_Days, ";
            string workOrderTotalColumns = DaoUtil<WorkOrderTotal>.RetrieveDatabaseColumnNames(tempWOTotal, "WorkOrderTotal_", "wt");
            string itemInventoryColumns = DaoUtil<ItemInventory>.RetrieveDatabaseColumnNames(tempItemInventory, "ItemInventory_", "ii");
            string partyColumns = "pa.PartyPK AS Party_PartyPK, pa.Name AS Party_Name, ";
            string workOrderReleaseColumns = "wr.WorkOrderReleasePK AS WorkOrderRelease_WorkOrderReleasePK, wr.MaterialDescription AS WorkOrderRelease_MaterialDescription, ";
            string itemColumns = "it.ItemPK AS Item_ItemPK, \r\n                    it.PartNumber AS Item_PartNumber,  \r\n                    it.Revision AS Item_Revision, \r\n                    it.Description AS Item_Description, \r\n                    it.MaximumQuantityOnHand AS Item_MaximumQuantityOnHand, \r\n                    it.MinimumQuantityOrder AS Item_MinimumQuantityOrder, \r\n                    it.ReorderPoint AS Item_ReorderPoint";

            return "SELECT DISTINCT " + workOrderColumns + debtDaysColumn + workOrderTotalColumns + itemInventoryColumns + partyColumns + partyColumns + workOrderReleaseColumns + itemColumns;
        }

        /// <summary>
        /// Set the ORDER BY clause in the SQL statement
        /// </summary>
        /// <param name="criteria"></param>
        /// <returns></returns>
        private string SetGlobalSchedulingOrderBy(GlobalSchedulingSearchCriteria criteria)
        {
            // Builds ORDER BY from up to three scheduling sort options in the same way as
            // SetOrderBy. The mapping helper here takes only the sort option.
            string orderByClause = " ORDER BY ";
            List<string> sortCriteria = new List<string>();

            if (criteria.ProSchedulingSortOptionsOneEnum != ProSchedulingSortOptionsEnum.None)
            {
                string tempOrderBy = GlobalSchedulingOrderByClause(criteria.ProSchedulingSortOptionsOneEnum);
                if (tempOrderBy != string.Empty)
                {
                    sortCriteria.Add(tempOrderBy);
                }
            }

            if (criteria.ProSchedulingSortOptionsTwoEnum != ProSchedulingSortOptionsEnum.None)
            {
                string tempOrderBy = GlobalSchedulingOrderByClause(criteria.ProSchedulingSortOptionsTwoEnum);
                if (tempOrderBy != string.Empty)
                {
                    sortCriteria.Add(tempOrderBy);
                }
            }

            if (criteria.ProSchedulingSortOptionsThreeEnum != ProSchedulingSortOptionsEnum.None)
            {
                string tempOrderBy = GlobalSchedulingOrderByClause(criteria.ProSchedulingSortOptionsThreeEnum);
                if (tempOrderBy != string.Empty)
                {
                    sortCriteria.Add(tempOrderBy);
                }
            }

            if (sortCriteria.Count == 0)
            {
                return string.Empty;
            }

            for (int ctr = 0; ctr < sortCriteria.Count; ctr++)
            {
                int counter = ctr + 1;

                if (sortCriteria.Count == (counter))
                {
                    orderByClause += sortCriteria[ctr];
                }
                else
                {
                    orderByClause += sortCriteria[ctr] + ", ";
                }
            }

            return orderByClause;
        }

        /// <summary>
        /// Function that determines the enum sort option and then builds the orderByClause accordingly.
        /// </summary>
        /// <param name="enumSortOptions"></param>
        /// <returns></returns>
        private string GlobalSchedulingOrderByClause(ProSchedulingSortOptionsEnum enumSortOptions)
        {
            // Sort keys are inserted verbatim, so a key can carry its own direction, as
            // HoursLeftDescending does with DESC. Other keys sort ascending by default. DebtDays
            // repeats the WorkOrder_Days expression instead of using the alias. Both HoursLeft
            // options sort on wt.TotalEstimatedHours. Unlisted options return an empty string,
            // which the caller skips.
            string orderByClause = string.Empty;
            switch (enumSortOptions)
            {
                case ProSchedulingSortOptionsEnum.DebtDays:
                    orderByClause = "CONVERT(int, wo.EstimatedCompletionDate) - CONVERT(int, wo.DueDate)";
                    break;
                case ProSchedulingSortOptionsEnum.DueDate:
                    orderByClause = "wo.DueDate";
                    break;
                case ProSchedulingSortOptionsEnum.HoursLeft:
                    orderByClause = "wt.TotalEstimatedHours";
                    break;
                case ProSchedulingSortOptionsEnum.HoursLeftDescending:
                    orderByClause = "wt.TotalEstimatedHours DESC";
                    break;
                case ProSchedulingSortOptionsEnum.Priority:
                    orderByClause = "wo.Priority";
                    break;
            }

            return orderByClause;
        }
        #endregion Methods
    }
}

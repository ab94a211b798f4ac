/*
 * Builds and runs a plain SQL query listing sales order line lots with their order line, sales
 * order, customer party, item, inventory, item number and router data. FindBySalesOrderLine
 * assembles the joins and a WHERE clause from the criteria flags, then prepends the column list
 * from SetSQLSSelect. It fills a DataSet over a new SqlConnection. On any error it shows a message
 * box and returns an empty DataTable, so callers get either the result table or an empty one.
 */
using System;
using System.Linq.Expressions;
using LinqKit;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.QueryParameters;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using Lorrania.BusinessObjects.Utilities;

namespace Lorrania.Persistence.Query.DaoImpl
{
    /// <summary>
    /// This is the MRPQueryDao Data Access Object Implementation.
    /// <para>This object utilizes the SalesOrderLineLot object as the base class for the MRP implementation</para>
    /// </summary>
    public class MRPQueryDao : BaseDao<MRP>, Query.Dao.IMRPQueryDao
    {
        #region constructors

        /// <summary>
        /// Class constructor
        /// </summary>
        public MRPQueryDao() 
        {

        }

        #endregion constructors

        #region methods

        /// <summary>
        /// This method returns a DataTable with the search criteria passed to it.
        /// </summary>
        /// <param name="criteria"></param>
        /// <returns></returns>
        public DataTable FindBySalesOrderLine(MRPMainSearchCriteria criteria)
        {
            string strSQL = string.Empty;
            string strSelect = string.Empty;
            string strFrom = " FROM SalesOrderLineLot st ";
            // Status 003 is always included. The parenthesis opened here closes after the optional
            // status ORs, so the later AND filters apply to the whole status group.
            string strWhere = " WHERE  (st.SalesOrderLineLotStatusFK = 003 ";

            // Create dataset
            DataSet ds = new DataSet();
            strSelect = SetSQLSSelect();

            #region tables to select
            strFrom += " INNER JOIN SalesOrderLine sl ON sl.SalesOrderLinePK = st.SalesOrderLineFK ";
            strFrom += " INNER JOIN SalesOrder so ON so.SalesOrderPK = sl.SalesOrderFK ";
            strFrom += " INNER JOIN Party pa ON pa.PartyPK = so.CustomerFK ";
            strFrom += " INNER JOIN Item it ON it.ItemPK = sl.ItemFK ";
            strFrom += " INNER JOIN ItemInventory ii ON it.ItemInventoryFK = ii.ItemInventoryPK ";
            // Item number and router use LEFT JOINs, so items without them still appear with null
            // columns. An item with several routers yields one row per router, since DISTINCT only
            // merges rows that match in every column.
            strFrom += " LEFT JOIN ItemNumber ib ON it.ItemNumberFK = ib.ItemNumberPK ";
            strFrom += " LEFT JOIN Router rt ON it.ItemPK = rt.ItemFK ";
            #endregion tables to select

            #region sales order line lot status

            // With both display flags on, the status clause becomes status 3 OR 1 OR 2.
            if (criteria.DisplayForecastOrders)
            {
                strWhere += " OR st.SalesOrderLineLotStatusFK = " + 1.ToString();
            }
            if (criteria.DisplayPlannedOrders)
            {
                strWhere += " OR st.SalesOrderLineLotStatusFK = " + 2.ToString();
            }
            strWhere += ")";

            #endregion sales order line lot status

            #region RMA or no RMA

            // An order line counts as RMA when its RMANumber is not null.
            if (criteria.DoNotDisplayRMAOrders)
            {
                strWhere += " AND sl.RMANumber IS NULL";
            }

            #endregion RMA or no RMA

            #region work orders

            // The two work order flags are independent. If both are set, the conditions contradict
            // each other and no rows are returned.
            if (criteria.ExcludeAllWorkOrders)
            {
                strWhere += " AND st.WorkOrderNumber IS NULL";
            }
            if (criteria.IncludeWorkOrdersOnly)
            {
                strWhere += " AND st.WorkOrderNumber IS NOT NULL";
            }

            #endregion work orders

            // The column list ends without a comma and strFrom and strWhere start with a space, so
            // the three parts join without extra separators.
            strSQL = strSelect + strFrom + strWhere;

            using (SqlConnection sqlCon = new SqlConnection(Config.GetDBConnectionString()))
            {
                SqlCommand sqlComm = new SqlCommand(strSQL, sqlCon);
                SqlDataAdapter dataAdapter = new SqlDataAdapter(sqlComm);
                try
                {
                    sqlCon.Open();
                    dataAdapter.Fill(ds);
                    // Fill places the single SELECT result into the first table of the DataSet.
                    return ds.Tables[0];
                }
                catch (Exception exc)
                {
                    // Any exception, including a failed open, is shown to the user and replaced by
                    // an empty table with no columns, so callers never see the exception.
                    MessageBox.Show(exc.Message, "Error retriving data", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return new DataTable();
                }
            }
        }

        /// <summary>
        /// This method sets the QSL SELECT commands for the FindBySalesOrderLine method
        /// </summary>
        /// <returns></returns>
        internal string SetSQLSSelect()
        {
            // Each column is aliased as Table_Column so names stay unique across the joined
            // tables. The embedded line breaks are only whitespace inside the SQL.
            string strItemInventory = "ii.QuantityOnHand AS ItemInventory_QuantityOnHand, ii.QuantityReserved AS ItemInventory_QuantityReserved,\r\n" +
                                        "                                        ii.QuantityDemand AS ItemInventory_QuantityDemand, ii.QuantityWorkInProcess AS ItemInventory_QuantityWorkInProcess, ";

            string strItem = "it.ItemPK AS Item_ItemPK, it.StockLength AS Item_StockLength, it.StockWidth AS Item_StockWidth,";

            string strItemNumber = "ib.Name AS ItemNumber_ItemName, ";

            string strParty = "pa.Name AS Party_Name, ";

            string strRouter = "rt.RouterPK AS Router_RouterPK, rt.RouterNumber AS Router_RouterNumber, rt.ProductDays AS Router_ProductDays, ";

            string strSalesOrder = "so.SalesOrderPK AS SalesOrder_SalesOrderPK, so.SalesOrderNumber AS SalesOrder_SalesOrderNumber, ";

            string strSalesOrderLine = "sl.SalesOrderLinePK AS SalesOrderLine_SalesOrderLinePK, sl.JobNumber AS SalesOrderLine_JobNumber,\r\n" +
                                         "                                         sl.PartNumber AS SalesOrderLine_PartNumber, sl.Revision AS SalesOrderLine_Revision,\r\n" +
                                         "                                         sl.QuantityOrdered AS SalesOrderLine_QuantityOrdered, sl.LineReferenceNumber AS SalesOrderLine_LineReferenceNumber, \r\n" +
                                         "                                         sl.QuantityShipped AS SalesOrderLine_QuantityShipped, ";

            string strSalesOrderLineLot = "st.SalesOrderLineLotPK AS SalesOrderLineLot_SalesOrderLineLotPK, st.DueDate AS SalesOrderLineLot_DueDate, \r\n" +
                                            "                                            st.ExpectedReleaseDate AS SalesOrderLineLot_ExpectedReleaseDate, st.QuantityDue AS SalesOrderLineLot_QuantityDue,  \r\n" +
                                            "                                            st.QuantityShipped AS SalesOrderLineLot_QuantityShipped, st.QuantityToPull AS SalesOrderLineLot_QuantityToPull, \r\n" +
                                            "                                            st.QuantityToFabricate AS SalesOrderLineLot_QuantityToFabricate,  st.WorkOrderNumber AS SalesOrderLineLot_WorkOrderNumber";

            // Every fragment but the last ends with a comma, so new fragments must keep that
            // pattern. DISTINCT removes rows that are identical across all selected columns.
            return "SELECT DISTINCT " + strItemInventory + strItem + strItemNumber + strParty + strRouter + strSalesOrder + strSalesOrderLine + strSalesOrderLineLot;
        }

        #endregion methods
    }
}

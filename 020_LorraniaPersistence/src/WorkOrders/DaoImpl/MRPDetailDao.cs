/*
 * Reads, checks, deletes and filters MRP detail rows through LINQ to SQL and LINQ to Objects. The
 * constructor builds LoadOptions through SetupLoadOptions(null), and both read methods apply it,
 * so by default every association is fetched eagerly with each row. Each database method opens its
 * own data context and disposes it before returning; reads turn object tracking off, so the
 * entities come back detached. QueryResutls does not touch the database: it narrows a list the
 * caller already holds. Any association it filters on must therefore have been loaded when that
 * list was read.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.WorkOrders.Dao;
using System.Linq;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Persistence.QueryParameters;

namespace Lorrania.Persistence.WorkOrders.DaoImpl
{
    /// <summary>
    /// DAO object for the class MRPDetail
    /// </summary>
    public class MRPDetailDao : BaseDao<MRPDetail>, IMRPDetailDao
    {
        /// <summary>
        /// Compiled once and shared by all instances through the static field; it selects every row
        /// whose MRPFK equals the given id, and the trailing Select returns each row unchanged.
        /// </summary>
        private static Func<LorraniaDataContext, int, IQueryable<MRPDetail>> compiledQueryFindByMRPId =
        CompiledQuery.Compile(
        (LorraniaDataContext dataContext2, int mrpId2) =>
        dataContext2.MRPDetails.Where(mrpDetails1 => mrpDetails1.MRPFK == mrpId2).Select(mrpDetails => mrpDetails));

        public MRPDetailDao()
        {
            // Null takes the default branch of SetupLoadOptions, so all nine associations are
            // eagerly loaded on every read this instance makes.
            LoadOptions = SetupLoadOptions(null);
        }

        /// <summary>
        /// Configures loading behaviour for the DataContext instance which in turn
        /// controls to which extent associations to other entity classes will be
        /// loaded with every query. By default <b>all</b> associations are loaded.
        /// </summary>        
        /// <returns>DataLoadOptions object, validated to contain topLevel and all sub-levels specified.</returns>
        public System.Data.Linq.DataLoadOptions SetupLoadOptions(MRPDetailDataLoadOptions loadOptions)
        {
            DataLoadOptions dlo = new DataLoadOptions();

            if (loadOptions != null)
            {

                // Each flag adds one LoadWith; with all flags false the result preloads nothing.
                // Reads turn tracking off and dispose the context, so an association left out here
                // stays unloaded on the returned rows.
                if (loadOptions.ItemLoadWithMRPDetail)
                {
                    dlo.LoadWith<MRPDetail>(activityLog1 => activityLog1.Item);
                }
                if (loadOptions.MRPLoadWithMRPDetail)
                {
                    dlo.LoadWith<MRPDetail>(activityLog1 => activityLog1.MRP);
                }
                if (loadOptions.ParentRouterLoadWithMRPDetail)
                {
                    dlo.LoadWith<MRPDetail>(activityLog1 => activityLog1.Router);
                }
                if (loadOptions.RouterLoadWithMRPDetail)
                {
                    dlo.LoadWith<MRPDetail>(activityLog1 => activityLog1.Router1);
                }
                if (loadOptions.SalesOrderLoadWithMRPDetail)
                {
                    dlo.LoadWith<MRPDetail>(activityLog1 => activityLog1.SalesOrder);
                }
                if (loadOptions.SalesOrderLineLoadWithMRPDetail)
                {
                    dlo.LoadWith<MRPDetail>(activityLog1 => activityLog1.SalesOrderLine);
                }
                if (loadOptions.SalesOrderLineLotLoadWithMRPDetail)
                {
                    dlo.LoadWith<MRPDetail>(activityLog1 => activityLog1.SalesOrderLineLot);
                }
                if (loadOptions.WorkOrderLoadWithMRPDetail)
                {
                    dlo.LoadWith<MRPDetail>(activityLog1 => activityLog1.WorkOrder);
                }
                if (loadOptions.WorkOrderReleaseLoadWithMRPDetail)
                {
                    dlo.LoadWith<MRPDetail>(activityLog1 => activityLog1.WorkOrderRelease);
                }
     
            }
            else
            {
                //if loadOptions is null, set up default loadOptions:
                dlo.LoadWith<MRPDetail>(activityLog1 => activityLog1.Item);
                dlo.LoadWith<MRPDetail>(activityLog1 => activityLog1.MRP);
                // Router and Router1 are two separate associations on MRPDetail and are both
                // loaded.
                dlo.LoadWith<MRPDetail>(activityLog1 => activityLog1.Router);
                dlo.LoadWith<MRPDetail>(activityLog1 => activityLog1.Router1);
                dlo.LoadWith<MRPDetail>(activityLog1 => activityLog1.SalesOrder);
                dlo.LoadWith<MRPDetail>(activityLog1 => activityLog1.SalesOrderLine);
                dlo.LoadWith<MRPDetail>(activityLog1 => activityLog1.SalesOrderLineLot);
                dlo.LoadWith<MRPDetail>(activityLog1 => activityLog1.WorkOrder);
                dlo.LoadWith<MRPDetail>(activityLog1 => activityLog1.WorkOrderRelease);
            }
            
            return dlo;
        }

        public List<MRPDetail> FindByMRPId(int mrpId)
        {
            List<MRPDetail> result = null;
            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                // LINQ to SQL rejects changes to tracking and LoadOptions once the context has run
                // a query, so both must be set here, before the compiled query executes.
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;
                // ToList runs the query while the context is still open; a deferred IQueryable
                // returned past the using block would fail against the disposed context.
                result = compiledQueryFindByMRPId(dataContext, mrpId).ToList<MRPDetail>();
            }
            return result;
        }

        public bool FindByMRPId1(int mrpId)
        {
            MRPDetail result = null;
            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;
                // FirstOrDefault stops at the first matching row, so the method returns true when
                // at least one detail exists for the MRP and false when none do.
                result = compiledQueryFindByMRPId(dataContext, mrpId).FirstOrDefault();
            }
            return (result != null);
        }

        public void DeleteAllByMRPID(int mrpId)
        {
            String sQuery = "DELETE MRPDetail \r\n" +
                              "                              WHERE MRPFK = {0}";
           

            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                // ExecuteCommand sends {0} as a SQL parameter carrying mrpId and runs at once with
                // no SubmitChanges; every row for that MRP is removed.
                dataContext.ExecuteCommand(sQuery, mrpId);
            }   
        }

        public List<MRPDetail> QueryResutls (MRPMainSearchCriteria mrpMainSearchCriteria, List<MRPDetail> mrpDetailList)
        {
            List<MRPDetail> result = null;
            // The filters below run in memory over the caller's list, so each predicate is
            // evaluated per object rather than translated to SQL.
            IQueryable<MRPDetail> query = mrpDetailList.AsQueryable<MRPDetail>();

            // Both date filters include their bounds; an enum value matching neither case leaves
            // the dates unfiltered.
            switch (mrpMainSearchCriteria.MRPDateOptionsEnum)
            {
                case WorkOrderDictionary.MRPDateOptionsEnum.PART_DUE_DATE:
                    query = query.Where(q => q.PartDueDate >= mrpMainSearchCriteria.FromDate && q.PartDueDate <= mrpMainSearchCriteria.ToDate);
                    break;
                case WorkOrderDictionary.MRPDateOptionsEnum.PART_START_DATE:
                    query = query.Where(q => q.PartStartDate >= mrpMainSearchCriteria.FromDate && q.PartStartDate <= mrpMainSearchCriteria.ToDate);
                    break;
            }

            //if true keep the items with QuantityNeeded greater than zero
            if (mrpMainSearchCriteria.QuantityNeededGTZero)
            {
                query = query.Where(q => q.QuantityNeeded > 0m);
            }


            if (mrpMainSearchCriteria.DoNotDisplayWhenQtyOnHandGTQtyAllocated)
            {
                // Keeps rows whose need exceeds the reserved amount; for example, needed 10 with
                // 10 reserved is dropped, needed 10 with 4 reserved is kept.
                query = query.Where(q => q.QuantityNeeded > q.QuantityReserved);
            }

            
            // Exactly one lot-status filter applies, and rows with no lot always pass.
            // Forecast-only and planned-only win first. Otherwise IncludeForecast alone keeps
            // forecast and sales lots, DisplayPlannedOrders alone keeps sales and suggested lots,
            // both keep all three, and neither keeps sales lots only.
            if (mrpMainSearchCriteria.DisplayForecastItemsOnly)
            {
                query = query.Where((q => q.SalesOrderLineLot == null || q.SalesOrderLineLot.SalesOrderLineLotStatusFK == (int)ForecastLotStatusEnum.FORECAST_LOT));

            }
            else if (mrpMainSearchCriteria.DisplayPlannedItemsOnly)
            {
                query = query.Where((q => q.SalesOrderLineLot == null || q.SalesOrderLineLot.SalesOrderLineLotStatusFK == (int)ForecastLotStatusEnum.SUGGESTED_ORDER_LINE_LOT));
            }
            else if (mrpMainSearchCriteria.IncludeForecast && !mrpMainSearchCriteria.DisplayPlannedOrders)
            {
                query = query.Where((q => q.SalesOrderLineLot == null || q.SalesOrderLineLot.SalesOrderLineLotStatusFK == (int)ForecastLotStatusEnum.FORECAST_LOT ||
                                                                                        q.SalesOrderLineLot.SalesOrderLineLotStatusFK == (int)ForecastLotStatusEnum.SALES_ORDER_LINE_LOT));
            }
            else if (!mrpMainSearchCriteria.IncludeForecast && mrpMainSearchCriteria.DisplayPlannedOrders)
            {
                query = query.Where((q => q.SalesOrderLineLot == null || q.SalesOrderLineLot.SalesOrderLineLotStatusFK == (int)ForecastLotStatusEnum.SALES_ORDER_LINE_LOT ||
                                                                                        q.SalesOrderLineLot.SalesOrderLineLotStatusFK == (int)ForecastLotStatusEnum.SUGGESTED_ORDER_LINE_LOT));
            }
            else if (mrpMainSearchCriteria.IncludeForecast && mrpMainSearchCriteria.DisplayPlannedOrders)
            {
                query = query.Where((q => q.SalesOrderLineLot == null || q.SalesOrderLineLot.SalesOrderLineLotStatusFK == (int)ForecastLotStatusEnum.FORECAST_LOT ||
                                                                                        q.SalesOrderLineLot.SalesOrderLineLotStatusFK == (int)ForecastLotStatusEnum.SUGGESTED_ORDER_LINE_LOT ||
                                                                                        q.SalesOrderLineLot.SalesOrderLineLotStatusFK == (int)ForecastLotStatusEnum.SALES_ORDER_LINE_LOT));
            }
            else
            {
                query = query.Where((q => q.SalesOrderLineLot == null || q.SalesOrderLineLot.SalesOrderLineLotStatusFK == (int)ForecastLotStatusEnum.SALES_ORDER_LINE_LOT));
            }

            if (mrpMainSearchCriteria.ExpediterIntegerUpDown != null)
            {
                // Zero or a negative value means no expediter filter; the comparison below is
                // against the nullable value itself.
                if (mrpMainSearchCriteria.ExpediterIntegerUpDown.Value > 0)
                {
                    query = query.Where((q => q.SalesOrderLine != null && q.SalesOrderLine.Expeditor == mrpMainSearchCriteria.ExpediterIntegerUpDown));
                }
            }          

            if (mrpMainSearchCriteria.SingleJobNumber != string.Empty)
            {
                // Convert.ToInt32 is evaluated per row when ToList enumerates, so non-numeric text
                // throws FormatException there. A null string passes the check above and converts
                // to 0.
                query = query.Where((q => q.SalesOrderLine != null && q.SalesOrderLine.JobNumber == Convert.ToInt32(mrpMainSearchCriteria.SingleJobNumber)));
            }            
            if (mrpMainSearchCriteria.SingleCustomer != null)
            {
                // Matches the line's CustomerFK against the Id of the chosen customer; lines
                // without a sales order line are dropped.
                query = query.Where((q => q.SalesOrderLine != null && q.SalesOrderLine.CustomerFK == mrpMainSearchCriteria.SingleCustomer.Id));
            }         
            if (mrpMainSearchCriteria.SinglePONumber != string.Empty) //sales order po number, not sales order line po number
            {
                query = query.Where((q => q.SalesOrder != null && q.SalesOrder.PurchaseOrderNumber == mrpMainSearchCriteria.SinglePONumber));
            }

            if (mrpMainSearchCriteria.PartNumber != string.Empty)
            {
                // String equality here is in memory, so the part number must match exactly,
                // including case.
                query = query.Where((q => q.PartNumber == mrpMainSearchCriteria.PartNumber));
            }

            if (mrpMainSearchCriteria.ItemClass != null)
            {
                // The predicate reads q.Item directly, so each row in the list needs its Item
                // association loaded.
                query = query.Where((q => q.Item.ItemClassFK == mrpMainSearchCriteria.ItemClass.Id));
            }

            // Each OrderBy replaces the previous ordering as the primary key, but the sort is
            // stable. The final order is therefore by PartNumber, then PartStartDate, then
            // JobNumber; two rows with the same part number come out in start-date order.
            result = query.OrderBy(r => r.JobNumber).OrderBy(r => r.PartStartDate).OrderBy(r => r.PartNumber).ToList<MRPDetail>();

            return result;
        }
    }
}

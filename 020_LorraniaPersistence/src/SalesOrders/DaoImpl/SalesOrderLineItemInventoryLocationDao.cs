/*
 * Reads sales-order line inventory location rows through LINQ to SQL, either filtered by sales
 * order or by sales order line, or summed into a reserved quantity for one item. The two lookups
 * keep their compiled queries in static properties shared by every instance, compiling them on
 * first use, and CompileFunction warms them up by running each lookup once. Every query opens its
 * own data context with object tracking off and this instance's LoadOptions, then disposes it
 * before returning, so callers get detached entities. The constructor's load options eager-load
 * all related entities.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using Lorrania.BusinessObjects;
using System.Data.Linq;
using Lorrania.Persistence.SalesOrders.Dao;
using System.Collections.Generic;
using Lorrania.BusinessObjects.LoadOptions;

namespace Lorrania.Persistence.SalesOrders.DaoImpl
{
    public class SalesOrderLineItemInventoryLocationDao : BaseDao<SalesOrderLineItemInventoryLocation>, ISalesOrderLineItemInventoryLocationDao
    {
        /// <summary>
        /// Null until the first FindBySalesOrderId call compiles and stores the query; later calls
        /// on any instance reuse it.
        /// </summary>
        public static Func<LorraniaDataContext, int?, IQueryable<SalesOrderLineItemInventoryLocation>> FindBySalesOrderIdCompiledQuery { get; set; }
        public static Func<LorraniaDataContext, int?, IQueryable<SalesOrderLineItemInventoryLocation>> FindBySalesOrderLineIdCompiledQuery { get; set; }


        public SalesOrderLineItemInventoryLocationDao()
        {
            // A null argument selects the branch that eager-loads all four associations.
            LoadOptions = SetupLoadOptions(null);
        }

        public override void CompileFunction(string functionName)
        {
            // A name already in the list is skipped, so each lookup is warmed at most once per
            // list.
            String foundFunctionName = CompiledFunctionNameList.Where(functionName1 => functionName1 == functionName).FirstOrDefault();
            if (foundFunctionName == null)
            {
                if (functionName == "FindBySalesOrderId")
                {
                    // The -1 id only triggers compilation; the query still runs against the
                    // database and its result is discarded.
                    this.FindBySalesOrderId(-1);
                    CompiledFunctionNameList.Add(functionName);
                    return;
                }
                if (functionName == "FindBySalesOrderLineId")
                {
                    FindBySalesOrderLineId(-1);
                    CompiledFunctionNameList.Add(functionName);
                    return;
                }
                // Names not handled here go to the base class, and this method does not add them
                // to the list itself.
                base.CompileFunction(functionName);
            }

        }

        /// <summary>
        /// Builds a new DataLoadOptions on each call, with one LoadWith per set flag when options
        /// are given.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(SalesOrderLineItemInventoryLocationDataLoadOptions loadOptions)
        {
            var loadOpt = new DataLoadOptions();
            if (loadOptions != null)
            {
                if (loadOptions.ItemInventoryLocationLoadWithSalesOrderLineItemInventoryLocation)
                {
                    loadOpt.LoadWith<SalesOrderLineItemInventoryLocation>(salesOrderLineItemInventoryLocation1 => salesOrderLineItemInventoryLocation1.ItemInventoryLocation);
                }
                if (loadOptions.SalesOrderStatusLoadWithSalesOrderLineItemInventoryLocation)
                {
                    loadOpt.LoadWith<SalesOrderLineItemInventoryLocation>(salesOrderLineItemInventoryLocation1 => salesOrderLineItemInventoryLocation1.SalesOrderStatus);
                }
				if (loadOptions.ItemLoadWithSalesOrderLineItemInventoryLocation)
					loadOpt.LoadWith<SalesOrderLineItemInventoryLocation>(salesOrderLineItemInventoryLocation1 => salesOrderLineItemInventoryLocation1.Item);

				// This rule applies to Item entities, so it only has an effect when Items are
				// loaded as well, for example through the previous flag.
				if (loadOptions.ItemInventoryLoadWithItem)
					loadOpt.LoadWith<Item>(item1 => item1.ItemInventory);
            }
            else
            {
                loadOpt.LoadWith<SalesOrderLineItemInventoryLocation>(salesOrderLineItemInventoryLocation1 => salesOrderLineItemInventoryLocation1.ItemInventoryLocation);

                loadOpt.LoadWith<SalesOrderLineItemInventoryLocation>(salesOrderLineItemInventoryLocation1 => salesOrderLineItemInventoryLocation1.SalesOrderStatus);

				loadOpt.LoadWith<SalesOrderLineItemInventoryLocation>(salesOrderLineItemInventoryLocation1 => salesOrderLineItemInventoryLocation1.Item);

				loadOpt.LoadWith<Item>(item1 => item1.ItemInventory);
			}

            return loadOpt;
        }

        public List<SalesOrderLineItemInventoryLocation> FindBySalesOrderId(int id)
        {
            List<SalesOrderLineItemInventoryLocation> result = null;
            if (FindBySalesOrderIdCompiledQuery == null)
            {
                FindBySalesOrderIdCompiledQuery = CompiledQuery.Compile<LorraniaDataContext, int?, IQueryable<SalesOrderLineItemInventoryLocation>>(
                    (dataContext1, id1) => dataContext1.SalesOrderLineItemInventoryLocations
                        .Where(salesOrderLineItemInventoryLocation1 => salesOrderLineItemInventoryLocation1.SalesOrderLineFK != null
                            && dataContext1.SalesOrderLines
                                .Where(salesOrderLine1 => salesOrderLine1.SalesOrderFK == id1)
                                .Select(salesOrderLine => salesOrderLine.SalesOrderLinePK)
                                .Distinct()
                                .Contains((int)salesOrderLineItemInventoryLocation1.SalesOrderLineFK))
                        .Select(salesOrderLineItemInventoryLocation => salesOrderLineItemInventoryLocation));
            }
            var context = new LorraniaDataContext();
            try
            {
                // With tracking off the entities are read-only for this context; LoadOptions has
                // to be set before the context runs its first query.
                context.ObjectTrackingEnabled = false;
                context.LoadOptions = LoadOptions;
                // ToList materializes the rows before the finally block disposes the context,
                // after which the query could no longer be enumerated.
                result = FindBySalesOrderIdCompiledQuery(context, id).ToList();
            }
            finally
            {
                if (context != null)
                {
                    context.Dispose();
                }
            }
            return result;
        }

        public List<SalesOrderLineItemInventoryLocation> FindBySalesOrderLineId(int id)
        {
            List<SalesOrderLineItemInventoryLocation> result = null;
            if (FindBySalesOrderLineIdCompiledQuery == null)
            {
                // The nullable key is compared with the id directly, so rows with no line never
                // match.
                FindBySalesOrderLineIdCompiledQuery = CompiledQuery.Compile<LorraniaDataContext, int?, IQueryable<SalesOrderLineItemInventoryLocation>>(
                    (dataContext1, id1) => dataContext1.SalesOrderLineItemInventoryLocations
                        .Where(salesOrderLineItemInventoryLocation1 => salesOrderLineItemInventoryLocation1.SalesOrderLineFK == id1)
                        .Select(salesOrderLineItemInventoryLocation => salesOrderLineItemInventoryLocation));
            }
            var context = new LorraniaDataContext();
            try
            {
                context.ObjectTrackingEnabled = false;
                context.LoadOptions = LoadOptions;
                result = FindBySalesOrderLineIdCompiledQuery(context, id).ToList();
            }
            finally
            {
                if (context != null)
                {
                    context.Dispose();
                }
            }
            return result;
        }

        public decimal FindReservedQuantity(int itemId, SalesOrderStatus status)
        {
            decimal result = 0;
            var context = new LorraniaDataContext();
            try
            {
                context.ObjectTrackingEnabled = false;
                context.LoadOptions = LoadOptions;
                try
                {
                    // Sums Quantity over the item's rows whose status differs from the given one;
                    // with no matching rows SQL SUM yields null, which ?? turns into 0. Rows of
                    // 2.5 and 4 in other statuses give 6.5.
                    result = context.SalesOrderLineItemInventoryLocations.Where(salesOrderLineItemInventoryLocation => (salesOrderLineItemInventoryLocation.ItemFK == itemId) && (salesOrderLineItemInventoryLocation.SalesOrderStatusFK != status.Id)).Select(salesOrderLineItemInventoryLocation => salesOrderLineItemInventoryLocation).Sum(salesOrderLine => salesOrderLine.Quantity) ?? 0;
                }
                catch
                {
                    // Rethrowing keeps the original stack trace, and the outer finally still
                    // disposes the context.
                    throw;
                }
            }
            finally
            {
                if (context != null)
                {
                    context.Dispose();
                }
            }
            return result;
        }
    }
}

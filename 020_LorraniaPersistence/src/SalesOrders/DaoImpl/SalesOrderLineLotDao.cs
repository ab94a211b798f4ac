/*
 * Reads sales order line lots from the database through LINQ to SQL and returns them as detached
 * lists. Every finder follows the same path: it opens a new data context, turns off object
 * tracking, sets the eager-load options, runs its query, copies the results into a list and
 * disposes the context in a finally block. Three finders compile their queries on first use and
 * cache them in static properties, so all instances share them. CompileFunction lets callers build
 * those queries ahead of time, and SetupLoadOptions turns option flags into the eager loads each
 * finder needs.
 */
#pragma warning disable 1591

namespace Lorrania.Persistence.SalesOrders.DaoImpl
{
	using System;
	using System.Collections.Generic;
	using System.Data.Linq;
	using System.Linq;
	using System.Linq.Expressions;
	using Lorrania.BusinessObjects;
	using Lorrania.Persistence.SalesOrders.Dao;

    public partial class SalesOrderLineLotDao : BaseDao<SalesOrderLineLot>, ISalesOrderLineLotDao
    {
        #region Constructors
        public SalesOrderLineLotDao()
        {
            // A null argument makes SetupLoadOptions load only each lot's status, so finders that
            // use this instance LoadOptions get status but not the sales order line.
            this.LoadOptions = this.SetupLoadOptions(null);
        }
        #endregion // Constructors
        
        /// <summary>
        /// A name already in CompiledFunctionNameList does nothing, so repeated calls compile at
        /// most once. A known name is compiled by calling its finder with an id of -1, which also
        /// runs the query once. Any other name is passed to the base class.
        /// </summary>
        public override void CompileFunction(string functionName)
        {
           string matchingFunctionName = this.CompiledFunctionNameList
               .Where(functionName1 => functionName1 == functionName).FirstOrDefault();
            if (matchingFunctionName == null)
            {
                if (functionName == "FindBySalesOrderId")
                {
                    // One call compiles both order-id queries and their load options, whatever
                    // includeClosed is set to.
                    this.FindBySalesOrderId(-1, true);
                    this.CompiledFunctionNameList.Add(functionName);
                }
                else if (functionName == "FindBySalesOrderLineId")
                {
                    this.FindBySalesOrderLineId(-1);
                    this.CompiledFunctionNameList.Add(functionName);
                }
                else
                {
                    base.CompileFunction(functionName);
                }
            }
        }

        /// <summary>
        /// With null, only SalesOrderLineLotStatus is loaded eagerly. With options, only the
        /// flagged relations are loaded, so status is dropped unless its flag is set. For example,
        /// the order-id finder sets the line and item flags, which loads each lot's SalesOrderLine
        /// and that line's Item but not the status. ItemLoadWithSalesOrderLine only has an effect
        /// on SalesOrderLine rows.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(BusinessObjects.LoadOptions.SalesOrderLineLotDataLoadOptions loadOptions)
        {
            var options = new DataLoadOptions();
            if (loadOptions != null)
            {
                if (loadOptions.SalesOrderLineLotStatusLoadWithSalesOrderLineLot == true)
                {
                    options.LoadWith<SalesOrderLineLot>(salesOrderLineLot1 => salesOrderLineLot1.SalesOrderLineLotStatus);
                }
                if (loadOptions.SalesOrderLineLoadWithSalesOrderLineLot == true)
                {
                    options.LoadWith<SalesOrderLineLot>(salesOrderLineLot1 => salesOrderLineLot1.SalesOrderLine);
                }
                if (loadOptions.ItemLoadWithSalesOrderLine == true)
                {
                    options.LoadWith<SalesOrderLine>(salesOrderLine1 => salesOrderLine1.Item);
                }
            }
            else
            {
                options.LoadWith<SalesOrderLineLot>(salesOrderLineLot1 => salesOrderLineLot1.SalesOrderLineLotStatus);
            }
            return options;
        }

        /// <summary>
        /// Used when includeClosed is false: it leaves out lots whose status code is 005 or 004.
        /// </summary>
        public static Func<LorraniaDataContext, int?, IQueryable<SalesOrderLineLot>> FindBySalesOrderIdCompiledQuery { get; set; }

        /// <summary>
        /// Used when includeClosed is true: it leaves out only lots whose status code is 005.
        /// </summary>
        public static Func<LorraniaDataContext, int?, IQueryable<SalesOrderLineLot>> FindBySalesOrderIdIncludeClosedCompiledQuery { get; set; }

        public static DataLoadOptions FindBySaleOrderIdLoadOptions { get; set; }

        /// <summary>
        /// Serialises the first-use setup in FindBySalesOrderId so only one thread builds the
        /// cached queries and options.
        /// </summary>
        private static readonly object FindBySalesOrderIdLock = new object();

        public List<SalesOrderLineLot> FindBySalesOrderId(int id, bool includeClosed)
        {
            List<SalesOrderLineLot> salesOrderLineLots = null;

            // The lock covers only the following if statement. The null check on one query stands
            // in for all three statics, because they are assigned together inside it. The database
            // work below runs outside the lock.
            lock (FindBySalesOrderIdLock)
            if (FindBySalesOrderIdIncludeClosedCompiledQuery == null)
            {                
                FindBySalesOrderIdIncludeClosedCompiledQuery = CompiledQuery.Compile(
                    (LorraniaDataContext dataContext1, int? id1) => dataContext1.SalesOrderLineLots
                        .Where(salesOrderLineLot1 => (salesOrderLineLot1.SalesOrderLine.SalesOrderFK == id1) 
                                                     && (salesOrderLineLot1.SalesOrderLineLotStatus.Code != "005"))
                        .Select(salesOrderLineLot => salesOrderLineLot));

                FindBySalesOrderIdCompiledQuery = CompiledQuery.Compile(
                    (LorraniaDataContext dataContext1, int? id1) => dataContext1.SalesOrderLineLots
                        .Where(salesOrderLineLot1 => (salesOrderLineLot1.SalesOrderLine.SalesOrderFK == id1) 
                                                     && ((salesOrderLineLot1.SalesOrderLineLotStatus.Code != "005")
                                                     && (salesOrderLineLot1.SalesOrderLineLotStatus.Code != "004")))
                        .Select(salesOrderLineLot => salesOrderLineLot));

                var optionsLotFindBySaleOrder = new BusinessObjects.LoadOptions.SalesOrderLineLotDataLoadOptions();
                optionsLotFindBySaleOrder.SalesOrderLineLoadWithSalesOrderLineLot = true;
                optionsLotFindBySaleOrder.ItemLoadWithSalesOrderLine = true;
                FindBySaleOrderIdLoadOptions = SetupLoadOptions(optionsLotFindBySaleOrder);
            }

            // Each call uses its own context, so the result entities stay detached. Because
            // tracking is off, changes to them are not saved through this context.
            LorraniaDataContext dc = new LorraniaDataContext();
            try
            {
                dc.ObjectTrackingEnabled = false;

                // Load options must be on the context before the query runs, or the related
                // SalesOrderLine and Item rows are not loaded with the lots.
                dc.LoadOptions = FindBySaleOrderIdLoadOptions;
                // Only the branch that leaves out 004 lots sorts its results. The includeClosed
                // branch returns rows in the order the query produces them.
                if (includeClosed == true)
                {
                    salesOrderLineLots = FindBySalesOrderIdIncludeClosedCompiledQuery(dc, id).ToList<SalesOrderLineLot>();
                }
                else
                {
                    salesOrderLineLots = FindBySalesOrderIdCompiledQuery(dc, id).OrderBy(r => r.DueDate).OrderBy(r => r.SalesOrderLine.LineReferenceNumber).ToList<SalesOrderLineLot>();                    
                }
                
            }
            finally
            {
                // Runs even if the query throws, so the connection is released on every path.
                if (dc != null) dc.Dispose();
            }

            return salesOrderLineLots;
        }

        public static Func<LorraniaDataContext, int?, IQueryable<SalesOrderLineLot>> FindBySalesOrderLineIdCompiledQuery { get; set; }

        public List<SalesOrderLineLot> FindBySalesOrderLineId(int id)
        {
            List<SalesOrderLineLot> salesOrderLineLots = null;
            // This cache has no lock. Two threads arriving together may each compile, and the last
            // assignment is the one kept.
            if (FindBySalesOrderLineIdCompiledQuery == null)
            {
                FindBySalesOrderLineIdCompiledQuery = CompiledQuery.Compile(
                    (LorraniaDataContext dataContext1, int? id1) => dataContext1.SalesOrderLineLots
                        .Where(salesOrderLineLot1 => (salesOrderLineLot1.SalesOrderLineFK == id1) && (salesOrderLineLot1.SalesOrderLineLotStatus.Code != "005"))
                        .Select(salesOrderLineLot => salesOrderLineLot));
            }

            LorraniaDataContext dc = new LorraniaDataContext();
            try
            {
                dc.ObjectTrackingEnabled = false;

                // Uses the instance options set in the constructor, so each lot's status is loaded
                // but not its sales order line.
                dc.LoadOptions = LoadOptions;
                salesOrderLineLots = FindBySalesOrderLineIdCompiledQuery(dc, id).ToList<SalesOrderLineLot>();
            }
            finally
            {
                if (dc != null) dc.Dispose();
            }

            return salesOrderLineLots;
        }
                
        /// <summary>
        /// The item query keeps only lots whose status code is exactly 003 and matches on the item
        /// of the lot's sales order line.
        /// </summary>
        public static Func<LorraniaDataContext, int?, IQueryable<SalesOrderLineLot>> FindByItemQuery { get; set;}

        public static DataLoadOptions FindByItemLoadOptions { get; set; }

        public List<SalesOrderLineLot> FindByItem(int itemId)
        {
            List<SalesOrderLineLot> salesOrderLineLots = null;
            // The null check on the query also gates FindByItemLoadOptions, which is assigned in
            // the same block.
            if (FindByItemQuery == null)
            {
                FindByItemQuery = CompiledQuery.Compile(
                    (LorraniaDataContext dataContext1, int? itemId1) => dataContext1.SalesOrderLineLots
                        .Where(salesOrderLineLot1 => (salesOrderLineLot1.SalesOrderLine.ItemFK == itemId1)
                                                     && (salesOrderLineLot1.SalesOrderLineLotStatus.Code == "003"))
                        .Select(salesOrderLineLot => salesOrderLineLot));

                var optionsLotFindBySaleOrder = new BusinessObjects.LoadOptions.SalesOrderLineLotDataLoadOptions();
                optionsLotFindBySaleOrder.SalesOrderLineLoadWithSalesOrderLineLot = true;
                // Only the SalesOrderLine flag is set, so lots come back with their line but
                // without status or Item.
                FindByItemLoadOptions = SetupLoadOptions(optionsLotFindBySaleOrder);
            }

            LorraniaDataContext dc = new LorraniaDataContext();
            try
            {
                dc.ObjectTrackingEnabled = false;

                dc.LoadOptions = FindByItemLoadOptions;
                // Sorted by DueDate ascending after the query returns.
                salesOrderLineLots = FindByItemQuery(dc, itemId).OrderBy(f => f.DueDate).ToList<SalesOrderLineLot>();
            }
            finally
            {
                if (dc != null) dc.Dispose();
            }

            return salesOrderLineLots;
        }

        /// <summary>
        /// Built and translated on each call rather than compiled. It returns 0 when no lot matches
        /// the line id and status code.
        /// </summary>
        public int CountBySalesOrderLineIdAndStatusCode(int id, string code)
        {
            var sum = 0;

            LorraniaDataContext dc = new LorraniaDataContext();
            try
            {
                dc.ObjectTrackingEnabled = false;

                dc.LoadOptions = LoadOptions;                
                // Count runs as a single database query, so the lots themselves are never loaded.
                sum = dc.SalesOrderLineLots.Where(salesOrderLineLot1 => salesOrderLineLot1.SalesOrderLineFK == id && salesOrderLineLot1.SalesOrderLineLotStatus.Code == code).Select(salesOrderLineLot => salesOrderLineLot).Count();
            }
            finally
            {
                if (dc != null) dc.Dispose();
            }

            return sum;
        }

        /// <summary>
        /// Both bounds are exclusive: a lot whose chosen date equals start or end exactly is left
        /// out. The dateType value picks which date column is compared.
        /// </summary>
        public List<SalesOrderLineLot> FindByDateRange(DateTime start, DateTime end, BusinessObjects.Enums.DateTypeEnum dateType)
        {
            List<SalesOrderLineLot> salesOrderLineLots = null;
            LorraniaDataContext dc = new LorraniaDataContext();

            try
            {
                dc.ObjectTrackingEnabled = false;

                dc.LoadOptions = LoadOptions;

                switch (dateType)
                {
                    case BusinessObjects.Enums.DateTypeEnum.DueDate:
                    {
                        salesOrderLineLots = dc.SalesOrderLineLots.Where(salesOrderLineLot1 => salesOrderLineLot1.DueDate > start && salesOrderLineLot1.DueDate < end).Select(salesOrderLineLot => salesOrderLineLot).ToList();
                        break;
                    }
                    case BusinessObjects.Enums.DateTypeEnum.PromiseDate:
                    {
                        salesOrderLineLots = dc.SalesOrderLineLots.Where(salesOrderLineLot1 => salesOrderLineLot1.PromiseDate > start && salesOrderLineLot1.PromiseDate < end).Select(salesOrderLineLot => salesOrderLineLot).ToList();
                        break;
                    }
                    case BusinessObjects.Enums.DateTypeEnum.OriginalDueDate:
                    {
                        salesOrderLineLots = dc.SalesOrderLineLots.Where(salesOrderLineLot1 => salesOrderLineLot1.OriginalDueDate > start && salesOrderLineLot1.OriginalDueDate < end).Select(salesOrderLineLot => salesOrderLineLot).ToList();
                        break;
                    }
                    case BusinessObjects.Enums.DateTypeEnum.ExpectedReleaseDate:
                    {
                        salesOrderLineLots = dc.SalesOrderLineLots.Where(salesOrderLineLot1 => salesOrderLineLot1.ExpectedReleaseDate > start && salesOrderLineLot1.ExpectedReleaseDate < end).Select(salesOrderLineLot => salesOrderLineLot).ToList();
                        break;
                    }
                    case BusinessObjects.Enums.DateTypeEnum.ReleaseDate:
                    {
                        salesOrderLineLots = dc.SalesOrderLineLots.Where(salesOrderLineLot1 => salesOrderLineLot1.ReleaseDate > start && salesOrderLineLot1.ReleaseDate < end).Select(salesOrderLineLot => salesOrderLineLot).ToList();
                        break;
                    }
                    // Any dateType without a case returns an empty list rather than null, so
                    // callers can enumerate the result without a null check.
                    default:
                    {
                        salesOrderLineLots = new List<SalesOrderLineLot>();
                        break;
                    }
                }
                
            }
            finally
            {
                if (dc != null) dc.Dispose();
            }

            return salesOrderLineLots;
        }
    }
}    
#pragma warning restore 1591

/*
 * Reads sales order lines from the database through LINQ to SQL, as read-only snapshots, each
 * finder opening and disposing its own data context. Which related rows are fetched with each line
 * is set by a DataLoadOptions object built in SetupLoadOptions, which the constructor fills with a
 * default graph and most finders apply to their context. Several finders compile their query once
 * into a static property shared by every instance, and CompileFunction can force that compilation
 * ahead of use. Each finder sends any exception to HandleException and then returns its initial
 * value: null for lists and single lines, zero for the open amount.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Transactions;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.SalesOrders.Dao;

using LinqKit;

#endregion Using Directives

namespace Lorrania.Persistence.SalesOrders.DaoImpl
{

    /// <summary>
    /// This class holds the business logic for accessing and managing the items in And Enumerates the <see cref="SalesOrderLine"/> in the database.
    /// </summary>
    public class SalesOrderLineDao : BaseDao<SalesOrderLine>, ISalesOrderLineDao
    {        
        #region Constructors
 
        /// <summary>
        /// Constructor: sets up the default load options.
        /// </summary>
        public SalesOrderLineDao()
        {
            // Passing null selects the fixed default graph: Item with ItemInventory and ItemType,
            // both unit of measure sets, account, party, the four Address tax links, quote, the
            // three certifications, line item type and status. Kits are not in it.
            LoadOptions = SetupLoadOptions(null);
        }

        #endregion Constructors    

        /// <summary>
        /// Warms up a named finder at most once per name. For the two finders handled here it runs
        /// the finder with -1, which compiles and stores the static query as a side effect, then
        /// records the name. Any other name, including FindByDatesAndItemId and FindForPickList,
        /// goes to the base class.
        /// </summary>
        public override void CompileFunction(string functionName)
        {
            // Null means the name has not been warmed up yet. A name already in the list makes the
            // whole method a no-op.
            string functionName1 = (from 
                                     f in CompiledFunctionNameList
                                    where 
                                     f == functionName
                                    select
                                     f).FirstOrDefault();

            if (functionName1 == null)
            {
                if (functionName == "FindBySalesOrderId")
                {
                    // This runs a real query for SalesOrderFK -1. Its result is thrown away, since
                    // only the compiled query it leaves behind is wanted.
                    FindBySalesOrderId(-1);
                    CompiledFunctionNameList.Add(functionName);
                }
                else if (functionName == "FindByJobNumber")
                {
                    // Same warm-up for the job number query. Any line with JobNumber -1, or null
                    // if there is none, is discarded.
                    FindByJobNumber(-1);
                    CompiledFunctionNameList.Add(functionName);
                }
                else
                    base.CompileFunction(functionName);
            }
            
        }

        #region Utilities

        /// <summary>
        /// <para>Creates the Data load options to load complete object graph, 
        /// this method populates all the properties in the data load option parameter.</para>
        /// </summary>
        /// <param name="loadOptions"></param>
        /// <returns></returns>
        public DataLoadOptions SetupLoadOptions(SalesOrderLineDataLoadOption loadOptions)
        {
            // A fresh options object is built on every call. Each flag below adds one LoadWith,
            // and unset flags add nothing, so an options object with no flags set yields a plain
            // line with no related rows.
            DataLoadOptions loadOpts = new DataLoadOptions();

            if (loadOptions != null)
            {
                // For example, setting only ItemLoadWithSalesOrderLine and ItemTypeLoadWithItem
                // fetches each line's Item and each Item's ItemType, and nothing else.
                if (loadOptions.ItemLoadWithSalesOrderLine)
                {
                    loadOpts.LoadWith<SalesOrderLine>(salesOrderLine1 => salesOrderLine1.Item);
                }

                if (loadOptions.ItemInventoryLoadWithItem)
                {
                    loadOpts.LoadWith<Item>(item1 => item1.ItemInventory);
                }

                if (loadOptions.ItemTypeLoadWithItem)
                {
                    loadOpts.LoadWith<Item>(item1 => item1.ItemType);
                }

                // The flag names and the properties do not line up one to one. UnitOfMessureSet
                // maps to UnitOfMeasureSet1 and the Alternate flag maps to UnitOfMeasureSet; keep
                // this mapping when adding flags.
                if (loadOptions.UnitOfMessureSetLoadWithSalesOrderLine)
                {
                    loadOpts.LoadWith<SalesOrderLine>(salesOrderLine1 => salesOrderLine1.UnitOfMeasureSet1);
                }

                if (loadOptions.AlternateUnitOfMessureSetLoadWithSalesOrderLine)
                {
                    loadOpts.LoadWith<SalesOrderLine>(salesOrderLine1 => salesOrderLine1.UnitOfMeasureSet);
                }

                if (loadOptions.GeneralLedgerLoadWithSalesOrderLine)
                {
                    loadOpts.LoadWith<SalesOrderLine>(salesOrderLine1 => salesOrderLine1.GeneralLedgerAccount);
                }

                if (loadOptions.KitComponentsShowTypeLoadWithSalesOrderLine)
                {
                    loadOpts.LoadWith<SalesOrderLine>(salesOrderLine1 => salesOrderLine1.KitComponentsShowType);
                }

                if (loadOptions.PartyLoadWithSalesOrderLine)
                {
                    loadOpts.LoadWith<SalesOrderLine>(salesOrderLine1 => salesOrderLine1.Party);
                }

                // The four tax flags act on Address, not on SalesOrderLine. SalesTaxN loads
                // property SalesTax, SalesTax1, SalesTax2 and SalesTax3 in that order.
                if (loadOptions.SalesTax1LoadWithAddress)
                {
                    loadOpts.LoadWith<Address>(address1 => address1.SalesTax);
                }

                if (loadOptions.SalesTax2LoadWithAddress)
                {
                    loadOpts.LoadWith<Address>(address1 => address1.SalesTax1);
                }

                if (loadOptions.SalesTax3LoadWithAddress)
                {
                    loadOpts.LoadWith<Address>(address1 => address1.SalesTax2);
                }

                if (loadOptions.SalesTax4LoadWithAddress)
                {
                    loadOpts.LoadWith<Address>(address1 => address1.SalesTax3);
                }

                if (loadOptions.QuoteLoadWithSalesOrderLine)
                {
                    loadOpts.LoadWith<SalesOrderLine>(salesOrderLine1 => salesOrderLine1.Quote);
                }

                // The three certification flags map to CertificationType1 (material),
                // CertificationType (hardware) and CertificationType2 (outside processing).
                if (loadOptions.MaterialCertificationLoadWithSalesOrderLine)
                {
                    loadOpts.LoadWith<SalesOrderLine>(salesOrderLine1 => salesOrderLine1.CertificationType1);
                }

                if (loadOptions.HardwareCertificationLoadWithSalesOrderLine)
                {
                    loadOpts.LoadWith<SalesOrderLine>(salesOrderLine1 => salesOrderLine1.CertificationType);
                }

                if (loadOptions.OutsideProcessingCertificationLoadWithSalesOrderLine)
                {
                    loadOpts.LoadWith<SalesOrderLine>(salesOrderLine1 => salesOrderLine1.CertificationType2);
                }

                if (loadOptions.SalesOrderLineItemTypeLoadWithSalesOrderLine)
                {
                    loadOpts.LoadWith<SalesOrderLine>(salesOrderLine1 => salesOrderLine1.SalesOrderLineItemType);
                }
                
                if (loadOptions.SalesOrderStatusLoadWithSalesOrderLine)
                {
                    loadOpts.LoadWith<SalesOrderLine>(salesOrderLine1 => salesOrderLine1.SalesOrderStatus);
                }
                
                if (loadOptions.KitsLoadWithSalesOrderLine)
                {
                    loadOpts.LoadWith<SalesOrderLine>(salesOrderLine1 => salesOrderLine1.Kits);
                }

                // This only has an effect together with KitsLoadWithSalesOrderLine, because it
                // loads Item on each Kit that was fetched.
                if (loadOptions.ItemLoadWithKits)
                {
                    loadOpts.LoadWith<Kit>(kits => kits.Item);
                }
            }
            else
            {
                // The default branch sets every association the flag branch can set, except Kits
                // and Kit.Item.
                loadOpts.LoadWith<SalesOrderLine>(salesOrderLine1 => salesOrderLine1.Item);

                loadOpts.LoadWith<Item>(item1 => item1.ItemInventory);

                loadOpts.LoadWith<Item>(item1 => item1.ItemType);

                loadOpts.LoadWith<SalesOrderLine>(salesOrderLine1 => salesOrderLine1.UnitOfMeasureSet);

                loadOpts.LoadWith<SalesOrderLine>(salesOrderLine1 => salesOrderLine1.UnitOfMeasureSet1);

                loadOpts.LoadWith<SalesOrderLine>(salesOrderLine1 => salesOrderLine1.GeneralLedgerAccount);

                loadOpts.LoadWith<SalesOrderLine>(salesOrderLine1 => salesOrderLine1.KitComponentsShowType);

                loadOpts.LoadWith<SalesOrderLine>(salesOrderLine1 => salesOrderLine1.Party);

                loadOpts.LoadWith<Address>(address1 => address1.SalesTax);

                loadOpts.LoadWith<Address>(address1 => address1.SalesTax1);

                loadOpts.LoadWith<Address>(address1 => address1.SalesTax2);

                loadOpts.LoadWith<Address>(address1 => address1.SalesTax3);

                loadOpts.LoadWith<SalesOrderLine>(salesOrderLine1 => salesOrderLine1.Quote);

                loadOpts.LoadWith<SalesOrderLine>(salesOrderLine1 => salesOrderLine1.CertificationType1);

                loadOpts.LoadWith<SalesOrderLine>(salesOrderLine1 => salesOrderLine1.CertificationType);

                loadOpts.LoadWith<SalesOrderLine>(salesOrderLine1 => salesOrderLine1.CertificationType2);

                loadOpts.LoadWith<SalesOrderLine>(salesOrderLine1 => salesOrderLine1.SalesOrderLineItemType);

                loadOpts.LoadWith<SalesOrderLine>(salesOrderLine1 => salesOrderLine1.SalesOrderStatus);

            }

            return loadOpts;
        }

        #endregion Utilities

        #region Custom Finders

        /// <summary>
        /// This is static, so the query compiled by the first call is reused by every instance of
        /// the class.
        /// </summary>
        public static Func<LorraniaDataContext, int?, IQueryable<SalesOrderLine>> FindBySalesOrderIdCompiledQuery { get; set; }

        
        /// <summary>
        /// Finds and returns a list of <see cref="SalesOrderLine"/> with given SalesOrderId .
        /// </summary>
        /// <param name="id">Search criteria id used to find sales order lines (detail records from DB).</param>
        /// <returns>A list of SalesOrderLines.</returns>
        public List<SalesOrderLine> FindBySalesOrderId(int id)
        {
            List<SalesOrderLine> searchResults = null;


            // The query is compiled lazily on first use. The int id is passed as int? to match the
            // compiled signature.
            if (FindBySalesOrderIdCompiledQuery == null)
            {
                FindBySalesOrderIdCompiledQuery = CompiledQuery.Compile((LorraniaDataContext dataContext1, int? id1) =>

                                from salesOrderLine1 in dataContext1.SalesOrderLines
                                where salesOrderLine1.SalesOrderFK == id1 &&
                                      salesOrderLine1.SalesOrderStatus.Code != "006"
                            
                                select salesOrderLine1);

            }

            using (var dc = new LorraniaDataContext())
            {
                try
                {
                    // With tracking off, LINQ to SQL also turns off deferred loading. Associations
                    // not named in LoadOptions stay unloaded, and they cannot be loaded later
                    // because the context is disposed on return.
                    dc.ObjectTrackingEnabled = false;
                    // LoadOptions must be set before the first query runs on this context.
                    dc.LoadOptions = LoadOptions;

                    // Two orderby clauses become two OrderBy calls, so the later key,
                    // LineReferenceNumber, decides the primary order.
                    searchResults = (from salesOrderLine in FindBySalesOrderIdCompiledQuery(dc, id)
                                     orderby salesOrderLine.SalesOrderLinePK
                                     orderby salesOrderLine.LineReferenceNumber
                                     select salesOrderLine).ToList();


                }
                catch (Exception exception)
                {
                    // An exception only logs. searchResults is still null, so callers get null,
                    // not an empty list.
                    this.HandleException("FindBySalesOrderId()", exception);
                }
            }
            return searchResults;
        }

        /// <summary>
        /// Finds and returns a list of <see cref="SalesOrderLine"/> of the sales order with the given number.
        /// </summary>
        public List<SalesOrderLine> FindBySalesOrderNumber(int salesOrderNumber)
        {
            List<SalesOrderLine> searchResults = null;

            using (var dc = new LorraniaDataContext())
            {
                try
                {
                    dc.ObjectTrackingEnabled = false;
                    dc.LoadOptions = LoadOptions;

                    // This query is not compiled. It reaches SalesOrderNumber through the
                    // SalesOrder association rather than the foreign key, and it excludes "006"
                    // lines like FindBySalesOrderId.
                    searchResults = (from salesOrderLine in dc.SalesOrderLines
                                     where salesOrderLine.SalesOrder.SalesOrderNumber == salesOrderNumber &&
                                           salesOrderLine.SalesOrderStatus.Code != "006"
                                     orderby salesOrderLine.SalesOrderLinePK
                                     orderby salesOrderLine.LineReferenceNumber
                                     select salesOrderLine).ToList();
                }
                catch (Exception exception)
                {
                    this.HandleException("FindBySalesOrderNumber()", exception);
                }
            }
            return searchResults;
        }


        /// <summary>
        /// Unlike the list finders, this compiled query returns a single line, because
        /// FirstOrDefault is inside the compiled expression.
        /// </summary>
        public static Func<LorraniaDataContext, int?, SalesOrderLine> FindByJobNumberCompiledQuery { get; set; }
        /// <summary>
        /// Finds and returns the <see cref="SalesOrderLine"/> with given job number.
        /// </summary>
        /// <param name="jobNumber"></param>
        /// <returns>The first matching SalesOrderLine, or null.</returns>
        public SalesOrderLine FindByJobNumber(int jobNumber)
        {
            SalesOrderLine searchResults = null;

            if (FindByJobNumberCompiledQuery == null)
            {
                // If several lines share a job number, this takes the first row the database
                // returns, with no ordering applied. No match yields null.
                FindByJobNumberCompiledQuery = CompiledQuery.Compile((LorraniaDataContext dataContext1, int? jobNumber1) =>

                                (from salesOrderLine1 in dataContext1.SalesOrderLines
                                where salesOrderLine1.JobNumber == jobNumber1
                                select salesOrderLine1).FirstOrDefault());
            }

            using (var dc = new LorraniaDataContext())
            {
                try
                {
                    dc.ObjectTrackingEnabled = false;
                    dc.LoadOptions = LoadOptions;

                    // Runs the query at once and returns one entity or null; no ToList is needed.
                    searchResults = FindByJobNumberCompiledQuery(dc, jobNumber);

                }
                catch (Exception exception)
                {
                    this.HandleException("FindByJobNumber()", exception);
                }
            }
            return searchResults;
        }


        public static Func<LorraniaDataContext, int?, DateTime?, DateTime?, IQueryable<SalesOrderLine>> FindByDatesAndItemIdCompiledQuery { get; set; }
        
        public List<SalesOrderLine> FindByDatesAndItemId(int itemId, DateTime fromDate, DateTime toDate)
        {
            List<SalesOrderLine> searchResults = null;

            if (FindByDatesAndItemIdCompiledQuery == null)
            {
                // Both date bounds are exclusive. A line whose CreateDate equals fromDate or
                // toDate exactly is not returned.
                FindByDatesAndItemIdCompiledQuery = CompiledQuery.Compile((LorraniaDataContext dataContext1, int? itemId1, DateTime? fromDate1, DateTime? toDate1) =>

                                from salesOrderLine1 in dataContext1.SalesOrderLines
                                where salesOrderLine1.ItemFK == itemId1 &&
                                       salesOrderLine1.CreateDate > fromDate1 &&
                                       salesOrderLine1.CreateDate < toDate1
                                select salesOrderLine1);

            }

            using (var dc = new LorraniaDataContext())
            {
                try
                {
                    dc.ObjectTrackingEnabled = false;
                    dc.LoadOptions = LoadOptions;

                    // The DateTime arguments are widened to DateTime? to match the compiled
                    // signature.
                    searchResults = FindByDatesAndItemIdCompiledQuery(dc, itemId, fromDate, toDate).ToList();


                }
                catch (Exception exception)
                {
                    this.HandleException("FindByDatesAndItemId()", exception);
                }
            }
            return searchResults;
        }


        public static Func<LorraniaDataContext, int?, IQueryable<SalesOrderLine>> FindForPickListCompiledQuery { get; set; }
        /// <summary>
        /// This load graph belongs to the pick-list query alone. LINQ to SQL will not run a
        /// compiled query on a context whose LoadOptions differ from those it first ran with, so
        /// this finder always uses this object instead of the instance's LoadOptions.
        /// </summary>
        public static DataLoadOptions FindForPickListCompiledQueryLoadOptions { get; set; }
        
        /// <summary>
        /// Finds and returns a list of <see cref="SalesOrderLine"/> with given order Id .
        /// </summary>
        /// <param name="salesOrderNumber">Search criteria id used to find sales order lines (detail records for sales order).</param>
        /// <returns>A list of SalesOrderLines.</returns>
        public List<SalesOrderLine> FindForPickList(int salesOrderNumber)
        {
            List<SalesOrderLine> searchResults = null;


            if (FindForPickListCompiledQuery == null)
            {
                // The pick list needs only each line's Item, its Kits and each Kit's Item, so just
                // those three flags are set.
                SalesOrderLineDataLoadOption loadOpt = new SalesOrderLineDataLoadOption();
                loadOpt.ItemLoadWithSalesOrderLine = true;
                loadOpt.KitsLoadWithSalesOrderLine = true;
                loadOpt.ItemLoadWithKits = true;

                // The load options are built inside the same null check as the query, so the two
                // are created together exactly once.
                FindForPickListCompiledQueryLoadOptions = SetupLoadOptions(loadOpt);

                FindForPickListCompiledQuery = CompiledQuery.Compile((LorraniaDataContext dataContext1, int? salesOrderNumber1) =>

                                from salesOrderLine1 in dataContext1.SalesOrderLines
                                where salesOrderLine1.SalesOrderFK == salesOrderNumber1 &&
                                      salesOrderLine1.SalesOrderStatus.Code != "006"

                                select salesOrderLine1);

            }

            using (var dc = new LorraniaDataContext())
            {
                try
                {
                    dc.ObjectTrackingEnabled = false;
                    dc.LoadOptions = FindForPickListCompiledQueryLoadOptions;

                    // There is no ordering, so lines come back in whatever order the database
                    // returns.
                    searchResults = FindForPickListCompiledQuery(dc, salesOrderNumber).ToList();
                }
                catch (Exception exception)
                {
                    this.HandleException("FindForPickList()", exception);
                }
            }
            return searchResults;
        }

        public decimal FindOpenAmount(int salesOrderId)
        {
            // Zero is also what callers get when the query throws, since the catch only logs.
            decimal openAmount = 0;

            using (var dc = new LorraniaDataContext())
            {
                try
                {
                    dc.ObjectTrackingEnabled = false;
                    dc.LoadOptions = LoadOptions;

                    // The sum covers every line of the order, with no status filter. SQL SUM skips
                    // null amounts, so lines with 10.50, null and 4.50 give 15.00. An order with
                    // no lines sums to null, which GetValueOrDefault turns into 0.
                    openAmount = (from salesOrderLine in dc.SalesOrderLines
                                  where salesOrderLine.SalesOrderFK == salesOrderId 
                                  select salesOrderLine).Sum(salesOrderLine=>salesOrderLine.OpenAmount).GetValueOrDefault();

                }
                catch (Exception exception)
                {
                    this.HandleException("FindOpenAmount()", exception);
                }
            }
            return openAmount;

        }

       
        #endregion Custom Finders

        /// <summary>
        /// Logs a failed finder; the finder then returns what it has (null when nothing was read).
        /// </summary>
        private void HandleException(string method, Exception exception)
        {
            // GetType() gives the runtime type, so a subclass would log under its own name. The
            // message holds the full exception text, for example
            // "SalesOrderLineDao.FindByJobNumber() failed: " followed by that text.
            CysaVio.Logger.Log.Error(GetType().Name + "." + method + " failed: " + exception);
        }
    }
}

/*
 * Reads PurchaseOrderLine records through LINQ to SQL on top of BaseDao. The constructor stores
 * SetupLoadOptions(null) in the inherited LoadOptions, which eager-loads each line's Item (with
 * its ItemInventory), UnitOfMeasureSet, GeneralLedgerAccount and status. The two finders keep
 * compiled queries in static properties that are built on first use and then shared by every
 * instance. CompileFunction lets callers trigger that build ahead of time for
 * FindByPurchaseOrderId and otherwise defers to BaseDao.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Transactions;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.PurchaseOrders.Dao;
using LinqKit;

namespace Lorrania.Persistence.PurchaseOrders.DaoImpl
{
    public class PurchaseOrderLineDao : BaseDao<PurchaseOrderLine>, IPurchaseOrderLineDao
    {
        #region constructor
        public PurchaseOrderLineDao()
        {
            // Provide default load options instance 
            LoadOptions = SetupLoadOptions(null);
        }

        #endregion constructor

        // ***********************************************
        //  Compiled Query implementation
        // ***********************************************

        #region CompileFunction
        public override void CompileFunction(string functionName)
        {
            //search the list of compiled function name list to see if a compilation has been performed
            string theFunctionName = CompiledFunctionNameList.Where(functionName1 => functionName1 == functionName).FirstOrDefault();
            // A name already in CompiledFunctionNameList is skipped, so repeat calls for a
            // recorded name do nothing here.
            if (theFunctionName == null)
            {
                // what is the function name
                // if the function name is not in the if statement below. you have not used a compiled query for the function
                if (functionName == "FindByPurchaseOrderId")
                {
                    // Calling the finder is what builds FindByPurchaseOrderIdCompiledQuery. The
                    // query also runs against the database with -1, and its result is thrown away.
                    FindByPurchaseOrderId(-1);
                    // The name is recorded only after the call returns, so a failing call leaves
                    // it absent and a later call tries again.
                    CompiledFunctionNameList.Add(functionName);
                }
                else
                    base.CompileFunction(functionName);
            }
        }
        #endregion CompileFunction

        // ***********************************************
        //  Data Loading Options Section
        // ***********************************************

        #region SetUpDataLoadOptions

        public DataLoadOptions SetupLoadOptions(PurchaseOrderLineDataLoadOptions loadOptions)
        {
            var options = new DataLoadOptions();
            // Null selects the full default of all five LoadWith rules. A supplied object adds
            // each rule only when its matching flag is true.
            if (loadOptions != null)
            {
                if (loadOptions.ItemLoadWithPurchaseOrderLine)
                   options.LoadWith<PurchaseOrderLine>(purchaseOrderLine1 => purchaseOrderLine1.Item);

                // This rule acts on Item, so ItemInventory arrives only when Item itself is
                // loaded, for example through the rule above.
                if (loadOptions.ItemInventoryLoadWithItem)
                   options.LoadWith<Item>(item1 => item1.ItemInventory);

                if (loadOptions.UnitOfMeasureSetLoadWithPurchaseOrderLine)
                   options.LoadWith<PurchaseOrderLine>(purchaseOrderLine1 => purchaseOrderLine1.UnitOfMeasureSet);

                if (loadOptions.GeneralLedgerAccountLoadWithPurchaseOrderLine)
                   options.LoadWith<PurchaseOrderLine>(purchaseOrderLine1 => purchaseOrderLine1.GeneralLedgerAccount);

                if (loadOptions.PurchaseOrderLineStatusLoadWithPurchaseOrderLine)
                   options.LoadWith<PurchaseOrderLine>(purchaseOrderLine1 => purchaseOrderLine1.PurchaseOrderLineStatus);
            }
            else
            {                
                options.LoadWith<PurchaseOrderLine>(purchaseOrderLine1 => purchaseOrderLine1.Item);

                options.LoadWith<Item>(item1 => item1.ItemInventory);

                options.LoadWith<PurchaseOrderLine>(purchaseOrderLine1 => purchaseOrderLine1.UnitOfMeasureSet);

                options.LoadWith<PurchaseOrderLine>(purchaseOrderLine1 => purchaseOrderLine1.GeneralLedgerAccount);

                options.LoadWith<PurchaseOrderLine>(purchaseOrderLine1 => purchaseOrderLine1.PurchaseOrderLineStatus);
            }
            return options;
        }
        #endregion SetUpDataLoadOptions

        // ***********************************************
        //  Collection Property File Section
        // ***********************************************

        #region Implementation of PurchaseOrderLine Specific Finder methods

        #region FindByPurchaseOrderId
        public static System.Func<LorraniaDataContext, Int32?, IQueryable<PurchaseOrderLine>> FindByPurchaseOrderIdCompiledQuery { get; set; }
        public List<PurchaseOrderLine> FindByPurchaseOrderId(int id)
        {
            List<PurchaseOrderLine> list = null;
            // The property is null until the first call in the process. After that, the compiled
            // delegate is kept in the static property and reused for every later call and every
            // instance.
            if (FindByPurchaseOrderIdCompiledQuery == null)
            {
                FindByPurchaseOrderIdCompiledQuery = CompiledQuery.Compile((LorraniaDataContext dataContext1, int? id1) => (from purchaseOrderLine1 in dataContext1.PurchaseOrderLines
                                  where purchaseOrderLine1.PurchaseOrderFK == id1
                                  select purchaseOrderLine1));
            }
            using (var dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                // LoadOptions must be set before the context runs a query. ToList then
                // materialises the compiled query's rows before disposal, and no matching lines
                // yield an empty list.
                dataContext.LoadOptions = LoadOptions;
                list = FindByPurchaseOrderIdCompiledQuery(dataContext, id).ToList();
            }
            return list;
        }
        #endregion FindByPurchaseOrderId

        #region FindByItem
        public static System.Func<LorraniaDataContext, Int32?, IQueryable<PurchaseOrderLine>> FindOpenPurchaseOrdersQuery { get; set; }
        public List<PurchaseOrderLine> FindByItem(int itemId)
        {
            List<PurchaseOrderLine> list = null;
            if (FindOpenPurchaseOrdersQuery == null)
            {
                // Matches lines for the item whose status Code equals "002". The status comparison
                // is done in the query through the PurchaseOrderLineStatus association.
                FindOpenPurchaseOrdersQuery = CompiledQuery.Compile((LorraniaDataContext dataContext1, int? itemId1) => (from purchaseOrderLine1 in dataContext1.PurchaseOrderLines
                                                                                                    where purchaseOrderLine1.ItemFK == itemId1 && purchaseOrderLine1.PurchaseOrderLineStatus.Code == "002"
                                                          select purchaseOrderLine1));
            }
            using (var dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                // A fresh, empty DataLoadOptions replaces the DAO's LoadOptions here. The returned
                // lines therefore come without Item, status or other associations, and with
                // tracking off these cannot be loaded later.
                dataContext.LoadOptions = new DataLoadOptions();
                // Results are sorted by RequiredDate, earliest first, before being listed.
                list = FindOpenPurchaseOrdersQuery(dataContext, itemId).OrderBy(f => f.RequiredDate).ToList();
            }
            return list;
        }
        #endregion FindByItem

        #endregion Implementation of PurchaseOrderLine Specific Finder methods
    }
}

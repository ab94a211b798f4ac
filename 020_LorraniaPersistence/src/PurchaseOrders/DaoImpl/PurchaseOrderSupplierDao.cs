/*
 * Reads the PurchaseOrderSupplier rows for one purchase order through a static compiled Linq to
 * SQL query. The constructor sets the inherited LoadOptions to the full eager-load set. Each
 * lookup opens its own read-only context, applies those options and materializes the rows before
 * the context is disposed. CompileFunction lets callers warm up the lookup once by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common;
using System.Data.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.PurchaseOrders.Dao;
using System.Linq.Expressions;

namespace Lorrania.Persistence.PurchaseOrders.DaoImpl
{
    /// <summary>
    /// This class is used to perform Linq to SQL queries against the PurchaseOrderSupplier table.
    /// </summary>

    public class PurchaseOrderSupplierDao : BaseDao<PurchaseOrderSupplier>, IPurchaseOrderSupplierDao
    {
        #region Compiled queries
        /// <summary>
        /// One delegate is shared by all instances. It takes a context and a purchase order key and
        /// returns the rows whose PurchaseOrderFK equals that key.
        /// </summary>
        private static Func<LorraniaDataContext, int, IQueryable<PurchaseOrderSupplier>> compiledQueryFindByPurchaseOrderId =
            CompiledQuery.Compile((LorraniaDataContext dataContext2, int purchaseOrderId) =>
                dataContext2.PurchaseOrderSuppliers
                    .Where(purchaseOrderSupplier1 => purchaseOrderSupplier1.PurchaseOrderFK == purchaseOrderId)
                    .Select(purchaseOrderSupplier => purchaseOrderSupplier));
        #endregion
        #region Constructors
        public PurchaseOrderSupplierDao()
        {
            LoadOptions = SetupLoadOptions(null);
        }
        #endregion
        #region Public functions
        /// <summary>
        /// CompiledFunctionNameList records the names already handled, so a repeated call with the
        /// same name does nothing.
        /// </summary>
        public override void CompileFunction(string functionName)
        {
            string existingCompiledFunctionName = CompiledFunctionNameList.Where(functionName1 => functionName1 == functionName).FirstOrDefault();
            if (existingCompiledFunctionName == null)
            {
                if (functionName == "FindByPurchaseOrderId")
                {
                    // Runs the lookup once so the compiled query is executed and translated before
                    // real use, and the returned list is discarded.
                    this.FindByPurchaseOrderId(-1);
                    CompiledFunctionNameList.Add(functionName);
                }
                else
                {
                    base.CompileFunction(functionName);
                }
            }
        }
        /// <summary>
        /// A null argument loads all three associations, while a non-null one loads only those
        /// whose flag is true; the contact flag maps to Party and the supplier flag maps to Party1.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(PurchaseOrderSupplierDataLoadOptions loadOptions)
        {
            DataLoadOptions dataLoadOptions = new DataLoadOptions();

            if (loadOptions != null)
            {
                if (loadOptions.ContactLoadWithPurchaseOrderSupplier == true)
                {
                    dataLoadOptions.LoadWith(
                        (PurchaseOrderSupplier purchaseOrderSupplier1) => purchaseOrderSupplier1.Party);
                }
                if (loadOptions.PurchaseOrderBidStatusLoadWithPurchaseOrderSupplier == true)
                {
                    dataLoadOptions.LoadWith(
                        (PurchaseOrderSupplier purchaseOrderSupplier1) => purchaseOrderSupplier1.PurchaseOrderBidStatus);
                }
                if (loadOptions.SupplierLoadWithPurchaseOrderSupplier == true)
                {
                    dataLoadOptions.LoadWith(
                        (PurchaseOrderSupplier purchaseOrderSupplier1) => purchaseOrderSupplier1.Party1);
                }
            }
            else
            {
                dataLoadOptions.LoadWith(
                    (PurchaseOrderSupplier purchaseOrderSupplier1) => purchaseOrderSupplier1.Party);
                dataLoadOptions.LoadWith(
                    (PurchaseOrderSupplier purchaseOrderSupplier1) => purchaseOrderSupplier1.Party1);
                dataLoadOptions.LoadWith(
                    (PurchaseOrderSupplier purchaseOrderSupplier1) => purchaseOrderSupplier1.PurchaseOrderBidStatus);
            }
            return dataLoadOptions;
        }

        public List<PurchaseOrderSupplier> FindByPurchaseOrderId(int purchaseOrderId)
        {
            List<PurchaseOrderSupplier> filteredPurchaseOrderSuppliers = null;
            using (LorraniaDataContext dataContext2 = new LorraniaDataContext())
            {
                // With tracking off, Linq to SQL also does no deferred loading, so only the
                // associations named in LoadOptions are filled on the returned objects, which can
                // then be used after the context is disposed.
                dataContext2.ObjectTrackingEnabled = false;
                // LoadOptions has to be assigned before the context runs its first query.
                dataContext2.LoadOptions = LoadOptions;
                filteredPurchaseOrderSuppliers = compiledQueryFindByPurchaseOrderId(dataContext2, purchaseOrderId).ToList();
            }
            return filteredPurchaseOrderSuppliers;
        }
        #endregion

    }
}

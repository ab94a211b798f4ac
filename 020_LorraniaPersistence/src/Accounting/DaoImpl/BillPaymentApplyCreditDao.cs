/*
 * Reads BillPaymentApplyCredit rows, filtered either by the owning bill payment or by the bill
 * payment apply record. Each finder compiles its LINQ query on first use, stores it in a static
 * property shared by every instance, and reuses it afterwards. Every call opens its own data
 * context with tracking off and the inherited LoadOptions, materializes a list and disposes the
 * context. SetupLoadOptions builds an eager-load plan for SupplierAging that takes effect only
 * once assigned to LoadOptions.
 */
#region

using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Accounting.Dao;
using Lorrania.Persistence;

#endregion

namespace Lorrania.Persistence.Accounting.DaoImpl
{
    public class BillPaymentApplyCreditDao : BaseDao<BillPaymentApplyCredit>, IBillPaymentApplyCreditDao
    {
        #region compiled queries members

        #region FindByBillPaymentIdCompiledQuery

        /// <summary>
        /// Stays null until the first FindByBillPaymentId call compiles it, and is then shared by
        /// all instances.
        /// </summary>
        public static Func<LorraniaDataContext, int?, IQueryable<BillPaymentApplyCredit>>
            FindByBillPaymentIdCompiledQuery { get; set; }

        #endregion

        #region FindByBillPaymentApplyIdCompiledQuery

        public static Func<LorraniaDataContext, int?, IQueryable<BillPaymentApplyCredit>>
            FindByBillPaymentApplyIdCompiledQuery { get; set; }

        #endregion

        #endregion


        public BillPaymentApplyCreditDao()
        {
        }

        #region SetupLoadOptions

        /// <summary>
        /// A null argument means the default plan, which eagerly loads SupplierAging. A non-null
        /// argument with the flag false yields an empty plan.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(BillPaymentApplyCreditDataLoadOptions loadOptions)
        {
            var options = new DataLoadOptions();

            if (loadOptions != null)
            {
                if (loadOptions.CreditSupplierAgingLoadWithBillPaymentApplyCredit)
                {
                    options.LoadWith<BillPaymentApplyCredit>(billPaymentApplyCredit1 =>
                                                             billPaymentApplyCredit1.SupplierAging);
                }
            }
            else
            {
                options.LoadWith<BillPaymentApplyCredit>(billPaymentApplyCredit1 =>
                                                         billPaymentApplyCredit1.SupplierAging);
            }

            return options;
        }

        #endregion

        #region custom methods

        public List<BillPaymentApplyCredit> FindByBillPaymentId(int id)
        {
            List<BillPaymentApplyCredit> list = null;

            if (FindByBillPaymentIdCompiledQuery == null)
            {
                // The filter goes through the BillPaymentApply association, so the generated SQL
                // joins to that table to compare BillPaymentFK.
                FindByBillPaymentIdCompiledQuery =
                    CompiledQuery.Compile((LorraniaDataContext dataContext1, int? id1) =>
                                          dataContext1.
                                              BillPaymentApplyCredits.
                                              Where(billPaymentApplyCredit1 =>
                                                    billPaymentApplyCredit1.BillPaymentApply.BillPaymentFK == id1).
                                              Select(
                                                  billPaymentApplyCredit => billPaymentApplyCredit));
            }

            using (var dataContext = new LorraniaDataContext())
            {
                // With tracking off, LINQ to SQL also disables deferred loading. Only associations
                // named in LoadOptions are filled, and the results are detached snapshots.
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;

                // ToList runs the query while the context is still open. The int argument is
                // widened to the compiled int? parameter.
                list = FindByBillPaymentIdCompiledQuery(dataContext, id).ToList();
            }

            return list;
        }

        public List<BillPaymentApplyCredit> FindByBillPaymentApplyId(int id)
        {
            List<BillPaymentApplyCredit> list = null;
            
            if (FindByBillPaymentApplyIdCompiledQuery == null)
            {
                // This filter compares the credit's own foreign key column, so no join is needed.
                FindByBillPaymentApplyIdCompiledQuery =
                    CompiledQuery.Compile((LorraniaDataContext dataContext1, int? id1) =>
                                          dataContext1.
                                              BillPaymentApplyCredits.
                                              Where(billPaymentApplyCredit1 =>
                                                    billPaymentApplyCredit1.BillPaymentApplyFK == id1).
                                              Select(
                                                  billPaymentApplyCredit => billPaymentApplyCredit));
            }

            using (var dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;

                list = FindByBillPaymentApplyIdCompiledQuery(dataContext, id).ToList();
            }

            return list;
        }
        #endregion
    }
}

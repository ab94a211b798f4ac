/*
 * Reads customer payment apply rows with LINQ to SQL in three ways: by customer payment, by the
 * invoice behind their customer aging, or as a check for other open applies on the same aging.
 * Each reader builds its compiled query once into a static property shared by every instance. It
 * then runs that query in a new, short-lived, non-tracking data context, whose load options decide
 * which related objects come back filled. CompileFunction warms these queries by name by running
 * them once.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Accounting.Dao;
using System.Data.Linq;

#endregion

namespace Lorrania.Persistence.Accounting.DaoImpl
{
    #region CustomerPaymentApplyDao Class
    public class CustomerPaymentApplyDao : BaseDao<CustomerPaymentApply>, ICustomerPaymentApplyDao
    {
        #region Constructor / Destructor

        public CustomerPaymentApplyDao()
        {
            //do not use CompiledQuery for this constructor because this constructor is used to instantiate object explicitly
            LoadOptions = SetupLoadOptions(null);                                             
        }

        #endregion

        #region Setup DataLoadOption / CompileFunction

        /// <summary>
        /// These are static, so the first call on any instance builds the compiled queries and
        /// their load options, and every later call reuses them.
        /// </summary>
        public static Func<LorraniaDataContext, int?, IQueryable<CustomerPaymentApply>> FindByCustomerPaymentIdCompiledQuery { get; set; }
        public static Func<LorraniaDataContext, int?, IQueryable<CustomerPaymentApply>> FindByInvoiceIdCompiledQuery { get; set; }
        public static System.Data.Linq.DataLoadOptions FindByInvoiceIdCompiledQueryLoadOptions { get; set; }

        /// <summary>
        /// Compiles a named query at most once, using CompiledFunctionNameList to skip names
        /// already handled; names this class does not know go to the base class.
        /// </summary>
        public override void CompileFunction(string functionName)
        {
            string functionNameFound = CompiledFunctionNameList.Where(functionName1 => functionName1 == functionName).FirstOrDefault();
            if (functionNameFound == null)
            {
                if (functionName == "FindByCustomerPaymentId")
                {
                    // Compiling here means running the finder with id -1, which also sends one
                    // query to the database; the returned list is discarded.
                    FindByCustomerPaymentId(-1);
                    CompiledFunctionNameList.Add(functionName);
                    return;
                }

                if (functionName == "FindByInvoiceId")
                {
                    FindByInvoiceId(-1);
                    CompiledFunctionNameList.Add(functionName);
                    return;
                }

                // Not added to the list here, so recording the name is up to the base class.
                base.CompileFunction(functionName);
            }
        }

        /// <summary>
        /// Builds eager-load options: a null argument loads all four relations, while a non-null
        /// one loads only the relations whose flags are true.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(CustomerPaymentApplyDataLoadOptions loadOptions)
        {
            DataLoadOptions loadOps = new DataLoadOptions();

            if (loadOptions != null)
            {
                if (loadOptions.CustomerAgingLoadWithCustomerPaymentApply)
                {
                    loadOps.LoadWith<CustomerPaymentApply>(customerPaymentApply1 => customerPaymentApply1.CustomerAging);
                }

                if (loadOptions.CustomerPaymentLoadWithCustomerPaymentApply)
                {
                    loadOps.LoadWith<CustomerPaymentApply>(customerPaymentApply1 => customerPaymentApply1.CustomerPayment);
                }

                if (loadOptions.InvoiceLoadWithCustomerAging)
                {
                    // This rule is declared on CustomerAging, so invoices come back filled on
                    // whatever agings the query loads, not directly on the apply.
                    loadOps.LoadWith<CustomerAging>(customerAging1 => customerAging1.Invoice);
                }

                if (loadOptions.GeneralLedgerAccountLoadWithCustomerPaymentApply)
                {
                    loadOps.LoadWith<CustomerPaymentApply>(customerPaymentApply1 => customerPaymentApply1.GeneralLedgerAccount);
                }
            }
            else
            {
                loadOps.LoadWith<CustomerPaymentApply>(customerPaymentApply1 => customerPaymentApply1.CustomerAging);
                loadOps.LoadWith<CustomerPaymentApply>(customerPaymentApply1 => customerPaymentApply1.CustomerPayment);
                loadOps.LoadWith<CustomerAging>(customerAging1 => customerAging1.Invoice);
                loadOps.LoadWith<CustomerPaymentApply>(customerPaymentApply1 => customerPaymentApply1.GeneralLedgerAccount);
            }

            return loadOps;
        }

        #endregion

        #region Method: FindByCustomerPaymentId

        /// <summary>
        /// Returns the applies whose CustomerPaymentFK equals id, with relations filled according
        /// to the instance LoadOptions, which the constructor sets to load all four.
        /// </summary>
        public List<CustomerPaymentApply> FindByCustomerPaymentId(int id)
        {
            List<CustomerPaymentApply> customerPaymentApplyList = null;

            if (FindByCustomerPaymentIdCompiledQuery == null)
            {
                FindByCustomerPaymentIdCompiledQuery = CompiledQuery.Compile((LorraniaDataContext dataContext1, int? id1) => dataContext1.CustomerPaymentApplies.Select(customerPaymentApply => customerPaymentApply).Where(customerPaymentApply1 => customerPaymentApply1.CustomerPaymentFK == id1));
            }

            using (LorraniaDataContext dat = new LorraniaDataContext())
            {
                // With tracking off, LINQ to SQL also does no deferred loading, so any relation
                // not named in the load options stays unfilled. The load options must be assigned
                // before the query runs.
                dat.ObjectTrackingEnabled = false;
                dat.LoadOptions = LoadOptions;

                // ToList runs the query while the context is still open, since it is disposed at
                // the end of the using block.
                customerPaymentApplyList = FindByCustomerPaymentIdCompiledQuery(dat, id).ToList();
            }

            return customerPaymentApplyList;
        }

        #endregion

        #region Method: FindByInvoiceId

        /// <summary>
        /// Returns the applies whose customer aging points at invoice id, filtering through
        /// CustomerAging.InvoiceFK.
        /// </summary>
        public List<CustomerPaymentApply> FindByInvoiceId(int id)
        {
            List<CustomerPaymentApply> customerPaymentApplyList = null;

            // The load options are built in the same block as the query, so both exist together
            // from the first call on. Only the CustomerAging flag is set, instead of using the
            // instance LoadOptions.
            if (FindByInvoiceIdCompiledQuery == null)
            {
                CustomerPaymentApplyDataLoadOptions loadOptions = new CustomerPaymentApplyDataLoadOptions();
                loadOptions.CustomerAgingLoadWithCustomerPaymentApply = true;
                
                FindByInvoiceIdCompiledQueryLoadOptions = SetupLoadOptions(loadOptions);
                
                FindByInvoiceIdCompiledQuery = CompiledQuery.Compile((LorraniaDataContext dataContext1, int? id1) => dataContext1.CustomerPaymentApplies
                                                                                                                                            .Select(customerPaymentApply => customerPaymentApply)
                                                                                                                                                .Where(customerPaymentApply1 => customerPaymentApply1.CustomerAging.InvoiceFK == id1));
            }

            using (LorraniaDataContext dat = new LorraniaDataContext())
            {                
                dat.ObjectTrackingEnabled = false;
                // Uses the static options built alongside the query, not the instance LoadOptions.
                dat.LoadOptions = FindByInvoiceIdCompiledQueryLoadOptions;

                customerPaymentApplyList = FindByInvoiceIdCompiledQuery(dat, id).ToList();
            }

            return customerPaymentApplyList;
        }

        #endregion

        #region Special Methods

        public static Func<LorraniaDataContext, int?, int?, bool> IsPendingCustomerAgingCompiledQuery { get; set; }
        public static DataLoadOptions IsPendingCustomerAgingCompiledQueryLoadOptions { get; set; }

        /// <summary>
        /// Returns true when some other apply, one whose PK differs from customerPaymentApplyId,
        /// targets the same customer aging and belongs to a payment whose status code is not "003".
        /// For example, with (10, 5) a row for aging 10 with PK 5 is ignored, while a row for aging
        /// 10 with PK 7 and any other status makes the result true.
        /// </summary>
        public bool IsPendingCustomerAging(int customerAgingId, int customerPaymentApplyId)
        {
            Boolean retVal = false;

            if (IsPendingCustomerAgingCompiledQuery == null)
            {
                CustomerPaymentApplyDataLoadOptions loadOptions = new CustomerPaymentApplyDataLoadOptions();
                
                // A fresh options object is passed instead of null, so the null branch's
                // load-everything default is not applied; the result is only a bool.
                IsPendingCustomerAgingCompiledQueryLoadOptions = SetupLoadOptions(loadOptions);

                // Count() > 0 is inside the compiled expression, so the test is evaluated by the
                // database and no rows are materialized.
                IsPendingCustomerAgingCompiledQuery = CompiledQuery.Compile((LorraniaDataContext dataContext1, int? customerAgingId1, int? customerPaymentApplyId1) => dataContext1.CustomerPaymentApplies
                                                                                                                                .Select(customerPaymentApply => customerPaymentApply)
                                                                                                                                    .Where(customerPaymentApply1 => (customerPaymentApply1.CustomerAgingFK == customerAgingId1 
                                                                                                                                                                    && (customerPaymentApply1.CustomerPaymentApplyPK != customerPaymentApplyId1 
                                                                                                                                                                    && customerPaymentApply1.CustomerPayment.CustomerPaymentStatus.Code != "003"))).Count() > 0);
            }

            using (LorraniaDataContext dat = new LorraniaDataContext())
            {
                dat.ObjectTrackingEnabled = false;
                dat.LoadOptions = IsPendingCustomerAgingCompiledQueryLoadOptions;

                // Both ids are plain ints, so the nullable query parameters always receive a
                // value.
                retVal = IsPendingCustomerAgingCompiledQuery(dat, customerAgingId, customerPaymentApplyId);
            }

            return retVal;
        }
        #endregion
    }
    #endregion
}

/*
 * Reads customer payments from the database through LINQ to SQL and returns them as lists detached
 * from any data context. The constructor passes null to SetupLoadOptions, which eager-loads all
 * six related entities, and every finder applies those options to a fresh data context. Each
 * finder opens its own context, turns off object tracking and materializes the list before the
 * context is disposed. FindByCriteria builds its filters at run time, while the other three
 * finders use static compiled queries. Each compiled query is created on the first call to its
 * finder and then reused by every instance.
 */
using System;
using System.Collections.Generic;
using Lorrania.Persistence.Accounting.Dao;
using System.Data.Linq;
using Lorrania.BusinessObjects;
using System.Linq;
using Lorrania.BusinessObjects.Enums;
using System.Linq.Expressions;
using Lorrania.Persistence.AccountingParameters;

namespace Lorrania.Persistence.Accounting.DaoImpl
{
    public class CustomerPaymentDao : BaseDao<CustomerPayment>, ICustomerPaymentDao
    {
        #region CompiledQuery
        /// <summary>
        /// Null until the matching finder first runs. Because these are static, the compiled
        /// delegate is shared by all instances, and the public setter lets other code replace it.
        /// </summary>
        public static Func<LorraniaDataContext, int?, IQueryable<CustomerPayment>> FindUnappliedByCustomerIdCompiledQuery { get; set; }
        public static Func<LorraniaDataContext, IQueryable<CustomerPayment>> FindUndepositedCompiledQuery { get; set; }
        public static Func<LorraniaDataContext, int?, IQueryable<CustomerPayment>> FindUndepositedByPaymentMethodIdCompiledQuery { get; set; }

        #endregion CompiledQuery

        #region Constructor
        public CustomerPaymentDao()
        {
            // Passing null takes the branch that eager-loads every association, so results from
            // all finders come with their related entities already filled in.
            this.LoadOptions = SetupLoadOptions(null);
        }
        #endregion Constructor

        #region Setup Load Options
        /// <summary>
        /// Returns a new DataLoadOptions rather than changing LoadOptions, so a caller must assign
        /// the result itself. With a non-null argument, only the associations whose flags are true
        /// are loaded. With null, all six are loaded.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(Lorrania.BusinessObjects.LoadOptions.CustomerPaymentDataLoadOptions loadOptions)
        {
            DataLoadOptions loadOps = new DataLoadOptions();

            if (loadOptions != null)
            {
                if (loadOptions.CustomerLoadWithCustomerPayment)
                {
                    loadOps.LoadWith<CustomerPayment>(customerPayment1 => customerPayment1.Division);
                }

                if (loadOptions.CustomerLoadWithCustomerPayment)
                {
                    loadOps.LoadWith<CustomerPayment>(customerPayment1 => customerPayment1.Party);
                }

                if (loadOptions.CustomerPaymentTypeLoadWithCustomerPayment)
                {
                    loadOps.LoadWith<CustomerPayment>(customerPayment1 => customerPayment1.CustomerPaymentType);
                }

                if (loadOptions.PaymentMethodLoadWithCustomerPayment)
                {
                    loadOps.LoadWith<CustomerPayment>(customerPayment1 => customerPayment1.PaymentMethod);
                }

                if (loadOptions.GeneralLedgerAccountLoadWithCustomerPayment)
                {
                    loadOps.LoadWith<CustomerPayment>(customerPayment1 => customerPayment1.GeneralLedgerAccount);
                }

                if (loadOptions.CustomerPaymentStatusLoadWithCustomerPayment)
                {
                    loadOps.LoadWith<CustomerPayment>(customerPayment1 => customerPayment1.CustomerPaymentStatus);
                }
            }
            else
            {
                loadOps.LoadWith<CustomerPayment>(customerPayment1 => customerPayment1.Division);
                loadOps.LoadWith<CustomerPayment>(customerPayment1 => customerPayment1.CustomerPaymentType);
                loadOps.LoadWith<CustomerPayment>(customerPayment1 => customerPayment1.PaymentMethod);
                loadOps.LoadWith<CustomerPayment>(customerPayment1 => customerPayment1.Party);
                loadOps.LoadWith<CustomerPayment>(customerPayment1 => customerPayment1.GeneralLedgerAccount);
                loadOps.LoadWith<CustomerPayment>(customerPayment1 => customerPayment1.CustomerPaymentStatus);

            }

            return loadOps;
        }
        #endregion Setup Load Options

        #region FindByCriteria
        public List<CustomerPayment> FindByCriteria(CustomerPaymentSearchCriteria criteria)
        {
            List<CustomerPayment> result = null;

            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                // Must be set before the first query runs on this context. The returned entities
                // are read-only snapshots that SubmitChanges will not track.
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = this.LoadOptions;

                // Copied to a local so the lambdas below capture this status object. Its Code is
                // read when the query is translated.
                var currentCustomerPaymentStatus = criteria.CustomerPaymentStatus;

                var query = dataContext.CustomerPayments.AsQueryable<CustomerPayment>();

                if (criteria.SearchBy == AccountingDictionary.CustomerPaymentSearchByEnum.Customer)
                {
                    // If SearchValue is not a Party, the filter becomes CustomerFK == -1. That
                    // matches no row unless some payment has -1 as its customer key, so a bad
                    // search value gives an empty list instead of an exception.
                    int id = -1;
                    Party party = criteria.SearchValue as Party;
                    if (party != null)
                    {
                        id = party.Id;
                    }

                    query = query.Where(customerPayment1 => customerPayment1.CustomerFK == id);

                    // Filters by status only when a code is given and it is not "001". A null
                    // status, a null code or "001" leaves every status in the results.
                    if ((currentCustomerPaymentStatus != null) &&
                        ((currentCustomerPaymentStatus.Code != null) && (currentCustomerPaymentStatus.Code != "001")))
                    {
                        query = query.Where(customerPayment1 => customerPayment1.CustomerPaymentStatus.Code == currentCustomerPaymentStatus.Code);
                    }

                    if ((criteria.DateRangeFrom != null) && (criteria.DateRangeTo != null))
                    {
                        DateTime fromDate = criteria.DateRangeFrom.Value;
                        DateTime toDate = criteria.DateRangeTo.Value;
                        // Moving the upper bound forward one day and comparing with < makes the
                        // whole end day count. If To is midnight of day D, the bound becomes
                        // midnight of D+1, so a payment created at 23:59 on D still matches. Both
                        // ends must be set, and a single bound is ignored.
                        toDate = toDate.AddDays(1);
                        query = query.Where(customerPayment1 => customerPayment1.CreateDate >= fromDate && customerPayment1.CreateDate < toDate);
                    }
                }
                else
                {
                    // Any SearchBy value other than Customer reaches this branch. It uses the same
                    // status and date rules with no customer restriction.
                    if ((currentCustomerPaymentStatus != null) && ((currentCustomerPaymentStatus.Code != null) && (currentCustomerPaymentStatus.Code != "001")))
                    {
                        query = query.Where(customerPayment1 => customerPayment1.CustomerPaymentStatus.Code == currentCustomerPaymentStatus.Code);
                    }

                    if ((criteria.DateRangeFrom != null) && (criteria.DateRangeTo != null))
                    {
                        DateTime fromDate = criteria.DateRangeFrom.Value;
                        DateTime toDate = criteria.DateRangeTo.Value;
                        toDate = toDate.AddDays(1);
                        query = query.Where(customerPayment1 =>
                            customerPayment1.CreateDate >= fromDate &&
                            customerPayment1.CreateDate < toDate);

                    }
                }

                // Applies under every SearchBy value. criteria.CustomerPaymentType.Id is read when
                // the query is translated at ToList.
                if (criteria.CustomerPaymentType != null)
                {
                    query = query.Where(customerPayment1 =>
                        customerPayment1.CustomerPaymentTypeFK == criteria.CustomerPaymentType.Id);

                }

                // Sorts by the status description and, within each status, puts the newest
                // CreateDate first.
                var orderedQuery = query.OrderBy(customerPayment1 => customerPayment1.CustomerPaymentStatus.Description);
                query = orderedQuery.ThenByDescending(customerPayment1 => customerPayment1.CreateDate);

                // Runs the query inside the using block. Returning the IQueryable instead would
                // defer execution until after the context is disposed.
                result = query.ToList<CustomerPayment>();

            }

            return result;
        }
        #endregion FindByCriteria

        #region FindUnappliedByCustomerId
        /// <summary>find unapplied payments whose amount exceed applied amount</summary>
        public List<CustomerPayment> FindUnappliedByCustomerId(int id)
        {
            List<CustomerPayment> result = null;

            // Builds the compiled query on the first call only. Later calls, from any instance,
            // skip translation and reuse the delegate.
            if (FindUnappliedByCustomerIdCompiledQuery == null)
            {
                // Keeps only payments of type code "002" for this customer that still have an
                // unapplied balance. For example, Amount 100 and AppliedAmount 40 leave 60, so the
                // payment is returned. Amount 100 fully applied leaves 0 and is excluded.
                FindUnappliedByCustomerIdCompiledQuery = CompiledQuery.Compile((LorraniaDataContext dataContext1, int? id1) =>
                    dataContext1.CustomerPayments
                        .Where(customerPayment1 =>
                            customerPayment1.CustomerFK == id1 &&
                            customerPayment1.CustomerPaymentType.Code == "002" &&
                            (customerPayment1.Amount - customerPayment1.AppliedAmount) > 0M)
                        .Select(customerPayment => customerPayment));
            }

            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = this.LoadOptions;

                // The int id converts to the int? parameter that the compiled query expects.
                result = FindUnappliedByCustomerIdCompiledQuery(dataContext, id).ToList<CustomerPayment>();
            }

            return result;
        }
        #endregion FindUnappliedByCustomerId

        #region FindUndeposited
        public List<CustomerPayment> FindUndeposited()
        {
            List<CustomerPayment> result = null;

            if (FindUndepositedCompiledQuery == null)
            {
                // Selects payments with status code "003" and type code "001" whose Deposited flag
                // is false, across all customers and payment methods.
                FindUndepositedCompiledQuery = CompiledQuery.Compile((LorraniaDataContext dataContext1) =>
                    dataContext1.CustomerPayments
                        .Where(customerPayment1 =>
                            customerPayment1.CustomerPaymentStatus.Code == "003" &&
                            customerPayment1.CustomerPaymentType.Code == "001" &&
                            customerPayment1.Deposited == false)
                        .Select(customerPayment => customerPayment));
            }

            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = this.LoadOptions;

                result = FindUndepositedCompiledQuery(dataContext).ToList<CustomerPayment>();
            }

            return result;
        }
        #endregion FindUndeposited

        #region FindUndepositedByPaymentMethodId
        /// <summary>
        /// Uses the same filter as FindUndeposited with one more condition, so the result is always
        /// the subset of FindUndeposited's rows whose PaymentMethodFK equals id.
        /// </summary>
        public List<CustomerPayment> FindUndepositedByPaymentMethodId(int id)
        {
            List<CustomerPayment> result = null;

            if (FindUndepositedByPaymentMethodIdCompiledQuery == null)
            {
                // A separate compiled delegate is needed because the extra payment-method
                // parameter changes the delegate's signature.
                FindUndepositedByPaymentMethodIdCompiledQuery = CompiledQuery.Compile((LorraniaDataContext dataContext1, int? id1) =>
                    dataContext1.CustomerPayments
                        .Where(customerPayment1 =>
                            customerPayment1.CustomerPaymentStatus.Code == "003" &&
                            customerPayment1.CustomerPaymentType.Code == "001" &&
                            customerPayment1.Deposited == false &&
                            customerPayment1.PaymentMethodFK == id1)
                        .Select(customerPayment => customerPayment));
            }

            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = this.LoadOptions;

                result = FindUndepositedByPaymentMethodIdCompiledQuery(dataContext, id).ToList<CustomerPayment>();
            }

            return result;
        }
        #endregion FindUndepositedByPaymentMethodId

    }
}

/*
 * Reads CustomerDeposit rows through LINQ to SQL, extending BaseDao<CustomerDeposit> with
 * eager-load setup and a criteria search. The constructor stores SetupLoadOptions(null) in the
 * inherited LoadOptions, so all three associations are prefetched by default, and FindByCriteria
 * applies those options to a fresh read-only LorraniaDataContext. The search filters by deposit-to
 * account, status code and creation date range, sorts by status description and then newest first,
 * and materializes the list before the context is disposed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Linq;
using System.Data.Linq.SqlClient;
using Lorrania.Persistence;

using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Persistence.AccountingParameters;
using Lorrania.Persistence.Accounting.Dao;
using Lorrania.BusinessObjects.LoadOptions;
using System.Linq.Expressions;
using CysaVio;

namespace Lorrania.Persistence.Accounting.DaoImpl
{
    public class CustomerDepositDao : BaseDao<CustomerDeposit>, ICustomerDepositDao
    {
        #region Constructors

        public CustomerDepositDao()
        {
            // Passing null takes the branch that eager-loads all three associations;
            // FindByCriteria copies this value onto each new data context.
            LoadOptions = SetupLoadOptions(null);
        }

        /// <summary>
        /// Builds a new DataLoadOptions on each call. Given an options object, only the flagged
        /// associations are added; given null, all three are. The flag names link
        /// GeneralLedgerAccount to the cash-back account and GeneralLedgerAccount1 to the
        /// deposit-to account.
        /// </summary>
        public System.Data.Linq.DataLoadOptions SetupLoadOptions(CustomerDepositDataLoadOptions loadOptions)
        {
            //LoadWith dari objek utama
            var returnProperty = new System.Data.Linq.DataLoadOptions();

            if (loadOptions != null)
            {
                if (loadOptions.CashBackAccountLoadWithCustomerDeposit) { returnProperty.LoadWith<CustomerDeposit>(customerDeposit => customerDeposit.GeneralLedgerAccount); }

                if (loadOptions.DepositToAccountLoadWithCustomerDeposit) { returnProperty.LoadWith<CustomerDeposit>(customerDeposit => customerDeposit.GeneralLedgerAccount1); }

                if (loadOptions.CustomerDepositStatusLoadWithCustomerDeposit) { returnProperty.LoadWith<CustomerDeposit>(customerDeposit => customerDeposit.CustomerDepositStatus); }
            }
            else
            {
                returnProperty.LoadWith<CustomerDeposit>(customerDeposit => customerDeposit.GeneralLedgerAccount);
                returnProperty.LoadWith<CustomerDeposit>(customerDeposit => customerDeposit.GeneralLedgerAccount1);
                returnProperty.LoadWith<CustomerDeposit>(customerDeposit => customerDeposit.CustomerDepositStatus);
            }

            return returnProperty;
        }
        #endregion P_CustomerDeposit

        ///<summary>
        /// FindByCriteria method
        ///</summary>
        public List<CustomerDeposit> FindByCriteria(CustomerDepositSearchCriteria criteria)
        {
            List<CustomerDeposit> cd = null;

            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                // With tracking off, LINQ to SQL also turns off deferred loading, so any
                // association not listed in LoadOptions stays unloaded on the returned deposits,
                // and those deposits cannot be submitted back through this context.
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;

                var currentCustomerDepositStatus = criteria.CustomerDepositStatus;

                //Query Language Integrated Query
                IQueryable<CustomerDeposit> query = dataContext.CustomerDeposits;

                switch (criteria.SearchBy)
                {
                    case AccountingDictionary.CustomerDepositSearchByEnum.DepositToAccount:
                        // When SearchValue is not a GeneralLedgerAccount, -1 is kept and the
                        // filter compares DepositToAccountFK against -1.
                        int id = -1;

                        if (criteria.SearchValue is GeneralLedgerAccount)
                        {
                            id = ((GeneralLedgerAccount)criteria.SearchValue).Id;
                        }

                        query = query.Where(customerDeposit1 => customerDeposit1.DepositToAccountFK == id);

                        //CustomerDepositStatus support
                        if (currentCustomerDepositStatus != null)
                        {
                            if (currentCustomerDepositStatus.Code != null)
                            {
                                // Status code "001" skips the status filter, as does a null status
                                // or a null code, so deposits of every status are returned in
                                // those cases.
                                if (currentCustomerDepositStatus.Code != "001")
                                {
                                    query = query.Where(customerDeposit1 => customerDeposit1.CustomerDepositStatus.Code == currentCustomerDepositStatus.Code);
                                }
                            }
                        }

                        //DateRange support
                        if (criteria.DateRangeFrom != null)
                        {
                            // A date filter needs both bounds; if either is null, no date filter
                            // is applied. Both ends are inclusive comparisons on CreateDate.
                            if (criteria.DateRangeTo != null)
                            {
                                query = query.Where(customerDeposit1 =>
                                    customerDeposit1.CreateDate >= (DateTime)criteria.DateRangeFrom &&
                                    customerDeposit1.CreateDate <= (DateTime)criteria.DateRangeTo
                                );
                            }
                        }

                        break;

                    // Every other SearchBy value gets the same status and date filters but no
                    // account filter.
                    default:
                        //CustomerDepositStatus support
                        if (currentCustomerDepositStatus != null)
                        {
                            if (currentCustomerDepositStatus.Code != null)
                            {
                                if (currentCustomerDepositStatus.Code != "001")
                                {
                                    query = query.Where(customerDeposit1 => customerDeposit1.CustomerDepositStatus.Code == currentCustomerDepositStatus.Code);
                                }
                            }
                        }

                        if (criteria.DateRangeFrom != null && criteria.DateRangeTo != null)
                        {
                            query = query.Where(customerDeposit1 =>
                                customerDeposit1.CreateDate >= (DateTime)criteria.DateRangeFrom &&
                                customerDeposit1.CreateDate <= (DateTime)criteria.DateRangeTo
                            );
                        }

                        break;
                }//end switch

                // Deposits are grouped by status description, and within one status a deposit
                // created later comes before an earlier one.
                var orderedQuery = query.OrderBy(customerDeposit1 => customerDeposit1.CustomerDepositStatus.Description);
                query = orderedQuery.ThenByDescending(customerDeposit1 => customerDeposit1.CreateDate);

                // ToList runs the query inside the using block; returning the IQueryable instead
                // would execute it after the context is disposed.
                cd = query.ToList();
            }//end using

            // The result is a list, empty when nothing matches; a failing query throws rather than
            // returning null.
            return cd;
        }//end FindByCriteria
    }//end CustomerDepositDao
}

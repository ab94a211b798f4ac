/*
 * Reads bill payment check rows through LINQ to SQL. The constructor builds one set of eager-load
 * options, and both find methods apply it to a fresh LorraniaDataContext with object tracking off,
 * then materialize a list before the context is disposed. FindByBillPaymentId compiles its query
 * on first use and keeps it in a static property shared by every instance. FindByCriteria composes
 * party, user, status and date filters according to the search mode, then sorts.
 * IsValidCheckNumber counts other checks that carry the same check number.
 */
namespace Lorrania.Persistence.Accounting.DaoImpl
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Data.Linq;
    using System.Linq;
    using Lorrania.BusinessObjects;
    using Lorrania.BusinessObjects.Enums;
    using Lorrania.BusinessObjects.LoadOptions;
    using Lorrania.Persistence.Accounting.Dao;
    using Lorrania.Persistence.AccountingParameters;

    #endregion Using Directives

    /// <summary>
    /// LoadOptions is assigned once in the constructor and then reused unchanged by every
    /// FindByBillPaymentId and FindByCriteria call on the instance.
    /// </summary>
    public class BillPaymentCheckDao : BaseDao<BillPaymentCheck>, IBillPaymentCheckDao, IBaseDao<BillPaymentCheck>
    {
        #region Properties

        /// <summary>
        /// Null until the first FindByBillPaymentId call compiles it; after that the same delegate
        /// serves all instances, and the public setter lets it be replaced or reset to null to
        /// force recompilation.
        /// </summary>
        public static Func<LorraniaDataContext, int?, IQueryable<BillPaymentCheck>> FindByBillPaymentIdCompiledQuery { get; set; }

        #endregion

        #region Constructors

        public BillPaymentCheckDao()
        {
            // Passing null takes the branch that eager-loads every association, so the whole graph
            // comes back with each check.
            LoadOptions = SetupLoadOptions(null);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Each true flag adds one LoadWith. For example, with only PartyWithBillPaymentCheck and
        /// AddressWithBillPaymentCheck set, Party and Address load with the check but Address.State
        /// does not. A null argument loads all seven associations.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(BillPaymentCheckDataLoadOptions loadOptions)
        {
            var options = new DataLoadOptions();

            if (loadOptions != null)
            {
                if (loadOptions.DivisionLoadWithBillPaymentCheck)
                {
                    options.LoadWith<BillPaymentCheck>(billPaymentCheck => billPaymentCheck.Division);
                }

                if (loadOptions.GeneralLedgerAccountLoadWithBillPaymentCheck)
                {
                    options.LoadWith<BillPaymentCheck>(billPaymentCheck => billPaymentCheck.GeneralLedgerAccount);
                }

                if (loadOptions.PartyWithBillPaymentCheck)
                {
                    options.LoadWith<BillPaymentCheck>(billPaymentCheck => billPaymentCheck.Party);
                }

                if (loadOptions.AddressWithBillPaymentCheck)
                {
                    options.LoadWith<BillPaymentCheck>(billPaymentCheck => billPaymentCheck.Address);
                }

                // This rule targets the Address type, so it applies to any Address the context
                // materializes, and matters here only when the check's Address is loaded too.
                if(loadOptions.StateWithAddress)
                {
                    options.LoadWith<Address>(address => address.State);
                }

                if (loadOptions.UserWithBillPaymentCheck)
                {
                    options.LoadWith<BillPaymentCheck>(billPaymentCheck => billPaymentCheck.User);
                }

                if (loadOptions.BillPaymentCheckStatusLoadWithBillPaymentCheck)
                {
                    options.LoadWith<BillPaymentCheck>(billPaymentCheck => billPaymentCheck.BillPaymentCheckStatus);
                }

            }
            else
            {
                // The null path mirrors every flag being true, including Address.State.
                options.LoadWith<BillPaymentCheck>(billPaymentCheck => billPaymentCheck.Division);
                options.LoadWith<BillPaymentCheck>(billPaymentCheck => billPaymentCheck.GeneralLedgerAccount);
                options.LoadWith<BillPaymentCheck>(billPaymentCheck => billPaymentCheck.Party);
                options.LoadWith<BillPaymentCheck>(billPaymentCheck => billPaymentCheck.Address);
                options.LoadWith<Address>(address => address.State);
                options.LoadWith<BillPaymentCheck>(billPaymentCheck => billPaymentCheck.User);
                options.LoadWith<BillPaymentCheck>(billPaymentCheck => billPaymentCheck.BillPaymentCheckStatus);

            }

            return options;
        }

        /// <summary>
        /// Returns the checks referenced by any BillPaymentApply row whose BillPaymentFK equals id.
        /// Because checks are filtered by membership rather than joined, a check applied twice
        /// still appears once, and no match gives an empty list rather than null.
        /// </summary>
        public List<BillPaymentCheck> FindByBillPaymentId(int id)
        {
            List<BillPaymentCheck> billPaymentChecks = null;

            if (FindByBillPaymentIdCompiledQuery == null)
            {
                FindByBillPaymentIdCompiledQuery =
                    CompiledQuery.Compile((LorraniaDataContext dataContext, int? id1) =>

                        from billPaymentCheck1 in dataContext.BillPaymentChecks
                        where
                                (from billPaymentApply1 in dataContext.BillPaymentApplies
                                 where
                                     (billPaymentApply1.BillPaymentFK == id1)
                                 select
                                     billPaymentApply1.BillPaymentCheckFK
                                ).Distinct()
                            .Contains(billPaymentCheck1.BillPaymentCheckPK)
                        select
                            billPaymentCheck1
                );
            }

            // LoadOptions must be assigned before any query runs on the context. ToList forces
            // execution while the context is still open, and with tracking off the returned
            // entities are read-only snapshots.
            using (var dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;
                billPaymentChecks = FindByBillPaymentIdCompiledQuery(dataContext, id).ToList();
            }

            return billPaymentChecks;
        }

        /// <summary>
        /// Finds the by criteria.
        /// </summary>
        /// <param name="criteria">The criteria.</param>
        public List<BillPaymentCheck> FindByCriteria(BillPaymentCheckSearchCriteria criteria)
        {
            // Starts from all checks and narrows the query step by step before one ordered SQL
            // query runs; criteria must not be null, since it is read directly.
            List<BillPaymentCheck> billPaymentChecks = null;

            using (var dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;

                // Copied to a local so the filter lambdas below capture a fixed value.
                var currentBillPaymentCheckStatus = criteria.BillPaymentCheckStatus;

                var query =
                        from billPaymentCheck1 in dataContext.BillPaymentChecks
                        select
                            billPaymentCheck1
                    ;

                switch (criteria.SearchBy)
                {
                    case AccountingDictionary.BillPaymentCheckSearchByEnum.Vendor:
                    case AccountingDictionary.BillPaymentCheckSearchByEnum.Customer:
                    case AccountingDictionary.BillPaymentCheckSearchByEnum.Other:

                        // When SearchValue is not a Party, the filter still runs, matching only
                        // rows whose PartyFK is -1.
                        var id = -1;
                        var party = criteria.SearchValue as Party;
                        if (party != null)
                        {
                            id = party.Id;
                        }

                        query = query.Where(billPaymentCheck1 => billPaymentCheck1.PartyFK == id);

                        // A null status, a null code, or the code "001" adds no status filter; any
                        // other code keeps only checks whose joined status has that code.
                        if (currentBillPaymentCheckStatus != null
                            && currentBillPaymentCheckStatus.Code != null 
                            && currentBillPaymentCheckStatus.Code != "001")
                        {
                            query = query
                                        .Where(
                                            billPaymentCheck1 =>
                                                (billPaymentCheck1.BillPaymentCheckStatus.Code == currentBillPaymentCheckStatus.Code));
                        }

                        // The coalesce with a null default leaves the value unchanged. A date
                        // filter is added only when both From and To are set, so a From with no To
                        // filters nothing.
                        var dateRangeFrom1 = criteria.DateRangeFrom ?? default(DateTime?);
                        if (dateRangeFrom1 != null)
                        {
                            var dateRangeTo1 = criteria.DateRangeTo ?? default(DateTime?);
                            if (dateRangeTo1 != null)
                            {
                                // Both bounds are inclusive and compare full DateTime values, so a
                                // To value at midnight excludes rows stamped later that same day.
                                // CreateDate is used only for the CreateDate option; every other
                                // DateBy value filters on PostDate.
                                switch (criteria.DateBy)
                                {
                                    case AccountingDictionary.BillPaymentCheckSearchDateByEnum.CreateDate:
                                        query = query.Where(billPaymentCheck1 => (billPaymentCheck1.CreateDate >= (DateTime)criteria.DateRangeFrom)
                                            && (billPaymentCheck1.CreateDate <= (DateTime)criteria.DateRangeTo));
                                        break;
                                    default:
                                        query = query.Where(billPaymentCheck1 => (billPaymentCheck1.PostDate >= (DateTime)criteria.DateRangeFrom)
                                            && (billPaymentCheck1.PostDate <= (DateTime)criteria.DateRangeTo));
                                        break;
                                }
                            }
                        }
                        break;


                    // Same pattern as the party branch, but matches the user on UserFK, with -1
                    // when SearchValue is not a User.
                    case AccountingDictionary.BillPaymentCheckSearchByEnum.CheckedBy:

                        var id2 = -1;
                        var user = criteria.SearchValue as User;
                        if (user != null)
                        {
                            id2 = user.Id;
                        }

                        query = query.Where(billPaymentCheck1 => billPaymentCheck1.UserFK == id2);

                        if (currentBillPaymentCheckStatus != null
                            && currentBillPaymentCheckStatus.Code != null
                            && currentBillPaymentCheckStatus.Code != "001")
                        {
                            query = query
                                        .Where(
                                            billPaymentCheck1 =>
                                                (billPaymentCheck1.BillPaymentCheckStatus.Code == currentBillPaymentCheckStatus.Code));
                        }

                        var dateRangeFrom2 = criteria.DateRangeFrom ?? default(DateTime?);
                        if (dateRangeFrom2 != null)
                        {
                            var dateRangeTo2 = criteria.DateRangeTo ?? default(DateTime?);
                            if (dateRangeTo2 != null)
                            {
                                switch (criteria.DateBy)
                                {
                                    case AccountingDictionary.BillPaymentCheckSearchDateByEnum.CreateDate:
                                        query = query.Where(billPaymentCheck1 => (billPaymentCheck1.CreateDate >= (DateTime)criteria.DateRangeFrom)
                                            && (billPaymentCheck1.CreateDate <= (DateTime)criteria.DateRangeTo));
                                        break;
                                    default:
                                        query = query.Where(billPaymentCheck1 => (billPaymentCheck1.PostDate >= (DateTime)criteria.DateRangeFrom)
                                            && (billPaymentCheck1.PostDate <= (DateTime)criteria.DateRangeTo));
                                        break;

                                }
                            }
                        }
                        break;

                    // Every other search mode applies no party or user filter, only the status and
                    // date filters.
                    default:

                        if (currentBillPaymentCheckStatus != null
                            && currentBillPaymentCheckStatus.Code != null
                            && currentBillPaymentCheckStatus.Code != "001")
                        {
                            query = query
                                        .Where(
                                            billPaymentCheck1 =>
                                                (billPaymentCheck1.BillPaymentCheckStatus.Code == currentBillPaymentCheckStatus.Code));
                        }

                        // This condition governs the whole switch below, giving the same rule as
                        // the nested checks above: no date filter unless both ends are present.
                        if (criteria.DateRangeFrom != null && criteria.DateRangeTo != null)
                        switch (criteria.DateBy)
                        {
                            case AccountingDictionary.BillPaymentCheckSearchDateByEnum.CreateDate:
                                query = query.Where(billPaymentCheck1 => (billPaymentCheck1.CreateDate >= (DateTime)criteria.DateRangeFrom)
                                    && (billPaymentCheck1.CreateDate <= (DateTime)criteria.DateRangeTo));
                                break;
                            default:
                                query = query.Where(billPaymentCheck1 => (billPaymentCheck1.PostDate >= (DateTime)criteria.DateRangeFrom)
                                    && (billPaymentCheck1.PostDate <= (DateTime)criteria.DateRangeTo));
                                break;

                        }
                        break;
                }

                // Orders by status description ascending, then newest CreateDate first within each
                // status.
                var orderedQuery = query.OrderBy(billPaymentCheck1 => billPaymentCheck1.BillPaymentCheckStatus.Description);
                query = orderedQuery.ThenByDescending(billPaymentCheck1 => billPaymentCheck1.CreateDate);

                // The SQL runs here; every Where added above becomes part of one statement.
                billPaymentChecks = query.ToList();
            }

            return billPaymentChecks;
        }

        /// <summary>
        /// Determines whether no other check uses the check number.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="checkNumber">The check number.</param>
        public bool IsValidCheckNumber(int id, int checkNumber)
        {
            // Unlike the find methods, this context keeps the default tracking and load options,
            // which do not matter because only a count is read.
            var validCheckNumber = false;

            using (var dataContext = new LorraniaDataContext())
            {
                // Excluding the check's own primary key lets an existing check keep its number.
                // For example, if check 12 and check 15 both carry number 1005, (12, 1005) returns
                // false; if check 12 alone carries 1005, it returns true.
                var query = from billPaymentCheck1 in dataContext.BillPaymentChecks
                                    where billPaymentCheck1.BillPaymentCheckPK != id
                                    && billPaymentCheck1.CheckNumber == checkNumber
                                select
                                    billPaymentCheck1
                                ;

                // Count is translated to SQL, so no rows are materialized; the result is true only
                // when no other row has this number.
                validCheckNumber = query.Select(billPaymentCheck => billPaymentCheck).Count() == 0;
            }

            return validCheckNumber;
        }

        #endregion
    }
}

/*
 * Reads Party records through LINQ to SQL and hands them back as finished lists or single
 * entities, never as open queries. Each finder opens its own LorraniaDataContext, turns object
 * tracking off, attaches the DataLoadOptions held in LoadOptions so the chosen related records
 * arrive with each Party, runs the query with ToList or FirstOrDefault and then disposes the
 * context. The constructor fills LoadOptions from SetupLoadOptions(null), which turns on every
 * association. The three FindByCondition overloads build a query filter by filter, while the other
 * finders compile their query once into a static property and reuse it on later calls.
 */
#region

using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Maintenance.Dao;

#endregion

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    /// <summary>
    /// Data access for Party entities. Every query method copies the LoadOptions value into a fresh
    /// context, so changing LoadOptions affects only the queries started after the change.
    /// </summary>
    public class PartyDao : BaseDao<Party>, IPartyDao
    {
        #region Instance Methods and Functions

        /// <summary>
        /// Gives each new instance the full eager-loading set, so that every finder returns Parties
        /// with all ten associations filled unless a caller later assigns a narrower set.
        /// </summary>
        public PartyDao()
        {
            // SetupLoadOptions(null) takes its else branch, which registers all ten LoadWith
            // calls. The result is stored in LoadOptions and later copied onto every context this
            // class opens.
            LoadOptions = SetupLoadOptions(null);
        }

        /// <summary>
        /// Sets up eager loading of Party records.
        /// </summary>
        /// <param name="loadOptions">Set of options that allows eager loading to be turned on or off in any combination
        /// </param>
        public DataLoadOptions SetupLoadOptions(PartyDataLoadOptions loadOptions)
        {
            // A new DataLoadOptions is built on every call rather than edited in place. LINQ to
            // SQL does not allow load options to change once they are attached to a DataContext.
            var dlo = new DataLoadOptions();
            // A null argument means "load everything". A non-null argument loads only the
            // associations whose flag is true, so an options object with every flag false gives an
            // empty DataLoadOptions and no eager loading at all.
            if (loadOptions != null)
            {
                if (loadOptions. CurrencyCodeLoadWithParty)
                {
                    // Each LoadWith makes LINQ to SQL fetch that association in the same round
                    // trip as the Party row. With object tracking turned off in the finders,
                    // deferred loading does not happen, so associations left out here stay
                    // unloaded on the returned entities.
                    dlo. LoadWith<Party>(party1 => party1.CurrencyCode);
                }

                if (loadOptions. DiscountLoadWithParty)
                {
                    dlo. LoadWith<Party>(party1 => party1.Discount);
                }

                if (loadOptions. HardwareCertificationLoadWithParty)
                {
                    // The hardware certification flag maps to the CertificationType association.
                    dlo. LoadWith<Party>(party1 => party1.CertificationType);
                }

                if (loadOptions. MaterialCertificationLoadWithParty)
                {
                    // The material certification flag maps to the second association of that type,
                    // CertificationType1. Swapping the three CertificationType mappings would load
                    // the wrong certification for a flag.
                    dlo. LoadWith<Party>(party1 => party1.CertificationType1);
                }

                if (loadOptions. OutsideProcessingCertificationLoadWithParty)
                {
                    // The outside-processing certification flag maps to CertificationType2.
                    dlo. LoadWith<Party>(party1 => party1.CertificationType2);
                }

                if (loadOptions. PaymentMethodLoadWithParty)
                {
                    dlo. LoadWith<Party>(party1 => party1.PaymentMethod);
                }

                if (loadOptions. QualityLevelMethodLoadWithParty)
                {
                    dlo. LoadWith<Party>(party1 => party1.QualityLevel);
                }

                if (loadOptions. ShipViaLoadWithParty)
                {
                    dlo. LoadWith<Party>(party1 => party1.ShipVia);
                }

                if (loadOptions. TermLoadWithParty)
                {
                    dlo. LoadWith<Party>(party1 => party1.Term);
                }

                if (loadOptions. EstimatorLoadWithParty)
                {
                    // The estimator flag loads the User association. The flag name and the
                    // property name differ, so search by the flag when tracing estimator data.
                    dlo. LoadWith<Party>(party1 => party1.User);
                }
            }
            else
            {
                // The default set is the same ten associations that the flags can select, listed
                // in a different order. The order of LoadWith calls does not change the result.
                dlo. LoadWith<Party>(party1 => party1.CertificationType);
                dlo. LoadWith<Party>(party1 => party1.CertificationType1);
                dlo. LoadWith<Party>(party1 => party1.CertificationType2);
                dlo. LoadWith<Party>(party1 => party1.CurrencyCode);
                dlo. LoadWith<Party>(party1 => party1.Discount);
                dlo. LoadWith<Party>(party1 => party1.PaymentMethod);
                dlo. LoadWith<Party>(party1 => party1.QualityLevel);
                dlo. LoadWith<Party>(party1 => party1.ShipVia);
                dlo. LoadWith<Party>(party1 => party1.Term);
                dlo. LoadWith<Party>(party1 => party1.User);
            }

            // The options are returned, not assigned. A caller who wants them used by the finders
            // must store the result in LoadOptions.
            return dlo;
        }

        /// <summary>
        /// Find parties that are active.
        /// </summary>
        /// <returns>Generic list of Parties.</returns>
        public List<Party> FindAllActive()
        {
            // Stays null only if the query throws. On success it holds a list, which may be empty.
            List<Party> parties = null;

            // The context lives only for this call. The result is materialised inside the using
            // block because a deferred query cannot run after the context is disposed.
            using (var dataContext = new LorraniaDataContext())
            {
                // Tracking must be switched off before the first query runs on this context. The
                // returned Parties are detached, read-only snapshots that this context will not
                // submit changes for.
                dataContext. ObjectTrackingEnabled = false;
                // Attaches the eager-loading set. Like tracking, this must happen before any query
                // executes on the context.
                dataContext.LoadOptions = LoadOptions;

                // Active means InactiveDate is null. The Select(party => party) is an identity
                // projection and does not change the rows, and the result has no ORDER BY, so row
                // order is whatever the database returns.
                parties = dataContext.Parties.Where(
                    party1 => party1. InactiveDate == null).Select(party => party).ToList();
            }

            // Returns every active Party with no type, division or text filter.
            return parties;
        }

        /// <summary>
        /// Find parties based upon a specified condition.
        /// </summary>
        /// <param name="conditionType">-1: no records,
        /// 1: Party1.Customer == true,
        /// 2: Party1.Buyer == true, limited to Party_Buyers IN (SELECT BuyerFK FROM Party_Buyers
        /// WHERE PartyFK = @PartyFK) when a parent party is given,
        /// 3: Party1.Supplier == true,
        /// 4: Party1.Salesperson == true, limited to Party_Salespersons IN (SELECT SalespersonFK
        /// FROM Party_Salespersons WHERE PartyFK = @PartyFK) when a parent party is given</param>
        /// <param name="conditionBy">1: Phone or Fax Number, otherwise Name</param>
        /// <param name="conditionAt">0: Started With, 1: Ended With,
        /// 2: Contains</param>
        /// <param name="conditionValue">Search criteria</param>
        /// <param name="parentParty">The Party for whom the Buyers and/or Salespersons will be
        /// obtained (only used in FindByCondition selections 2, and 4</param>
        /// <param name="divisionId">Only returns Party records that are setup for this Division</param>
        /// <param name="includeArchived">If true, archived (inactive) Party are included in the collection,
        /// otherwise archived Party are not included.</param>
        /// <returns></returns>
        public List<Party> FindByCondition(int conditionType,
            int conditionBy, int conditionAt, string conditionValue,
             Party parentParty,
            int? divisionId, bool includeArchived)
        {
            // Stays null only if a query step throws.
            List<Party> parties = null;

            using (var dataContext = new LorraniaDataContext())
            {
                dataContext. ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;

                // The query is built up one Where at a time and is only sent to the database by
                // the ToList at the end. Each later filter is combined with AND against the
                // earlier ones.
                IQueryable<Party> queryParty = dataContext.Parties;

                // Any conditionType other than -1, 1, 2, 3 or 4 (for example 0 or 5) matches no
                // case and applies no type filter, so every Party type passes this step.
                switch (conditionType)
                {
                    // Query will return 0 records.
                    case -1:
                        // Matches no row because the query asks for PartyPK equal to -1. The later
                        // filters still compose, but the result is an empty list.
                        queryParty = queryParty.Where(
                            party1 => party1.PartyPK == -1);
                        break;
                    case 1: // Customer
                        queryParty = queryParty.Where(
                            party1 => party1. Customer == true);
                        break;
                    // Party1.PartyPK is in PartyBuyer.BuyerFK,
                    // only if PartyBuyer.PartyFK == PartyFK
                    case 2: // Buyer
                        // With no parent party, case 2 returns every Party flagged as Buyer. With
                        // a parent party, it returns only the buyers linked to that party.
                        if (parentParty != null)
                        {
                            // Translates to a subquery over PartyBuyers. parentParty.Id is read
                            // when the query runs at ToList. For example, if PartyBuyers holds
                            // rows (PartyFK 7, BuyerFK 12) and (7, 15), a parent with Id 7 limits
                            // the result to PartyPK 12 and 15.
                            queryParty = (from party1 in queryParty
                                          where (from partyBuyer1 in
                                                     dataContext.PartyBuyers
                                                 // The party specified
                                                 where partyBuyer1.PartyFK ==
                                                       parentParty.Id
                                                 select partyBuyer1.BuyerFK).Distinct().Contains(party1.PartyPK)
                                          select party1);
                        }

                        // Applies whether or not a parent party was given. A linked Party that is
                        // not flagged as Buyer is still dropped.
                        queryParty = queryParty.Where(party1 => party1. Buyer == true);
                        break;
                    case 3: // Supplier
                        queryParty = queryParty.Where(
                            party1 => party1. Supplier == true);
                        break;
                    // Party1.PartyPK is in PartySalesperson.SalespersonFK,
                    // only if PartySalesperson.PartyFK == PartyFK
                    case 4: // Salesperson
                        // The same pattern as the Buyer case, using PartySalespersons and the
                        // SalespersonFK column.
                        if (parentParty != null)
                        {
                            queryParty = (from party1 in queryParty
                                          where (from partySalesperson in
                                                     dataContext.PartySalespersons
                                                 // The party specified
                                                 where partySalesperson.PartyFK ==
                                                       parentParty.Id
                                                 select partySalesperson.SalespersonFK).Distinct().Contains(party1.PartyPK)
                                          select party1);
                        }

                        // Applied after the link restriction, so a linked Party must also carry
                        // the Salesperson flag.
                        queryParty = queryParty.Where(
                            party1 => party1. Salesperson == true);
                        break;
                }

                // A null divisionId skips the division filter and returns Parties from every
                // division.
                if (divisionId != null)
                {
                    // partyIDQuery is not run on its own. It becomes part of the main query's SQL
                    // through Contains, which costs no extra round trip. A Party with no
                    // PartyDivision row for this division is excluded.
                    var partyIDQuery =
                        dataContext.PartyDivisions.Where(
                            party3 =>
                            party3.DivisionFK ==
                            divisionId. Value). Select(
                                party2 => party2.PartyFK);

                    // A Party linked to the division more than once still appears only once,
                    // because the check is a membership test, not a join.
                    queryParty = queryParty.Where(
                        party1 => partyIDQuery.Contains(party1.PartyPK));
                }

                // Archived means InactiveDate holds a value. When includeArchived is true, this
                // step is skipped and active and archived Parties are both returned.
                if (includeArchived == false)
                {
                    queryParty = queryParty.Where(
                        party1 => party1. InactiveDate == null);
                }

                // search if there is any string remaining.
                if (conditionValue.Length > 0)
                {
                    // Text filters apply only when conditionValue is non-empty. conditionValue
                    // must not be null, because its Length is read first. A conditionBy of 1
                    // searches Phone and Fax, and any other value searches Name.
                    switch (conditionBy)
                    {
                        case 1: // Phone or Fax Number
                            // A conditionAt of 1 means ends-with and 2 means contains. Any other
                            // value, including 0, falls to starts-with.
                            switch (conditionAt)
                            {
                                case 1: // Ended With
                                    // The Phone and Fax tests are combined with OR, so a Party
                                    // matches when either number ends with the value. In the
                                    // generated SQL, a null Phone fails only its own side and the
                                    // Fax side can still match.
                                    queryParty =
                                        queryParty.Where(
                                            party1 =>
                                            party1.Phone.EndsWith(
                                                conditionValue) ||
                                            party1.Fax.EndsWith(conditionValue));
                                    break;
                                case 2: // Contains
                                    queryParty =
                                        queryParty.Where(
                                            party1 =>
                                            party1.Phone.Contains(
                                                conditionValue) ||
                                            party1.Fax.Contains(conditionValue));
                                    break;
                                default: // Starts With
                                    // For example, a conditionValue of "555" here keeps Parties
                                    // whose Phone or Fax begins with "555".
                                    queryParty =
                                        queryParty.Where(
                                            party1 =>
                                            party1.Phone.StartsWith(
                                                conditionValue) ||
                                            party1.Fax.StartsWith(conditionValue));
                                    break;
                            }
                            break;
                        default: // Name
                            // The Name search uses the same conditionAt codes as the phone search.
                            switch (conditionAt)
                            {
                                case 1: // Ended With
                                    queryParty = queryParty.Where(
                                        party1 => party1.Name.EndsWith(
                                            conditionValue));
                                    break;
                                case 2: // Contains
                                    queryParty = queryParty.Where(
                                        party1 => party1.Name.Contains(
                                            conditionValue));
                                    break;
                                default: // Starts With
                                    // For example, with conditionType 1, conditionBy 0,
                                    // conditionAt 0 and a value of "Ac", this keeps customers
                                    // whose Name begins with "Ac", after the division and archive
                                    // filters.
                                    queryParty = queryParty.Where(
                                        party1 => party1.Name.StartsWith(
                                            conditionValue));
                                    break;
                            }
                            break;
                    }
                }
                // Highest PartyPK comes first. ToList runs the single composed query while the
                // context is still open.
                parties = queryParty.OrderByDescending(party1 => party1.PartyPK).ToList();
            }

            return parties;
        }

        /// <summary>
        /// Find Parties based upon a criteria of specified condition for Items' search.
        /// </summary>
        /// <param name="conditionType">
        /// -1: no records, //Party1.PartyPK == -1
        /// 1: Customer, //Party1.Customer == true,
        /// 2: Buyer, //Party1.Buyer == true,
        /// 3: Supplier, //Party1.Supplier == true,
        /// 4: Salesperson, //Party1.Salesperson == true,
        /// 5: CustomerAndSupplier //Party1.Customer == true || Party1.Supplier == true
        /// </param>
        /// <param name="conditionBy">1: Phone or Fax Number, otherwise Name</param>
        /// <param name="conditionAt">0: Started With,
        /// 1: Ended With,
        /// 2: Contains</param>
        /// <param name="conditionValue">User entered search criteria.</param>
        /// <param name="parentItem">If the Item has ItemVendor records, only the Parties
        /// related to them are returned.
        /// </param>
        /// <param name="divisionId">Only returns Party records that are setup for this Division</param>
        /// <param name="includeArchived">If true, archived (inactive) Party are included in the collection,
        /// otherwise archived Party are not included.</param>
        /// <returns></returns>
        public List<Party> FindByCondition(int conditionType,
            int conditionBy, int conditionAt, string conditionValue,
             Item parentItem,
            int? divisionId, bool includeArchived)
        {
            // Stays null only if a query step throws.
            List<Party> parties = null;

            using (var dataContext = new LorraniaDataContext())
            {
                dataContext. ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;

                // Composed in the same way as the parent-party overload, but the relationship step
                // uses the Item's vendor list instead of buyer or salesperson links.
                IQueryable<Party> queryParty = dataContext.Parties;

                // The codes match the parent-party overload, plus 5, which is customer OR
                // supplier. Values outside -1 to 5 apply no type filter.
                switch (conditionType)
                {
                    // Query will return 0 records.
                    case -1:
                        // Forces an empty result whatever the later filters are.
                        queryParty = queryParty.Where(
                            party1 => party1.PartyPK == -1);
                        break;
                    case 1: // Customer
                        queryParty = queryParty.Where(
                            party1 => party1. Customer == true);
                        break;
                    case 2: // Buyer
                        queryParty = queryParty.Where(
                            party1 => party1. Buyer == true);
                        break;
                    case 3: // Supplier
                        queryParty = queryParty.Where(
                            party1 => party1. Supplier == true);
                        break;
                    case 4: // Salesperson
                        queryParty = queryParty.Where(
                            party1 => party1. Salesperson == true);
                        break;
                    case 5: // Customer and Supplier
                        // A Party flagged as both Customer and Supplier appears once, because this
                        // is a single row filter.
                        queryParty = queryParty.Where(
                            party1 => party1. Customer == true || party1. Supplier == true);
                        break;
                }

                // A null parentItem skips the vendor restriction entirely.
                if (parentItem != null)
                {
                    // This Count runs at once as its own round trip, before the main query. It
                    // decides whether the vendor restriction is added.
                    int count = (from itemVendor in dataContext.ItemVendors
                                 where itemVendor.ItemFK ==
                                       parentItem.Id
                                 select itemVendor).Count();

                    // When the item has no ItemVendor rows, no restriction is added, so the search
                    // falls back to all Parties that pass the other filters rather than returning
                    // nothing. For example, an item with vendors PartyFK 3 and 9 limits the result
                    // to those two Parties.
                    if (count > 0)
                    {
                        // If there are itemVendor records for this
                        // item, then use the related records.
                        queryParty = (from party1 in queryParty
                                      where (from itemVendor in dataContext.ItemVendors
                                             where itemVendor.ItemFK ==
                                                   parentItem.Id
                                             select itemVendor.PartyFK). Distinct().Contains(party1.PartyPK)
                                      select party1);
                    }
                }

                if (divisionId != null)
                {
                    // Unlike the parent-party overload, the nullable divisionId is compared
                    // directly. Inside this non-null branch, the comparison has the same effect as
                    // using divisionId.Value.
                    var partyIDQuery =
                        dataContext.PartyDivisions.Where(
                            party3 =>
                            party3.DivisionFK ==
                            divisionId). Select(
                                party2 => party2.PartyFK);

                    // Becomes an IN-style subquery in the same SQL statement as the main query.
                    queryParty = queryParty.Where(
                        party1 => partyIDQuery.Contains(party1.PartyPK));
                }

                // When includeArchived is true, this step is skipped and archived Parties stay in
                // the result.
                if (includeArchived == false)
                {
                    queryParty = queryParty.Where(
                        party1 => party1. InactiveDate == null);
                }

                // search if there is any string remaining.
                if (conditionValue.Length > 0)
                {
                    // Text matching follows the parent-party overload exactly: non-empty values
                    // only, 1 for Phone or Fax, and anything else for Name. conditionValue must
                    // not be null.
                    switch (conditionBy)
                    {
                        case 1: // Phone or Fax Number
                            // A conditionAt of 1 means ends-with and 2 means contains. Any other
                            // value means starts-with.
                            switch (conditionAt)
                            {
                                case 1: // Ended With
                                    // A match on either Phone or Fax keeps the Party.
                                    queryParty =
                                        queryParty.Where(
                                            party1 =>
                                            party1.Phone.EndsWith(
                                                conditionValue) ||
                                            party1.Fax.EndsWith(conditionValue));
                                    break;
                                case 2: // Contains
                                    queryParty =
                                        queryParty.Where(
                                            party1 =>
                                            party1.Phone.Contains(
                                                conditionValue) ||
                                            party1.Fax.Contains(conditionValue));
                                    break;
                                default: // Starts With
                                    queryParty =
                                        queryParty.Where(
                                            party1 =>
                                            party1.Phone.StartsWith(
                                                conditionValue) ||
                                            party1.Fax.StartsWith(conditionValue));
                                    break;
                            }
                            break;
                        default: // Name
                            // The Name search uses the same conditionAt mapping.
                            switch (conditionAt)
                            {
                                case 1: // Ended With
                                    queryParty = queryParty.Where(
                                        party1 => party1.Name.EndsWith(
                                            conditionValue));
                                    break;
                                case 2: // Contains
                                    queryParty = queryParty.Where(
                                        party1 => party1.Name.Contains(
                                            conditionValue));
                                    break;
                                default: // Starts With
                                    queryParty = queryParty.Where(
                                        party1 => party1.Name.StartsWith(
                                            conditionValue));
                                    break;
                            }
                            break;
                    }
                }
                // Highest PartyPK comes first, and the query runs before the context is disposed.
                parties = queryParty.OrderByDescending(party1 => party1.PartyPK).ToList();
            }

            return parties;
        }

        /// <summary>
        /// Find Parties of a specific type only.
        /// </summary>
        /// <param name="conditionType">
        /// 0: Customer, //Party1.Customer == true,
        /// 1: Salesperson, //Party1.Salesperson == true,
        /// 2: Buyer, //Party1.Buyer == true),
        /// 3: Supplier //Party1.Supplier == true).
        /// </param>
        /// <param name="includeArchived"></param>
        /// <returns></returns>
        public List<Party> FindByCondition(int conditionType, bool includeArchived)
        {
            // Stays null only if the query throws.
            List<Party> parties = null;

            using (var dataContext = new LorraniaDataContext())
            {
                dataContext. ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;

                IQueryable<Party> queryParty = dataContext.Parties;

                // These codes differ from the other overloads: here 0 is Customer, 1 Salesperson,
                // 2 Buyer and 3 Supplier, while elsewhere 1 is Customer and 2 is Buyer. Any other
                // value applies no type filter.
                switch (conditionType)
                {
                    case 0: // Customer
                        queryParty = queryParty.Where(
                            party1 => party1. Customer == true);
                        break;
                    case 1: // Salesperson
                        queryParty = queryParty.Where(
                            party1 => party1. Salesperson == true);
                        break;
                    case 2: // Buyer
                        queryParty = queryParty.Where(
                            party1 => party1. Buyer == true);
                        break;
                    case 3: // Supplier
                        queryParty = queryParty.Where(
                            party1 => party1. Supplier == true);
                        break;
                }

                // Archived Parties, those with a non-null InactiveDate, are dropped unless
                // includeArchived is true.
                if (includeArchived == false)
                {
                    queryParty = queryParty.Where(
                        party1 => party1. InactiveDate == null);
                }

                // No division or text filter applies here. The sort is by PartyPK, highest first.
                parties = queryParty.OrderByDescending(party1 => party1.PartyPK).ToList();
            }

            return parties;
        }

        /// <summary>
        /// Find active parties that are assigned to a specific division through the
        /// PartyDivision table.
        /// </summary>
        /// <param name="divisionId">Pass a valid Division ID</param>
        /// <returns>Generic List of Party with all sub-objects populated.</returns>
        public List<Party> FindByDivisionId(int divisionId)
        {
            // Stays null only if compiling or running the query throws.
            List<Party> parties = null;

            // The compiled query is built on the first call and kept in a static property. Later
            // calls, from any PartyDao instance, reuse it and skip translating the expression
            // again.
            if (compiledQueryFindByDivisionId == null)
            {
                // The delegate takes a context and a nullable division key. Only active Parties
                // whose PartyPK appears among that division's PartyDivision rows are returned.
                // Distinct on the key list does not change which Parties match.
                compiledQueryFindByDivisionId =
                    CompiledQuery.Compile(
                        (LorraniaDataContext dataContext, int? divisionId1) =>
                        from party1 in dataContext.Parties
                        where (from partyDivision1 in dataContext.PartyDivisions
                               where partyDivision1.DivisionFK == divisionId1
                               select partyDivision1.PartyFK).Distinct().Contains(party1.PartyPK) &&
                              party1.InactiveDate == null
                        select party1);
            }

            // A compiled query still needs a live context for each run, so each call opens and
            // disposes its own.
            using (var dataContext = new LorraniaDataContext())
            {
                dataContext. ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;

                // The int argument converts implicitly to the delegate's int? parameter. ToList
                // runs the query before the context closes. There is no OrderBy, so row order is
                // not fixed.
                parties = compiledQueryFindByDivisionId(dataContext, divisionId). ToList();
            }

            return parties;
        }

        /// <summary>
        /// Find all active buyers for a specified party.
        /// </summary>
        /// <param name="partyID">Pass a valid Party ID</param>
        /// <returns>Generic List of Party with all sub-objects populated.</returns>
        public List<Party> FindBuyers(int partyID)
        {
            // Stays null only if compiling or running the query throws.
            List<Party> parties = null;

            // Compiled once per process on first use, then shared by every instance.
            if (compiledQueryFindBuyers == null)
            {
                // Returns every active Party listed as a buyer for partyID in PartyBuyers, with no
                // filter on the DefaultBuyer column or the Buyer flag. For example, rows (PartyFK
                // 7, BuyerFK 12) and (7, 15) return Parties 12 and 15 if both are active.
                compiledQueryFindBuyers =
                    CompiledQuery.Compile(
                        (LorraniaDataContext dataContext, int? partyID1) =>
                        from party1 in dataContext.Parties
                        where (from partyBuyers1 in dataContext.PartyBuyers
                               where partyBuyers1.PartyFK == partyID1
                               select partyBuyers1.BuyerFK).Distinct().Contains(party1.PartyPK) &&
                              party1.InactiveDate == null
                        select party1);
            }

            using (var dataContext = new LorraniaDataContext())
            {
                dataContext. ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;

                // An unknown partyID gives an empty list, not null.
                parties = compiledQueryFindBuyers(dataContext, partyID). ToList();
            }

            return parties;
        }

        /// <summary>
        /// Return the list of Party that are stored in the database.  ***Inactive records are also
        /// considered.
        /// </summary>
        /// <param name="divisionId">Pass an integer representing a divisionId; only
        /// includes the parties if a record from PartyDivision exists for the given division.</param>
        /// <returns>Generic List of Party with all sub-objects populated.</returns>
        public List<Party> IncludeInactive(int divisionId)
        {
            // Stays null only if compiling or running the query throws.
            List<Party> parties = null;

            // The same lazy, static compile-once caching as FindByDivisionId.
            if (compiledQueryIncludeInactive == null)
            {
                // This matches the FindByDivisionId query except that it has no InactiveDate test,
                // so archived Parties in the division are returned too.
                compiledQueryIncludeInactive =
                    CompiledQuery.Compile(
                        (LorraniaDataContext dataContext, int? divisionId1) =>
                        from party1 in dataContext.Parties
                        where (from partyDivision1 in dataContext.PartyDivisions
                               where partyDivision1.DivisionFK == divisionId1
                               select partyDivision1.PartyFK).Distinct().Contains(party1.PartyPK)
                        select party1);
            }

            using (var dataContext = new LorraniaDataContext())
            {
                dataContext. ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;

                // A division with no PartyDivision rows gives an empty list. There is no OrderBy,
                // so row order is not fixed.
                parties =
                    compiledQueryIncludeInactive(dataContext, divisionId). ToList();
            }

            return parties;
        }

        /// <summary>
        /// Find the default salesperson by partyId.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Party FindDefaultSalespersonByPartyId(int id)
        {
            // Stays null when no default salesperson exists.
            Party party = null;

            // Compiled on first use and cached in a static property shared by all instances.
            if (compiledQueryFindDefaultSalespersonByPartyId == null)
            {
                // Picks the SalespersonFK values from PartySalespersons rows that belong to party
                // id and are marked DefaultSalesperson. InactiveDate and the Salesperson flag are
                // not checked, so an archived salesperson can be returned.
                compiledQueryFindDefaultSalespersonByPartyId =
                    CompiledQuery.Compile(
                        (LorraniaDataContext dataContext, int? id1) =>
                        from party1 in dataContext.Parties
                        where (from partySalesperson1 in dataContext.PartySalespersons
                               where partySalesperson1.PartyFK == id1 &&
                                     partySalesperson1.DefaultSalesperson == true
                               select partySalesperson1.SalespersonFK).Distinct().Contains(party1.PartyPK)
                        select party1);
            }

            using (var dataContext = new LorraniaDataContext())
            {
                dataContext. ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;

                // FirstOrDefault gives null when no row is marked default. When more than one is
                // marked, it returns whichever row the database yields first, because the query
                // has no ordering.
                party = compiledQueryFindDefaultSalespersonByPartyId(dataContext, id).FirstOrDefault();
            }

            return party;
        }

        /// <summary>
        /// Find the default buyer by partyId.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Party FindDefaultBuyerByPartyId(int id)
        {
            // Stays null when no default buyer exists.
            Party party = null;

            // Compiled on first use and cached in a static property shared by all instances.
            if (compiledQueryFindDefaultBuyerByPartyId == null)
            {
                // Picks the BuyerFK values from PartyBuyers rows for party id that are marked
                // DefaultBuyer. Archived buyers are not excluded.
                compiledQueryFindDefaultBuyerByPartyId =
                    CompiledQuery.Compile(
                        (LorraniaDataContext dataContext, int? id1) =>
                        from party1 in dataContext.Parties
                        where (from partyBuyer1 in dataContext.PartyBuyers
                               where partyBuyer1.PartyFK == id1 &&
                                     partyBuyer1.DefaultBuyer == true
                               select partyBuyer1.BuyerFK).Distinct().Contains(party1.PartyPK)
                        select party1);
            }

            using (var dataContext = new LorraniaDataContext())
            {
                dataContext. ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;

                // Gives null when no default buyer is marked. With several marked, the row
                // returned depends on database order.
                party = compiledQueryFindDefaultBuyerByPartyId(dataContext, id). FirstOrDefault();
            }

            return party;
        }

        /// <summary>
        /// Find the customer by itemId.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Party FindCustomerByItemId(int id)
        {
            // Stays null when the item does not exist or points to no Party.
            Party party = null;

            // Compiled on first use and cached in a static property shared by all instances.
            if (compiledQueryFindCustomerByItemId == null)
            {
                // The inner query reads the PartyFK of the Item whose ItemPK equals id, and the
                // outer query returns the Party with that key. The Customer flag and InactiveDate
                // are not checked, so whatever Party the item references is returned.
                compiledQueryFindCustomerByItemId =
                    CompiledQuery.Compile(
                        (LorraniaDataContext dataContext, int? id1) =>
                        from party1 in dataContext.Parties
                        where party1.PartyPK == (from item1 in dataContext.Items
                                                 where item1.ItemPK == id1
                                                 select item1.PartyFK).FirstOrDefault()
                        select party1);
            }

            using (var dataContext = new LorraniaDataContext())
            {
                dataContext. ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;

                // If no Item has this id, the inner query yields no key, no Party matches, and
                // FirstOrDefault returns null.
                party = compiledQueryFindCustomerByItemId(dataContext, id).FirstOrDefault();
            }

            return party;
        }

        #endregion

        /// <summary>
        /// Holds the compiled query behind FindByDivisionId. It is null until that method first
        /// runs, and it is static, so it is shared by every PartyDao.
        /// </summary>
        private static Func<LorraniaDataContext, int?, IQueryable<Party>>
        compiledQueryFindByDivisionId {
        get;
        set;
        }

        /// <summary>
        /// Holds the compiled query behind FindBuyers, filled on its first call.
        /// </summary>
        private static Func<LorraniaDataContext, int?, IQueryable<Party>>
        compiledQueryFindBuyers {
        get;
        set;
        }

        /// <summary>
        /// Holds the compiled query behind IncludeInactive, filled on its first call.
        /// </summary>
        private static Func<LorraniaDataContext, int?, IQueryable<Party>>
        compiledQueryIncludeInactive {
        get;
        set;
        }

        /// <summary>
        /// Holds the compiled query behind FindDefaultSalespersonByPartyId, filled on its first
        /// call.
        /// </summary>
        private static Func<LorraniaDataContext, int?, IQueryable<Party>>
        compiledQueryFindDefaultSalespersonByPartyId {
        get;
        set;
        }

        /// <summary>
        /// Holds the compiled query behind FindDefaultBuyerByPartyId, filled on its first call.
        /// </summary>
        private static Func<LorraniaDataContext, int?, IQueryable<Party>>
        compiledQueryFindDefaultBuyerByPartyId {
        get;
        set;
        }

        /// <summary>
        /// Holds the compiled query behind FindCustomerByItemId, filled on its first call. Like the
        /// other cached queries, it takes an int? key and returns an IQueryable of Party that must
        /// be run while its context is open.
        /// </summary>
        private static Func<LorraniaDataContext, int?, IQueryable<Party>>
        compiledQueryFindCustomerByItemId {
        get;
        set;
        }
    }
}

/*
 * Reads and updates request-for-quote rows through LINQ to SQL, opening a fresh
 * LorraniaDataContext per call with object tracking off, so returned entities are not tracked by
 * any context. SetupLoadOptions turns a RequestForQuoteDataLoadOptions flag set, or null for
 * everything, into the eager-load plan that each query attaches; the constructor stores the full
 * plan in LoadOptions. Both FindByCondition overloads compose IQueryable filters step by step and
 * run them with ToList before the context is disposed. The criteria overload passes its sort
 * choices through AddOrderBy and OrderOrThenBy. FindByProject and FindForSalesOrderCreation build
 * static compiled queries from expression trees on first use and reuse them on later calls.
 */
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System;
using System.Linq.Expressions;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    using BusinessObjects;
    using BusinessObjects.Enums;
    using BusinessObjects.LoadOptions;
    using Lorrania.Persistence.Maintenance.Dao;
    using Lorrania.Persistence.QueryParameters;

    /// <summary>
    /// The entity type is fixed by the BaseDao type argument. Between calls, the methods here keep
    /// nothing except LoadOptions and the static compiled-query properties, because each method
    /// builds and disposes its own context.
    /// </summary>
    public class RequestForQuoteDao : BaseDao<RequestForQuote>, IRequestForQuoteDao
    {
        #region Constructors
        public RequestForQuoteDao()
        {
            // Passing null selects the branch that registers every association. A default instance
            // therefore eager-loads all of them in FindByCondition(searchCriteria) and
            // FindByProject, which both attach LoadOptions.
            LoadOptions = SetupLoadOptions(null);
        }
        #endregion

        #region Set Options by Container Class
        /// <summary>
        /// Each true flag adds exactly one LoadWith rule. A null argument takes the else branch and
        /// registers all eighteen rules, the same set as an object with every flag true. Example: a
        /// flag object with only BuyerLoadWithRequestForQuote and CustomerLoadWithRequestForQuote
        /// true yields two rules, for Party and Party1, which is the plan FindByCondition by status
        /// requests.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(RequestForQuoteDataLoadOptions loadOptions)
        {
            // A new DataLoadOptions is built on every call, so no call shares or alters a plan
            // produced by another call.
            DataLoadOptions returnValue = new DataLoadOptions();

            // A non-null flag object with every flag false yields an empty plan, so nothing is
            // eager-loaded, which is the opposite of passing null.
            if (loadOptions != null)
            {
                // Several flag names differ from the member they load: ApprovedBy loads User,
                // AssignedEstimator loads User1, BillingAddress loads Address and ShippingAddress
                // loads Address1. Read the lambda, not the flag name, to see what is eager-loaded.
                if (loadOptions.ApprovedByLoadWithRequestForQuote)
                {
                    returnValue.LoadWith<RequestForQuote>(requestForQuote1 => requestForQuote1.User);
                }

                if (loadOptions.AssignedEstimatorLoadWithRequestForQuote)
                {
                    returnValue.LoadWith<RequestForQuote>(requestForQuote1 => requestForQuote1.User1);
                }

                if (loadOptions.BillingAddressLoadWithRequestForQuote)
                {
                    returnValue.LoadWith<RequestForQuote>(requestForQuote1 => requestForQuote1.Address);
                }

                // Buyer, Customer and Salesperson each map to a different Party association:
                // Party, Party1 and Party2 respectively.
                if (loadOptions.BuyerLoadWithRequestForQuote)
                {
                    returnValue.LoadWith<RequestForQuote>(requestForQuote1 => requestForQuote1.Party);
                }

                if (loadOptions.CurrencyCodeLoadWithRequestForQuote)
                {
                    returnValue.LoadWith<RequestForQuote>(requestForQuote1 => requestForQuote1.CurrencyCode);
                }

                if (loadOptions.CustomerLoadWithRequestForQuote)
                {
                    returnValue.LoadWith<RequestForQuote>(requestForQuote1 => requestForQuote1.Party1);
                }

                if (loadOptions.DiscountLoadWithRequestForQuote)
                {
                    returnValue.LoadWith<RequestForQuote>(requestForQuote1 => requestForQuote1.Discount);
                }

                if (loadOptions.DivisionLoadWithRequestForQuote)
                {
                    returnValue.LoadWith<RequestForQuote>(requestForQuote1 => requestForQuote1.Division);
                }

                // This rule is declared on Quote, not RequestForQuote, so it only takes effect
                // when Quote rows are materialized through a context using this plan.
                if (loadOptions.DivisionLoadWithQuote)
                {
                    returnValue.LoadWith<Quote>(quote1 => quote1.Division);
                }

                if (loadOptions.RequestForQuoteStatusLoadWithRequestForQuote)
                {
                    returnValue.LoadWith<RequestForQuote>(requestForQuote1 => requestForQuote1.RequestForQuoteStatus);
                }

                if (loadOptions.SalespersonLoadWithRequestForQuote)
                {
                    returnValue.LoadWith<RequestForQuote>(requestForQuote1 => requestForQuote1.Party2);
                }

                if (loadOptions.ShippingAddressLoadWithRequestForQuote)
                {
                    returnValue.LoadWith<RequestForQuote>(requestForQuote1 => requestForQuote1.Address1);
                }

                if (loadOptions.ShipViaLoadWithRequestForQuote)
                {
                    returnValue.LoadWith<RequestForQuote>(requestForQuote1 => requestForQuote1.ShipVia);
                }

                // The State rule applies to every Address loaded, so when both address flags are
                // set it fills State on Address and Address1 alike.
                if (loadOptions.StateLoadWithAddress)
                {
                    returnValue.LoadWith<Address>(address1 => address1.State);
                }

                if (loadOptions.TermLoadWithRequestForQuote)
                {
                    returnValue.LoadWith<RequestForQuote>(requestForQuote1 => requestForQuote1.Term);
                }

                if (loadOptions.UserLoadWithQuote)
                {
                    returnValue.LoadWith<Quote>(quote1 => quote1.User);
                }

                // Party.User is loaded for any Party the context materializes, including the
                // Party, Party1 and Party2 associations when those are also eager-loaded.
                if (loadOptions.EstimatorLoadWithParty)
                {
                    returnValue.LoadWith<Party>(party1 => party1.User);
                }
                if (loadOptions.ProjectLoadWithRFQ)
                {
                    returnValue.LoadWith<RequestForQuote>(requestForQuote1 => requestForQuote1.Project);
                }
            }

            else
            {
                // The default plan holds fourteen RequestForQuote rules (including Project), one
                // Address rule, two Quote rules and one Party rule, eighteen in all, matching one
                // rule per flag above.
                returnValue.LoadWith<RequestForQuote>(requestForQuote1 => requestForQuote1.Address);
                returnValue.LoadWith<RequestForQuote>(requestForQuote1 => requestForQuote1.Address1);
                returnValue.LoadWith<RequestForQuote>(requestForQuote1 => requestForQuote1.CurrencyCode);
                returnValue.LoadWith<RequestForQuote>(requestForQuote1 => requestForQuote1.Discount);
                returnValue.LoadWith<RequestForQuote>(requestForQuote1 => requestForQuote1.Division);
                returnValue.LoadWith<RequestForQuote>(requestForQuote1 => requestForQuote1.Party);
                returnValue.LoadWith<RequestForQuote>(requestForQuote1 => requestForQuote1.Party1);
                returnValue.LoadWith<RequestForQuote>(requestForQuote1 => requestForQuote1.Party2);
                returnValue.LoadWith<RequestForQuote>(requestForQuote1 => requestForQuote1.RequestForQuoteStatus);
                returnValue.LoadWith<RequestForQuote>(requestForQuote1 => requestForQuote1.ShipVia);
                returnValue.LoadWith<RequestForQuote>(requestForQuote1 => requestForQuote1.Term);
                returnValue.LoadWith<RequestForQuote>(requestForQuote1 => requestForQuote1.User);
                returnValue.LoadWith<RequestForQuote>(requestForQuote1 => requestForQuote1.User1);
                returnValue.LoadWith<Address>(address1 => address1.State);
                returnValue.LoadWith<Quote>(quote1 => quote1.Division);
                returnValue.LoadWith<Quote>(quote1 => quote1.User);
                returnValue.LoadWith<Party>(party1 => party1.User);
                returnValue.LoadWith<RequestForQuote>(requestForQuote1 => requestForQuote1.Project);
            }

            return returnValue;
        }
        #endregion

        /// <summary>
        /// Find Method to Search RFQ by optional parameters
        /// </summary>
        /// <param name="requestForQuoteStatus">RequestForQuote Status</param>
        /// <param name="conditionBy">Optional Condition By Property</param>
        /// <param name="conditionValue">Optional Condition By Value</param>
        /// <param name="fromDate">Optional From Date</param>
        /// <param name="toDate">Optional To Date</param>
        /// <param name="divisionId">Division</param>
        /// <returns>List of RequestForQuote</returns>
        public List<RequestForQuote> FindByCondition(RequestForQuoteStatus requestForQuoteStatus, QuoteDictionary.RequestForQuoteSearchByEnum? conditionBy, object conditionValue, DateTime? fromDate, DateTime? toDate, int divisionId)
        {
            List<RequestForQuote> returnValue = null;

            // Each call opens and disposes its own context, so returned entities cannot fetch
            // further associations afterwards. Anything needed later must come through the load
            // options set below.
            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                // With tracking off the context is read-only and deferred loading stops as well,
                // which is why associations must be eager-loaded. This flag must be set before the
                // first query runs on the context.
                dataContext.ObjectTrackingEnabled = false;
                // Only Party and Party1 are eager-loaded here, a smaller plan than the full class
                // default held in LoadOptions.
                RequestForQuoteDataLoadOptions dlo = new RequestForQuoteDataLoadOptions();
                dlo.BuyerLoadWithRequestForQuote = true;
                dlo.CustomerLoadWithRequestForQuote = true;
                dataContext.LoadOptions = this.SetupLoadOptions(dlo);

                // The division filter is always applied. Every later filter is ANDed onto this
                // query, and nothing reaches the database until ToList.
                var query = from requestForQuote1 in dataContext.RequestForQuotes
                            where (requestForQuote1.DivisionFK == divisionId)
                            select requestForQuote1;

                // A null status leaves all statuses in. Otherwise the status Id is compared with
                // RequestForQuoteStatusFK.
                if (requestForQuoteStatus != null && requestForQuoteStatus is RequestForQuoteStatus)
                {
                    query = from requestForQuote1 in query
                            where (requestForQuote1.RequestForQuoteStatusFK == requestForQuoteStatus.Id)
                            select requestForQuote1;
                }

                // A null conditionBy, or an enum value with no case below, adds no filter and
                // leaves only the division and status conditions.
                if (conditionBy != null)
                {
                    switch (conditionBy)
                    {
                        case QuoteDictionary.RequestForQuoteSearchByEnum.RequestForQuoteNumber:
                            {
                                // ToString is called without a null check, so a null
                                // conditionValue throws NullReferenceException here. An empty
                                // string instead leaves the query unfiltered.
                                string value = conditionValue.ToString();

                                if (value.Length > 0)
                                {
                                    // Equals on a string column becomes an SQL equality, so the
                                    // whole value must match rather than a prefix, and case
                                    // handling follows the database collation.
                                    query = from requestForQuote1 in query
                                            where requestForQuote1.RequestForQuoteNumber.Equals(value)
                                            select requestForQuote1;
                                }

                                break;
                            }
                        case QuoteDictionary.RequestForQuoteSearchByEnum.Customer:
                            {
                                // The as cast yields null for a null value or for any object that
                                // is not a Party, and either case silently skips the filter.
                                // Matching uses the Party's Id against CustomerFK.
                                Party customer = conditionValue as Party;

                                if (customer != null)
                                {
                                    query = from requestForQuote1 in query
                                            where (requestForQuote1.CustomerFK == customer.Id)
                                            select requestForQuote1;
                                }
                            }
                            break;
                        case QuoteDictionary.RequestForQuoteSearchByEnum.Salesperson:
                            {
                                // This case follows the customer pattern but matches
                                // SalespersonFK. The Buyer case below matches BuyerFK in the same
                                // way.
                                Party salesperson = conditionValue as Party;

                                if (salesperson != null)
                                {
                                    query = from requestForQuote1 in query
                                            where (requestForQuote1.SalespersonFK == salesperson.Id)
                                            select requestForQuote1;
                                }
                            }
                            break;
                        case QuoteDictionary.RequestForQuoteSearchByEnum.Buyer:
                            {
                                Party buyer = conditionValue as Party;

                                if (buyer != null)
                                {
                                    query = from requestForQuote1 in query
                                            where (requestForQuote1.BuyerFK == buyer.Id)
                                            select requestForQuote1;
                                }
                            }
                            break;
                        case QuoteDictionary.RequestForQuoteSearchByEnum.AssignedUser:
                            {
                                // AssignedUser expects a User, not a Party, and compares its Id
                                // with AssignedEstimatorFK; any other object skips the filter.
                                User user = conditionValue as User;

                                if (user != null)
                                {
                                    query = from requestForQuote1 in query
                                            where (requestForQuote1.AssignedEstimatorFK == user.Id)
                                            select requestForQuote1;
                                }
                            }
                            break;
                        case QuoteDictionary.RequestForQuoteSearchByEnum.FollowUpDate:
                            {
                                // Both bounds are required and both are inclusive. If either bound
                                // is missing, the date condition is dropped entirely rather than
                                // treated as open-ended. Rows with a null FollowUpDate never
                                // satisfy the SQL comparison.
                                if (fromDate != null && toDate != null)
                                {
                                    query = from requestForQuote1 in query
                                            where (requestForQuote1.FollowUpDate >= fromDate && requestForQuote1.FollowUpDate <= toDate)
                                            select requestForQuote1;
                                }
                            }
                            break;
                        case QuoteDictionary.RequestForQuoteSearchByEnum.CloseDate:
                            {
                                // CloseDate and ApproveDate follow the same inclusive two-bound
                                // rule. The bounds are compared as full DateTime values, so a
                                // toDate at midnight excludes rows later on that same day.
                                if (fromDate != null && toDate != null)
                                {
                                    query = from requestForQuote1 in query
                                            where (requestForQuote1.CloseDate >= fromDate && requestForQuote1.CloseDate <= toDate)
                                            select requestForQuote1;
                                }
                            }
                            break;
                        case QuoteDictionary.RequestForQuoteSearchByEnum.ApproveDate:
                            {
                                if (fromDate != null && toDate != null)
                                {
                                    query = from requestForQuote1 in query
                                            where (requestForQuote1.ApproveDate >= fromDate && requestForQuote1.ApproveDate <= toDate)
                                            select requestForQuote1;
                                }
                            }
                            break;
                        case QuoteDictionary.RequestForQuoteSearchByEnum.CustomerRequestForQuoteNumber:
                            {
                                // This is the same whole-value match as RequestForQuoteNumber, but
                                // against CustomerRequestForQuoteNumber. A null conditionValue
                                // throws here as well.
                                string value = conditionValue.ToString();

                                if (value.Length > 0)
                                {
                                    query = from requestForQuote1 in query
                                            where requestForQuote1.CustomerRequestForQuoteNumber.Equals(value)
                                            select requestForQuote1;
                                }

                                break;
                            }
                    }
                }

                // Sorting by the primary key descending returns higher keys first. ToList runs
                // inside the using block because enumerating the query after the context is
                // disposed would fail.
                returnValue = query.OrderByDescending(requestForQuote1 => requestForQuote1.RequestForQuotePK).ToList();
            }

            return returnValue;
        }

        /// <summary>
        /// Find Method to Search RFQ by optional parameters
        /// </summary>
        /// <param name="searchCriteria">Search Criteria</param>
        /// <returns>List of RequestForQuote</returns>
        public List<RequestForQuote> FindByCondition(RequestForQuoteSearchCriteria searchCriteria)
        {
            List<RequestForQuote> returnValue = null;

            // Division, Estimator, CatalogCategory, ItemClassRangeFrom, LocationRangeFrom and
            // RequestForQuoteStatus are read on every call without null checks, so each must be an
            // object, with Id 0 meaning no filter. The other nested objects are read only when
            // their switch or their From value enables them.
            using (var dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                // This uses the instance plan, by default the full set from the constructor, so
                // rows arrive with Party1, Address, RequestForQuoteStatus and the other
                // associations already filled.
                dataContext.LoadOptions = this.LoadOptions;

                // The variable is typed as IQueryable so the filters below can reassign it and
                // AddOrderBy can replace it through a ref parameter.
                IQueryable<RequestForQuote> query = dataContext.RequestForQuotes;

                // Keeps RFQs whose CustomerFK appears among the PartyFK values linked to the
                // chosen customer group. The inner Distinct and Contains become a subquery in the
                // same SQL statement, so group rows are never fetched separately.
                if (searchCriteria.SearchByCustomerGroup)
                {
                    query = from requestForQuote1 in query
                            where
                                (from partyCustomerGroup1 in
                                     (from partyCustomerGroup1 in dataContext.PartyCustomerGroups
                                      where
                                          (partyCustomerGroup1.CustomerGroupFK == searchCriteria.CustomerGroup.Id)
                                      select partyCustomerGroup1)
                                 select partyCustomerGroup1.PartyFK).Distinct()
                                .Contains(requestForQuote1.CustomerFK)
                            select requestForQuote1;
                }

                // Customer bounds are compared by Party1 name, not by Id, so all customers sharing
                // a name are included or excluded together.
                if (searchCriteria.SearchByCustomerRange)
                {
                    // With an upper bound, the range is inclusive at both ends and uses SQL string
                    // ordering. Example: From Acme and To Baker keep Acme, Axel and Baker, but
                    // drop Bakery, which sorts after Baker.
                    if (searchCriteria.CustomerRangeTo.Id != 0)
                    {
                        query = from requestForQuote1 in query
                                where
                                    (requestForQuote1.Party1.Name.CompareTo(searchCriteria.CustomerRangeFrom.Name) >= 0)
                                    &&
                                    (requestForQuote1.Party1.Name.CompareTo(searchCriteria.CustomerRangeTo.Name) <= 0)
                                select requestForQuote1;
                    }
                    else
                    {
                        // Without an upper bound (To Id 0), only an exact match on the lower
                        // bound's name is kept. CustomerRangeTo must still be a non-null object
                        // for its Id to be read.
                        query = from requestForQuote1 in query
                                where ((requestForQuote1.Party1.Name) == searchCriteria.CustomerRangeFrom.Name)
                                select requestForQuote1;
                    }
                }

                // Here Id 0 means no division filter, unlike the status overload above, where a
                // division is always required.
                if (searchCriteria.Division.Id != 0)
                {
                    query = from requestForQuote1 in query
                            where
                                (requestForQuote1.DivisionFK == searchCriteria.Division.Id)
                            select requestForQuote1;
                }

                // The estimator Id is matched against AssignedEstimatorFK, and Id 0 skips this
                // filter.
                if (searchCriteria.Estimator.Id != 0)
                {
                    query = from requestForQuote1 in query
                            where
                                (requestForQuote1.AssignedEstimatorFK == searchCriteria.Estimator.Id)
                            select requestForQuote1;
                }

                // Nested subqueries first find the items in the chosen catalog category, then the
                // RFQ lines using those items, then the RFQs owning such a line. An RFQ passes if
                // at least one of its lines qualifies, so an RFQ with no lines never passes.
                if (searchCriteria.CatalogCategory.Id != 0)
                {
                    query = from requestForQuote1 in query
                            where
                                (
                                    from requestForQuoteLine1 in dataContext.RequestForQuoteLines
                                    where
                                        (from itemCatalogCategory1 in dataContext.ItemCatalogCategories
                                         where (itemCatalogCategory1.CatalogCategoryFK == searchCriteria.CatalogCategory.Id)
                                         select itemCatalogCategory1.ItemFK).Distinct()
                                        .Contains(requestForQuoteLine1.ItemFK)
                                    select requestForQuoteLine1.RequestForQuoteFK).Distinct()
                                .Contains(requestForQuote1.RequestForQuotePK)
                            select requestForQuote1;
                }

                // The item filters work on the part numbers of RFQ lines, and an RFQ is kept when
                // any one of its lines matches.
                if (searchCriteria.ItemRangeFrom != string.Empty)
                {
                    // With both bounds given, PartNumber is compared as an inclusive string range
                    // in SQL collation order, and ExactMatch has no effect in this branch.
                    if (searchCriteria.ItemRangeTo != string.Empty)
                    {
                        query = from requestForQuote1 in query
                                where
                                    (from requestForQuoteLine1 in
                                         (from requestForQuoteLine1 in dataContext.RequestForQuoteLines
                                          where
                                              (requestForQuoteLine1.Item.PartNumber.CompareTo(searchCriteria.ItemRangeFrom) >= 0)
                                              &&
                                              (requestForQuoteLine1.Item.PartNumber.CompareTo(searchCriteria.ItemRangeTo) <= 0)
                                          select requestForQuoteLine1)
                                     select requestForQuoteLine1.RequestForQuoteFK).Distinct()
                                    .Contains(requestForQuote1.RequestForQuotePK)
                                select requestForQuote1;
                    }
                    else if (searchCriteria.ExactMatch)
                    {
                        // With only a lower bound and ExactMatch set, the part number must equal
                        // ItemRangeFrom exactly.
                        query = from requestForQuote1 in query
                                where (from requestForQuoteLine1 in
                                          (from requestForQuoteLine1 in dataContext.RequestForQuoteLines
                                           where
                                               (requestForQuoteLine1.Item.PartNumber == searchCriteria.ItemRangeFrom)
                                           select requestForQuoteLine1)
                                         select requestForQuoteLine1.RequestForQuoteFK).Distinct()
                                    .Contains(requestForQuote1.RequestForQuotePK)
                                select requestForQuote1;
                    }
                    else
                    {
                        // With only a lower bound and ExactMatch unset, StartsWith becomes a
                        // prefix LIKE. Example: From AB matches AB, AB-100 and ABC.
                        query = from requestForQuote1 in query
                                where
                                    (from requestForQuoteLine1 in
                                         (from requestForQuoteLine1 in dataContext.RequestForQuoteLines
                                          where
                                              (requestForQuoteLine1.Item.PartNumber.StartsWith(searchCriteria.ItemRangeFrom))
                                          select requestForQuoteLine1)
                                     select requestForQuoteLine1.RequestForQuoteFK).Distinct()
                                    .Contains(requestForQuote1.RequestForQuotePK)
                                select requestForQuote1;
                    }
                }

                // Item class bounds follow the customer-range pattern through the items on the
                // RFQ's lines. A non-zero upper Id gives an inclusive name range; otherwise the
                // name must match the lower bound exactly.
                if (searchCriteria.ItemClassRangeFrom.Id != 0)
                {
                    if (searchCriteria.ItemClassRangeTo.Id != 0)
                    {
                        query = from requestForQuote1 in query
                                where
                                    (from requestForQuoteLine1 in
                                         (from requestForQuoteLine1 in dataContext.RequestForQuoteLines
                                          where
                                              (requestForQuoteLine1.Item.ItemClass.Name.CompareTo(searchCriteria.ItemClassRangeFrom.Name) >= 0)
                                              &&
                                              (requestForQuoteLine1.Item.ItemClass.Name.CompareTo(searchCriteria.ItemClassRangeTo.Name) <= 0)
                                          select requestForQuoteLine1)
                                     select requestForQuoteLine1.RequestForQuoteFK).Distinct()
                                    .Contains(requestForQuote1.RequestForQuotePK)
                                select requestForQuote1;
                    }
                    else
                    {
                        query = from requestForQuote1 in query
                                where
                                    (from requestForQuoteLine1 in
                                         (from requestForQuoteLine1 in dataContext.RequestForQuoteLines
                                          where
                                              (requestForQuoteLine1.Item.ItemClass.Name == searchCriteria.ItemClassRangeFrom.Name)
                                          select requestForQuoteLine1)
                                     select requestForQuoteLine1.RequestForQuoteFK).Distinct()
                                    .Contains(requestForQuote1.RequestForQuotePK)
                                select requestForQuote1;
                    }
                }

                // Location bounds add a third level. Inventory locations whose Location
                // description qualifies yield a set of items; RFQ lines using those items yield
                // RFQ keys; the outer query keeps those RFQs.
                if (searchCriteria.LocationRangeFrom.Id != 0)
                {
                    if (searchCriteria.LocationRangeTo.Id != 0)
                    {
                        // With both bounds, Description is compared as an inclusive string range.
                        // An item stocked in several locations qualifies if any one of those
                        // locations is in range.
                        query = from requestForQuote1 in query
                                where
                                    (from requestForQuoteLine1 in
                                         (from requestForQuoteLine1 in dataContext.RequestForQuoteLines
                                          where
                                              (from itemInventoryLocation1 in
                                                   (from itemInventoryLocation1 in dataContext.ItemInventoryLocations
                                                    where
                                                        (itemInventoryLocation1.Location.Description.CompareTo(searchCriteria.LocationRangeFrom.Description) >= 0)
                                                        &&
                                                        (itemInventoryLocation1.Location.Description.CompareTo(searchCriteria.LocationRangeTo.Description) <= 0)
                                                    select itemInventoryLocation1)
                                               select itemInventoryLocation1.ItemFK).Distinct()
                                              .Contains(requestForQuoteLine1.ItemFK)
                                          select requestForQuoteLine1)
                                     select requestForQuoteLine1.RequestForQuoteFK).Distinct()
                                    .Contains(requestForQuote1.RequestForQuotePK)
                                select requestForQuote1;
                    }
                    else
                    {
                        // Without an upper bound, only locations whose Description equals the
                        // lower bound's Description count.
                        query = from requestForQuote1 in query
                                where
                                    (from requestForQuoteLine1 in
                                         (from requestForQuoteLine1 in dataContext.RequestForQuoteLines
                                          where
                                              (from itemInventoryLocation1 in
                                                   (from itemInventoryLocation1 in dataContext.ItemInventoryLocations
                                                    where
                                                        (itemInventoryLocation1.Location.Description == searchCriteria.LocationRangeFrom.Description)
                                                    select itemInventoryLocation1)
                                               select itemInventoryLocation1.ItemFK).Distinct()
                                              .Contains(requestForQuoteLine1.ItemFK)
                                          select requestForQuoteLine1)
                                     select requestForQuoteLine1.RequestForQuoteFK).Distinct()
                                    .Contains(requestForQuote1.RequestForQuotePK)
                                select requestForQuote1;
                    }
                }

                if (searchCriteria.CatalogCategory.Id != 0)
                {
                    query = from requestForQuote1 in query
                            where
                                (
                                    from requestForQuoteLine1 in dataContext.RequestForQuoteLines
                                    where
                                        (from itemCatalogCategory1 in dataContext.ItemCatalogCategories
                                         where (itemCatalogCategory1.CatalogCategoryFK == searchCriteria.CatalogCategory.Id)
                                         select itemCatalogCategory1.ItemFK).Distinct()
                                        .Contains(requestForQuoteLine1.ItemFK)
                                    select requestForQuoteLine1.RequestForQuoteFK).Distinct()
                                .Contains(requestForQuote1.RequestForQuotePK)
                            select requestForQuote1;
                }

                // A status Id of 0 means any status is accepted.
                if (searchCriteria.RequestForQuoteStatus.Id != 0)
                {
                    query = from requestForQuote1 in query
                            where
                                (requestForQuote1.RequestForQuoteStatusFK == searchCriteria.RequestForQuoteStatus.Id)
                            select requestForQuote1;
                }

                // Each date range needs both ends; a From without a To is ignored. The bounds are
                // inclusive full DateTime values, so a To at midnight drops rows later that day.
                // The create, due, inquiry, close and follow-up ranges all work this way and
                // combine with AND.
                if (searchCriteria.CreateDateRangeFrom.HasValue)
                {
                    if (searchCriteria.CreateDateRangeTo.HasValue)
                    {
                        query = from requestForQuote1 in query
                                where requestForQuote1.CreateDate >= searchCriteria.CreateDateRangeFrom && requestForQuote1.CreateDate <= searchCriteria.CreateDateRangeTo
                                select requestForQuote1;
                    }
                }

                if (searchCriteria.DueDateRangeFrom.HasValue)
                {
                    if (searchCriteria.DueDateRangeTo.HasValue)
                    {
                        query = from requestForQuote1 in query
                                where requestForQuote1.DueDate >= searchCriteria.DueDateRangeFrom && requestForQuote1.DueDate <= searchCriteria.DueDateRangeTo
                                select requestForQuote1;
                    }
                }

                if (searchCriteria.InquiryDateRangeFrom.HasValue)
                {
                    if (searchCriteria.InquiryDateRangeTo.HasValue)
                    {
                        query = from requestForQuote1 in query
                                where requestForQuote1.InquiryDate >= searchCriteria.InquiryDateRangeFrom && requestForQuote1.InquiryDate <= searchCriteria.InquiryDateRangeTo
                                select requestForQuote1;
                    }
                }

                if (searchCriteria.CloseDateRangeFrom.HasValue)
                {
                    if (searchCriteria.CloseDateRangeTo.HasValue)
                    {
                        query = from requestForQuote1 in query
                                where requestForQuote1.CloseDate >= searchCriteria.CloseDateRangeFrom && requestForQuote1.CloseDate <= searchCriteria.CloseDateRangeTo
                                select requestForQuote1;
                    }
                }

                if (searchCriteria.FollowUpDateRangeFrom.HasValue)
                {
                    if (searchCriteria.FollowUpDateRangeTo.HasValue)
                    {
                        query = from requestForQuote1 in query
                                where requestForQuote1.FollowUpDate >= searchCriteria.FollowUpDateRangeFrom && requestForQuote1.FollowUpDate <= searchCriteria.FollowUpDateRangeTo
                                select requestForQuote1;
                    }
                }

                // Sorting must come after every filter. OrderOrThenBy chooses between OrderBy and
                // ThenBy by looking at the outermost call, so a Where added after a sort would
                // make the next key start a new primary order. The slots are applied in order One
                // to Four, and UnSelected slots are skipped. Example: One CustomerName, Two
                // UnSelected, Three DueDate gives OrderBy(Party1.Name).ThenBy(DueDate).
                if (searchCriteria.RequestForQuoteReportSortByOptionsEnumOne != QuoteDictionary.RequestForQuoteReportSortByOptionsEnum.UnSelected)
                {
                    this.AddOrderBy(ref query, searchCriteria.RequestForQuoteReportSortByOptionsEnumOne);
                }

                if (searchCriteria.RequestForQuoteReportSortByOptionsEnumTwo != QuoteDictionary.RequestForQuoteReportSortByOptionsEnum.UnSelected)
                {
                    this.AddOrderBy(ref query, searchCriteria.RequestForQuoteReportSortByOptionsEnumTwo);
                }

                if (searchCriteria.RequestForQuoteReportSortByOptionsEnumThree != QuoteDictionary.RequestForQuoteReportSortByOptionsEnum.UnSelected)
                {
                    this.AddOrderBy(ref query, searchCriteria.RequestForQuoteReportSortByOptionsEnumThree);
                }

                if (searchCriteria.RequestForQuoteReportSortByOptionsEnumFour != QuoteDictionary.RequestForQuoteReportSortByOptionsEnum.UnSelected)
                {
                    this.AddOrderBy(ref query, searchCriteria.RequestForQuoteReportSortByOptionsEnumFour);
                }

                // If no sort slot is selected, no ORDER BY is emitted and row order is left to the
                // database. The query runs here while the context is still open.
                returnValue = query.ToList();
            }

            return returnValue;
        }

        /// <summary>
        /// Inspects the outermost expression node. If it is a Queryable.OrderBy or ThenBy call, the
        /// query is already ordered and the key is appended as a secondary sort; otherwise the key
        /// starts a new primary order. Only those two method names are recognized, so a descending
        /// call on top would make the next key restart the ordering.
        /// </summary>
        private static IQueryable<RequestForQuote> OrderOrThenBy<TKey>(IQueryable<RequestForQuote> query, Expression<Func<RequestForQuote, TKey>> keySelector)
        {
            MethodCallExpression call = query.Expression as MethodCallExpression;
            if (call != null && call.Method.DeclaringType == typeof(Queryable) && (call.Method.Name == "OrderBy" || call.Method.Name == "ThenBy"))
            {
                // ThenBy needs an IOrderedQueryable. The check above establishes that the top node
                // came from an OrderBy or ThenBy call, whose result has that type.
                return ((IOrderedQueryable<RequestForQuote>)query).ThenBy(keySelector);
            }
            return query.OrderBy(keySelector);
        }

        /// <summary>
        /// Builds the key selector as an expression tree from property-name strings and passes it
        /// to OrderOrThenBy. The ref parameter replaces the caller's query with the sorted one, and
        /// an option with no case leaves the query unchanged.
        /// </summary>
        private void AddOrderBy(ref IQueryable<RequestForQuote> query, QuoteDictionary.RequestForQuoteReportSortByOptionsEnum sortByOption)
        {
            switch (sortByOption)
            {
                case QuoteDictionary.RequestForQuoteReportSortByOptionsEnum.CustomerName:
                    {
                        // Expression.Property resolves names at run time. Renaming Party1 or Name
                        // still compiles, but this line then throws ArgumentException whenever
                        // this option is chosen.
                        var parameter = Expression.Parameter(typeof(RequestForQuote), "requestForQuote1");
                        var partyExpression = Expression.Property(parameter, "Party1");
                        var nameExpression = Expression.Property(partyExpression, "Name");
                        // The lambda's declared result type must match the property type exactly.
                        // Name is typed as string here, while the date options declare DateTime?,
                        // so those properties must be nullable DateTime or Expression.Lambda
                        // throws.
                        var lambda = Expression.Lambda<Func<RequestForQuote, string>>(nameExpression, parameter);
                        query = OrderOrThenBy(query, lambda);
                        break;
                    }
                case QuoteDictionary.RequestForQuoteReportSortByOptionsEnum.RequestForQuoteDate:
                    {
                        var parameter = Expression.Parameter(typeof(RequestForQuote), "requestForQuote1");
                        var attributeSetExpression = Expression.Property(parameter, "CreateDate");
                        // TKey is inferred as DateTime? from this lambda, so OrderOrThenBy sorts
                        // on the nullable value.
                        var lambda = Expression.Lambda<Func<RequestForQuote, DateTime?>>(attributeSetExpression, parameter);
                        query = OrderOrThenBy(query, lambda);
                        break;
                    }
                case QuoteDictionary.RequestForQuoteReportSortByOptionsEnum.DueDate:
                    {
                        var parameter = Expression.Parameter(typeof(RequestForQuote), "requestForQuote1");
                        var attributeSetExpression = Expression.Property(parameter, "DueDate");
                        var lambda = Expression.Lambda<Func<RequestForQuote, DateTime?>>(attributeSetExpression, parameter);
                        query = OrderOrThenBy(query, lambda);
                        break;
                    }
                case QuoteDictionary.RequestForQuoteReportSortByOptionsEnum.InquiryDate:
                    {
                        var parameter = Expression.Parameter(typeof(RequestForQuote), "requestForQuote1");
                        var attributeSetExpression = Expression.Property(parameter, "InquiryDate");
                        var lambda = Expression.Lambda<Func<RequestForQuote, DateTime?>>(attributeSetExpression, parameter);
                        query = OrderOrThenBy(query, lambda);
                        break;
                    }
                case QuoteDictionary.RequestForQuoteReportSortByOptionsEnum.CloseDate:
                    {
                        var parameter = Expression.Parameter(typeof(RequestForQuote), "requestForQuote1");
                        var attributeSetExpression = Expression.Property(parameter, "CloseDate");
                        var lambda = Expression.Lambda<Func<RequestForQuote, DateTime?>>(attributeSetExpression, parameter);
                        query = OrderOrThenBy(query, lambda);
                        break;
                    }
                case QuoteDictionary.RequestForQuoteReportSortByOptionsEnum.FollowUpDate:
                    {
                        var parameter = Expression.Parameter(typeof(RequestForQuote), "requestForQuote1");
                        var attributeSetExpression = Expression.Property(parameter, "FollowUpDate");
                        var lambda = Expression.Lambda<Func<RequestForQuote, DateTime?>>(attributeSetExpression, parameter);
                        query = OrderOrThenBy(query, lambda);
                        break;
                    }
            }
        }

        /// <summary>
        /// Find Method to Search RFQ by ProjectID
        /// </summary>
        /// <param name="id">ProjectID</param>
        /// <returns>RequestForQuote</returns>
        #region Pre-Compiled Queries
        public static Func<LorraniaDataContext, int?, IQueryable<RequestForQuote>> FindByProjectCompiledQuery
        {
            // The property is static, so a single compiled query is shared by every instance. It
            // stays null until the first FindByProject call builds it.
            get;
            set;
        }
        #endregion

        /// <summary>
        /// On first use this builds the compiled query, then runs it in a fresh context with the
        /// instance load options. A LINQ to SQL compiled query rejects contexts whose LoadOptions
        /// differ from those of its first run, so every call must attach the same plan.
        /// </summary>
        public List<RequestForQuote> FindByProject(int id)
        {
            List<RequestForQuote> returnValue = null;

            #region Pre-Compiled Queries
            // Create CompiledQuery Expression
            if (FindByProjectCompiledQuery == null)
            {
                // dataContext1 and id1 become the two parameters of the compiled delegate. The two
                // RequestForQuote parameters serve the Where predicate and the identity Select.
                var dataContext = Expression.Parameter(typeof(LorraniaDataContext), "dataContext1");
                // The id parameter is typed int? because Expression.Equal needs both operands to
                // have the same type, so this depends on ProjectFK being int?. The int argument
                // converts implicitly when the delegate is invoked.
                var idParameter = Expression.Parameter(typeof(int?), "id1");
                var requestForQuote1 = Expression.Parameter(typeof(RequestForQuote), "requestForQuote1");
                var requestForQuote = Expression.Parameter(typeof(RequestForQuote), "requestForQuote");
                // The tree is dataContext1.RequestForQuotes.Where(r => r.ProjectFK ==
                // id1).Select(r => r). The generic arguments passed to Expression.Call must match
                // Queryable's signatures, or the call throws while the tree is being built.
                var call1Method = Expression.Call(
                            typeof(Queryable),
                            "Select",
                            new Type[] { typeof(RequestForQuote), typeof(RequestForQuote) },
                            Expression.Call(
                                typeof(Queryable),
                                "Where",
                                new Type[] { typeof(RequestForQuote) },
                                Expression.Property(dataContext, "RequestForQuotes"),
                                Expression.Lambda<Func<RequestForQuote, bool>>(
                                    Expression.Equal(
                                        Expression.Property(requestForQuote1, "ProjectFK"),
                                        idParameter
                                    ),
                                    requestForQuote1
                                )
                            ),
                            Expression.Lambda<Func<RequestForQuote, RequestForQuote>>(requestForQuote, requestForQuote)
                        );

                // CompiledQuery.Compile keeps the translated query so later calls skip translating
                // the tree. The lambda's parameter order, context first and then id, fixes the
                // argument order of the delegate.
                FindByProjectCompiledQuery = CompiledQuery.Compile(Expression.Lambda<Func<LorraniaDataContext, int?, IQueryable<RequestForQuote>>>(call1Method, dataContext, idParameter));
            }
            #endregion

            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;
                
                // ToList executes the compiled query before the context is disposed. A project
                // with no RFQs yields an empty list, not null.
                returnValue = FindByProjectCompiledQuery(dataContext, id).ToList();
            }

            return returnValue;
        }

        /// <summary>
        /// The surcharge change is delegated to a stored procedure. ExecuteCommand sends {0} and
        /// {1} as SQL parameters rather than splicing the values into the command text, and its
        /// affected-row count is discarded. Tracking and load options play no part here because
        /// nothing is queried.
        /// </summary>
        public void UpdateSurchargeByRequestForQuoteId(int id, decimal surcharge)
        {
            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                dataContext.ExecuteCommand("exec usp_UpdateRequestForQuoteSurcharge {0}, {1}", id, surcharge);
            }
        }
        #region Pre-Compiled Queries

        /// <summary>
        /// This is the static compiled query for FindForSalesOrderCreation, shared across instances
        /// and null until that method's first call.
        /// </summary>
        public static Func<LorraniaDataContext, DateTime?, DateTime?, IQueryable<RequestForQuote>> FindForSalesOrderCreationCompiledQuery
        {
            get;
            set;
        }

        #region DataLoadOptions

        /// <summary>
        /// The plan is kept beside the compiled query so that every run attaches the same plan
        /// object the query first ran with, as a LINQ to SQL compiled query requires.
        /// </summary>
        public static DataLoadOptions FindForSalesOrderCreationCompiledQueryLoadOptions
        {
            get;
            set;
        }

        #endregion

        #endregion

        /// <summary>
        /// Returns RFQs whose ApproveDate lies between startDate and endDate inclusive, with Party1
        /// eager-loaded. Rows with a null ApproveDate fail the SQL comparison and are left out.
        /// </summary>
        public List<RequestForQuote> FindForSalesOrderCreation(DateTime startDate, DateTime endDate)
        {
            List<RequestForQuote> returnValue = null;

            #region Pre-Compiled Queries
            // Create CompiledQuery Expression
            if (FindForSalesOrderCreationCompiledQuery == null)
            {
                // Only CustomerLoadWithRequestForQuote is set, so the plan holds a single rule,
                // for Party1. The plan is built in the same block as the query, so both are
                // created together on first use.
                RequestForQuoteDataLoadOptions loadOptions = new RequestForQuoteDataLoadOptions();
                loadOptions.CustomerLoadWithRequestForQuote = true;
                FindForSalesOrderCreationCompiledQueryLoadOptions = this.SetupLoadOptions(loadOptions);

                var dataContext = Expression.Parameter(typeof(LorraniaDataContext), "dataContext1");
                // Both bounds are typed DateTime? because the comparisons are built against
                // ApproveDate, whose type must match. The DateTime arguments convert implicitly
                // when the delegate is invoked.
                var startDateParameter = Expression.Parameter(typeof(DateTime?), "startDate1");
                var endDateParameter = Expression.Parameter(typeof(DateTime?), "endDate1");
                var requestForQuote1 = Expression.Parameter(typeof(RequestForQuote), "requestForQuote1");
                var requestForQuote = Expression.Parameter(typeof(RequestForQuote), "requestForQuote");

                // The tree is RequestForQuotes.Where(r => r.ApproveDate >= start && r.ApproveDate
                // <= end).Select(r => r), with AndAlso requiring both comparisons to hold.
                // Example: with the end bound at the start of a day, an approval exactly at that
                // instant is included, but one an hour later is not.
                var callMethod = Expression.Call(
                             typeof(Queryable),
                             "Select",
                             new Type[] { typeof(RequestForQuote), typeof(RequestForQuote) },
                             Expression.Call(
                                 typeof(Queryable),
                                 "Where",
                                 new Type[] { typeof(RequestForQuote) },
                                 Expression.Property(dataContext, "RequestForQuotes"),
                                 Expression.Lambda<Func<RequestForQuote, bool>>(
                                    Expression.AndAlso(
                                                 Expression.GreaterThanOrEqual(
                                                      Expression.Property(requestForQuote1, "ApproveDate"),
                                                      startDateParameter
                                                  ),
                                            Expression.LessThanOrEqual(
                                                  Expression.Property(requestForQuote1, "ApproveDate"),
                                                      endDateParameter
                                                 )
                                     ),
                                     requestForQuote1

                                 )
                             ),


                            Expression.Lambda<Func<RequestForQuote, RequestForQuote>>(requestForQuote, requestForQuote)
                        );
                // The parameter order (context, start, end) defines the delegate's arguments. If
                // startDate is later than endDate, no row can satisfy both comparisons and the
                // list comes back empty.
                FindForSalesOrderCreationCompiledQuery = CompiledQuery.Compile(Expression.Lambda<Func<LorraniaDataContext, DateTime?, DateTime?, IQueryable<RequestForQuote>>>(callMethod, dataContext, startDateParameter, endDateParameter));
            }
            #endregion


            using (var dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                // This must be the stored plan, not a fresh SetupLoadOptions result, because the
                // compiled query is bound to the options of its first run.
                dataContext.LoadOptions = FindForSalesOrderCreationCompiledQueryLoadOptions;

                // The compiled query is run and materialized here, while the context is still
                // open.
                returnValue =  FindForSalesOrderCreationCompiledQuery(dataContext, startDate, endDate).ToList();
            }

            return returnValue;
        }
    }
}

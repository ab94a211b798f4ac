/*
 * Reads purchase RFQ records through LINQ to SQL, with associated entities fetched eagerly
 * according to a set of load options. The constructor builds those options, and each
 * FindByCriteria call copies them onto a fresh data context that has object tracking turned off.
 * FindByCriteria first checks for one fixed search shape and answers it with a precompiled query.
 * Any other search is composed step by step: by a primary-key range when StartPOId is nonzero,
 * otherwise by division plus a filter chosen by SearchBy.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;

using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Persistence.PurchaseOrdersParameters;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.PurchaseOrders.Dao;
using LinqKit;

namespace Lorrania.Persistence.PurchaseOrders.DaoImpl
{
    public class PurchaseRFQDao : BaseDao<PurchaseRFQ>, IPurchaseRFQDao
    {
        /// <summary>
        /// Passing null makes SetupLoadOptions eagerly load all four associations. Every query in
        /// this class then uses that result through LoadOptions.
        /// </summary>
        public PurchaseRFQDao()
        {
            this.LoadOptions = SetupLoadOptions(null);
        }

        /// <summary>
        /// Returns a new DataLoadOptions and does not assign it to LoadOptions; the caller does
        /// that. A non-null argument loads only the associations whose flags are set. Null loads
        /// Party, Division, User and PurchaseRFQStatus.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(PurchaseRFQDataLoadOptions loadOptions)
        {
            DataLoadOptions loadOptions1 = new DataLoadOptions();

            if (loadOptions != null)
            {
                if (loadOptions.AwardedToSupplierLoadWithPurchaseRFQ)
                    loadOptions1.LoadWith<PurchaseRFQ>(purchaseRFQ1 => purchaseRFQ1.Party);

                if (loadOptions.DivisionLoadWithPurchaseRFQ)
                    loadOptions1.LoadWith<PurchaseRFQ>(purchaseRFQ1 => purchaseRFQ1.Division);

                if (loadOptions.OrderBYLoadWithPurchaseRFQ)
                    loadOptions1.LoadWith<PurchaseRFQ>(purchaseRFQ1 => purchaseRFQ1.User);

                if (loadOptions.PurchaseRFQStatusLoadWithPurchaseRFQ)
                    loadOptions1.LoadWith<PurchaseRFQ>(purchaseRFQ1 => purchaseRFQ1.PurchaseRFQStatus);
            }
            else
            {
                loadOptions1.LoadWith<PurchaseRFQ>(purchaseRFQ1 => purchaseRFQ1.Party);
                loadOptions1.LoadWith<PurchaseRFQ>(purchaseRFQ1 => purchaseRFQ1.Division);
                loadOptions1.LoadWith<PurchaseRFQ>(purchaseRFQ1 => purchaseRFQ1.User);
                loadOptions1.LoadWith<PurchaseRFQ>(purchaseRFQ1 => purchaseRFQ1.PurchaseRFQStatus);
            }

            return loadOptions1;
        }

        /// <summary>
        /// Static, so the compiled query is shared by all instances. It matches one status in a
        /// window from midnight one month before today to the last millisecond of today. For
        /// example, on 15 March it covers 15 February 00:00 through 15 March 23:59:59.999, and Take
        /// caps the row count.
        /// </summary>
        static public Func<LorraniaDataContext, int, int, IQueryable<PurchaseRFQ>> compiledQueryFindByCriteria =
           CompiledQuery.Compile<LorraniaDataContext, int, int, IQueryable<PurchaseRFQ>>((dataContext2, statusId, count2) =>
               dataContext2.PurchaseRFQs
               .Where(purchaseRFQ1 => purchaseRFQ1.CreateDate >= DateTime.Today.AddMonths(-1)
                                      && purchaseRFQ1.CreateDate <= DateTime.Today.AddDays(1).AddMilliseconds(-1)
                                      && purchaseRFQ1.PurchaseRFQStatusFK == statusId)
               .Select(purchaseRFQ => purchaseRFQ).Take(count2));

        public List<PurchaseRFQ> FindByCriteria(PurchaseRFQMainSearchCriteria criteria)
        {
            List<PurchaseRFQ> purchaseRFQs = null;

            // Fast path only when status Id is 2, SearchBy is CreatedDate, and the dates are
            // exactly one month ago through today. On 15 March, From = 15 February and To = 15
            // March qualifies, but To = 14 March falls through to the general query.
            if (criteria.PurchaseRFQStatus != null && criteria.PurchaseRFQStatus.Id == 2 &&
                criteria.SearchBy == PurchaseOrderDictionary.PurchaseRFQSearchByEnum.CreatedDate &&
                (criteria.DateRangeFrom.Date == DateTime.Today.Date.AddMonths(-1) &&
                 criteria.DateRangeTo.Date == DateTime.Today.Date))
            {
                using (var dataContext = new LorraniaDataContext())
                {
                    // Tracking is off because results are only read. With tracking off, LINQ to
                    // SQL does no deferred loading, so associations reach callers only through
                    // LoadOptions.
                    dataContext.ObjectTrackingEnabled = false;
                    dataContext.LoadOptions = LoadOptions;

                    // Take runs inside the compiled query before this OrderBy, so the sort
                    // arranges the rows already kept. It does not decide which rows are kept.
                    purchaseRFQs =
                        (compiledQueryFindByCriteria(dataContext, criteria.PurchaseRFQStatus.Id, criteria.Count)
                            .OrderBy(purchaseRFQ1 => purchaseRFQ1.PurchaseRFQNumber)).ToList();
                }

                return purchaseRFQs;
            }

            using (var dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;

                var currentPurchaseRFQStatus = criteria.PurchaseRFQStatus;

                IQueryable<PurchaseRFQ> purchaseRFQs1 = dataContext.PurchaseRFQs;

                // A StartPOId of zero selects the criteria search. Any other value searches by key
                // range, ignoring Division, SearchBy and status.
                if (criteria.StartPOId == 0)
                {
                    // Needs criteria.Division to be non-null, because its Id is read when the
                    // query is translated.
                    purchaseRFQs1 =
                        purchaseRFQs1.Where(purchaseRFQ1 => purchaseRFQ1.DivisionFK == criteria.Division.Id);

                    switch (criteria.SearchBy)
                    {
                        case PurchaseOrderDictionary.PurchaseRFQSearchByEnum.SupplierName:
                            // When SearchValue is not a Party, the filter compares
                            // AwardedToSupplierFK with -1 rather than being skipped.
                            var id = -1;
                            var supplier = criteria.SearchValue as Party;
                            if (supplier != null)
                            {
                                id = supplier.Id;
                            }

                            purchaseRFQs1 =
                                purchaseRFQs1.Where(purchaseRFQ1 => purchaseRFQ1.AwardedToSupplierFK == id);

                            // The status filter is added only when both the status and its Code
                            // are present.
                            if (currentPurchaseRFQStatus != null && currentPurchaseRFQStatus.Code != null)
                            {
                                purchaseRFQs1 =
                                    purchaseRFQs1.Where(
                                        purchaseRFQ1 =>
                                            purchaseRFQ1.PurchaseRFQStatus.Code == currentPurchaseRFQStatus.Code);
                            }

                            break;

                        case PurchaseOrderDictionary.PurchaseRFQSearchByEnum.CreatedDate:

                            // A missing status or Code adds no date filter here, leaving only the
                            // division filter. The upper bound is midnight at the start of the
                            // DateRangeTo day.
                            if (currentPurchaseRFQStatus != null && currentPurchaseRFQStatus.Code != null)
                            {
                                // Codes "004" and "003" also restrict by status. Any other code
                                // filters by date alone.
                                if (currentPurchaseRFQStatus.Code == "004" ||
                                    currentPurchaseRFQStatus.Code == "003")
                                {
                                    purchaseRFQs1 =
                                        purchaseRFQs1.Where(
                                            purchaseRFQ1 =>
                                                purchaseRFQ1.PurchaseRFQStatus.Code == currentPurchaseRFQStatus.Code &&
                                                purchaseRFQ1.CreateDate >= criteria.DateRangeFrom.Date &&
                                                purchaseRFQ1.CreateDate <= criteria.DateRangeTo.Date);
                                }
                                else
                                {
                                    purchaseRFQs1 =
                                        purchaseRFQs1.Where(
                                            purchaseRFQ1 =>
                                                purchaseRFQ1.CreateDate >= criteria.DateRangeFrom.Date &&
                                                purchaseRFQ1.CreateDate <= criteria.DateRangeTo.Date);
                                }

                                purchaseRFQs1 =
                                    purchaseRFQs1.OrderBy(purchaseRFQ1 => purchaseRFQ1.PurchaseRFQStatus.Description);
                            }

                            break;

                        case PurchaseOrderDictionary.PurchaseRFQSearchByEnum.PartNumber:
                            // Calls ToString on SearchValue, so a part-number search needs
                            // SearchValue to be set. Surrounding whitespace is trimmed before
                            // matching.
                            var partNumber = criteria.SearchValue.ToString().Trim();

                            // Each branch builds a subquery of distinct RFQ keys from lines whose
                            // item part number matches. An RFQ is kept if its key is in that set.
                            // Any SearchAt value other than EndsWith or ExactMatch falls to a
                            // prefix match.
                            switch (criteria.SearchAt)
                            {
                                case SearchDictionary.SearchAtEnumBasic.EndsWith:
                                    purchaseRFQs1 =
                                        purchaseRFQs1.Where(
                                            purchaseRFQ1 => (dataContext.PurchaseRFQLines
                                            .Where(purchaseRFQLine1 => purchaseRFQLine1.Item.PartNumber.EndsWith(partNumber))
                                            .Select(purchaseRFQLine => purchaseRFQLine.PurchaseRFQFK)
                                            .Distinct()).Contains(purchaseRFQ1.PurchaseRFQPK));
                                    break;

                                case SearchDictionary.SearchAtEnumBasic.ExactMatch:
                                    purchaseRFQs1 =
                                        purchaseRFQs1.Where(
                                            purchaseRFQ1 => (dataContext.PurchaseRFQLines
                                            .Where(purchaseRFQLine1 => purchaseRFQLine1.Item.PartNumber == partNumber)
                                            .Select(purchaseRFQLine => purchaseRFQLine.PurchaseRFQFK)
                                            .Distinct()).Contains(purchaseRFQ1.PurchaseRFQPK));
                                    break;

                                default:
                                    purchaseRFQs1 =
                                        purchaseRFQs1.Where(
                                        purchaseRFQ1 => (dataContext.PurchaseRFQLines
                                                        .Where(purchaseRFQLine1 => purchaseRFQLine1.Item.PartNumber.StartsWith(partNumber))
                                                        .Select(purchaseRFQLine => purchaseRFQLine.PurchaseRFQFK)
                                                        .Distinct()).Contains(purchaseRFQ1.PurchaseRFQPK));
                                    break;
                            }

                            break;

                        default:
                            // Treats the search value as an RFQ number. A null value leaves -1. A
                            // non-numeric value such as "ABC" makes TryParse set 0, so the query
                            // looks for RFQ number 0.
                            var purchaseRFQNumber = -1;
                            if (criteria.SearchValue != null)
                            {
                                int.TryParse(criteria.SearchValue.ToString(), out purchaseRFQNumber);
                            }

                            purchaseRFQs1 =
                                purchaseRFQs1.Where(
                                    purchaseRFQ1 => purchaseRFQ1.PurchaseRFQNumber == purchaseRFQNumber);

                            break;
                    }

                    // Results of the criteria search come newest first by creation date.
                    purchaseRFQs1 =
                                    purchaseRFQs1.OrderByDescending(
                                        purchaseRFQ1 => purchaseRFQ1.CreateDate);
                }
                else
                {
                    // Both ends of the range are inclusive. If EndPOId is below StartPOId, nothing
                    // matches.
                    purchaseRFQs1 =
                                purchaseRFQs1.Where(
                                    purchaseRFQ1 => purchaseRFQ1.PurchaseRFQPK >= criteria.StartPOId
                                        && purchaseRFQ1.PurchaseRFQPK <= criteria.EndPOId);

                    purchaseRFQs1 =
                        purchaseRFQs1.OrderByDescending(
                            purchaseRFQ1 => purchaseRFQ1.PurchaseRFQPK);
                }

                // Runs the query while the data context is still open, so the returned list can be
                // used after the context is disposed.
                purchaseRFQs = purchaseRFQs1.ToList();
            }

            return purchaseRFQs;
        }
    }
}

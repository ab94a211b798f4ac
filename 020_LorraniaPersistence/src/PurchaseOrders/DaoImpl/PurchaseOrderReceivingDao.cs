/*
 * Searches purchase order receiving records through LINQ to SQL and checks whether a receiving can
 * be unposted. The constructor builds an eager-load set once, and each query in FindByCriteria
 * assigns it to a new read-only data context. One exact criteria shape (status code "002", search
 * by receive date, one month ago through today) runs a compiled query that is built on first use
 * and cached in a static property shared by every instance. All other criteria start from a
 * division filter and are narrowed by a switch on the search type. CanUnpostPurchaseOrderReceiving
 * counts bill payment applications reached through supplier aging rows.
 */
#region

using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Linq.Expressions;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.PurchaseOrders.Dao;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Persistence.PurchaseOrdersParameters;

#endregion

namespace Lorrania.Persistence.PurchaseOrders.DaoImpl
{
    /// <summary>
    /// LoadOptions is assigned in the constructor and read by FindByCriteria but is not declared in
    /// this class, so it is inherited from the base type.
    /// </summary>
    public class PurchaseOrderReceivingDao : BaseDao<PurchaseOrderReceiving>, IPurchaseOrderReceivingDao
    {
        /// <summary>
        /// Stays null until the first fast-path search in FindByCriteria compiles it. Because it is
        /// static, that compiled delegate is then reused by every instance. Its arguments are the
        /// data context, a receiving status id and a row cap.
        /// </summary>
        public static Func<LorraniaDataContext, int?, int, IQueryable<PurchaseOrderReceiving>> FindByCriteriaCompiledQuery
        {
            get; set;
        }

        /// <summary>
        /// Passing null selects the branch of SetupLoadOptions that eager-loads every association
        /// it knows.
        /// </summary>
        public PurchaseOrderReceivingDao()
        {
            LoadOptions = SetupLoadOptions(null);
        }

        /// <summary>
        /// Builds the associations that a data context fetches together with each receiving. A null
        /// argument loads all of them. Otherwise each flag adds its own association independently,
        /// so a flags object with only DivisionLoadWithPurchaseOrderReceiving set loads Division
        /// and nothing else.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(PurchaseOrderReceivingDataLoadOptions loadOptions)
        {
            var dataloadOption = new DataLoadOptions();

            if (loadOptions != null)
            {
                if (loadOptions.DivisionLoadWithPurchaseOrderReceiving)
                {
                    dataloadOption.LoadWith<PurchaseOrderReceiving>(purchaseOrderReceiving1 => purchaseOrderReceiving1.Division);
                }
                if (loadOptions.SupplierLoadWithPurchaseOrderReceiving)
                {
                    dataloadOption.LoadWith<PurchaseOrderReceiving>(purchaseOrderReceiving1 => purchaseOrderReceiving1.Party);
                }
                if (loadOptions.ShippingAddressLoadWithPurchaseOrderReceiving)
                {
                    dataloadOption.LoadWith<PurchaseOrderReceiving>(purchaseOrderReceiving1 => purchaseOrderReceiving1.Address);
                }
                // These rules are declared on Address, so they take effect only when Address rows
                // are loaded. In this method that happens through the shipping address
                // association.
                if (loadOptions.SalesTaxTypesLoadWidthPurchaseOrder)
                {
                    dataloadOption.LoadWith<Address>(address1 => address1.SalesTaxType);
                    dataloadOption.LoadWith<Address>(address1 => address1.SalesTaxType1);
                    dataloadOption.LoadWith<Address>(address1 => address1.SalesTaxType2);
                    dataloadOption.LoadWith<Address>(address1 => address1.SalesTaxType3);
                }
                if (loadOptions.TermLoadWithPurchaseOrderReceiving)
                {
                    dataloadOption.LoadWith<PurchaseOrderReceiving>(purchaseOrderReceiving1 => purchaseOrderReceiving1.Term);
                }
                if (loadOptions.CurrencyCodeLoadWithPurchaseOrderReceiving)
                {
                    dataloadOption.LoadWith<PurchaseOrderReceiving>(purchaseOrderReceiving1 => purchaseOrderReceiving1.CurrencyCode);
                }
                if (loadOptions.PurchaseOrderReceivingStatusLoadWithPurchaseOrderReceiving)
                {
                    dataloadOption.LoadWith<PurchaseOrderReceiving>(purchaseOrderReceiving1 => purchaseOrderReceiving1.PurchaseOrderReceivingStatus);
                }
            }
            else
            {
                dataloadOption.LoadWith<PurchaseOrderReceiving>(purchaseOrderReceiving1 => purchaseOrderReceiving1.Division);
                dataloadOption.LoadWith<PurchaseOrderReceiving>(purchaseOrderReceiving1 => purchaseOrderReceiving1.Party);
                dataloadOption.LoadWith<PurchaseOrderReceiving>(purchaseOrderReceiving1 => purchaseOrderReceiving1.Address);
                dataloadOption.LoadWith<Address>(address1 => address1.SalesTaxType);
                dataloadOption.LoadWith<Address>(address1 => address1.SalesTaxType1);
                dataloadOption.LoadWith<Address>(address1 => address1.SalesTaxType2);
                dataloadOption.LoadWith<Address>(address1 => address1.SalesTaxType3);
                dataloadOption.LoadWith<PurchaseOrderReceiving>(purchaseOrderReceiving1 => purchaseOrderReceiving1.Term);
                dataloadOption.LoadWith<PurchaseOrderReceiving>(purchaseOrderReceiving1 => purchaseOrderReceiving1.CurrencyCode);
                dataloadOption.LoadWith<PurchaseOrderReceiving>(purchaseOrderReceiving1 => purchaseOrderReceiving1.PurchaseOrderReceivingStatus);
            }
            return dataloadOption;
        }

        /// <summary>
        /// Finds all purchaseOrderReceivings in the database matching the search criteria,
        /// loads them an list and returns it to the caller method.
        /// </summary>
        /// <param name="criteria"></param>
        /// <returns>List PurchaseOrderReceiving objects</returns>
        public List<PurchaseOrderReceiving> FindByCriteria(PurchaseOrderReceivingMainSearchCriteria criteria)
        {
            // Each branch below assigns this, so the method returns a list and not null whenever
            // the query runs. A null criteria throws on the first property read.
            List<PurchaseOrderReceiving> purchaseOrderReceivings = null;
            // The dates must match exactly. If today is 15 March, DateRangeFrom must fall on 15
            // February and DateRangeTo on 15 March. Any other range, status or search type takes
            // the general path.
            if (criteria.PurchaseOrderReceivingStatus != null && criteria.PurchaseOrderReceivingStatus.Code == "002" &&
                criteria.SearchBy == PurchaseOrderReceivingDictionary.PurchaseOrderReceivingSearchByEnum.ReceiveDate &&
                criteria.DateRangeFrom.Date == DateTime.Today.Date.AddMonths(-1) &&
                criteria.DateRangeTo.Date == DateTime.Today.Date)
            {
                // Compiling happens once, and the result is stored for all later calls.
                if (FindByCriteriaCompiledQuery == null)
                {
                    // The filter spans from one month before today to the last millisecond of
                    // today, using AddDays(1) and then AddMilliseconds(-1). The status is matched
                    // by foreign key id, and the row cap count1 is applied inside the compiled
                    // query.
                    FindByCriteriaCompiledQuery = CompiledQuery.Compile((LorraniaDataContext dataContext1, int? id1, int count1) =>
                        dataContext1.PurchaseOrderReceivings
                        .Select(purchaseOrderReceiving => purchaseOrderReceiving)
                        .Where(purchaseOrderReceiving1 => (purchaseOrderReceiving1.CreateDate >= DateTime.Today.AddMonths(-1) && purchaseOrderReceiving1.CreateDate <= DateTime.Today.AddDays(1).AddMilliseconds(-1)) && purchaseOrderReceiving1.PurchaseOrderReceivingStatusFK == id1)
                        .Take(count1)
                    );
                }
                using (var dataContext = new LorraniaDataContext())
                {
                    // Disabling tracking makes the returned entities read-only for this context.
                    // LINQ to SQL requires this setting and LoadOptions to be assigned before the
                    // first query runs on the context.
                    dataContext.ObjectTrackingEnabled = false;
                    dataContext.LoadOptions = LoadOptions;
                    //Run Query and load them to purchaseOrderReceivings:
                    purchaseOrderReceivings = FindByCriteriaCompiledQuery(dataContext, criteria.PurchaseOrderReceivingStatus.Id, criteria.Count)
                        .OrderBy(purchaseOrderReceiving1 => purchaseOrderReceiving1.PurchaseOrderNumber).ToList();
                }
            }
            else
            {
            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;
                // The status is copied to a local so the lambdas below can capture it.
                PurchaseOrderReceivingStatus currentPurchaseOrderReceivingStatus = criteria.PurchaseOrderReceivingStatus;
                IQueryable<PurchaseOrderReceiving> query = dataContext.PurchaseOrderReceivings;
                // Every general search is restricted to the division, so criteria.Division must be
                // non-null.
                query = query.Where(purchaseOrderReceiving1 => purchaseOrderReceiving1.DivisionFK == criteria.Division.Id);
                switch (criteria.SearchBy)
                {
                    case PurchaseOrderReceivingDictionary.PurchaseOrderReceivingSearchByEnum.Supplier:
                        // -1 is used when SearchValue is not a Party, so the supplier filter then
                        // compares SupplierFK with -1.
                        int id=-1;
                        if (criteria.SearchValue as Party != null)
                        {
                            id = ((Party)criteria.SearchValue).Id;
                        }
                        query = query.Where(purchaseOrderReceiving1 => purchaseOrderReceiving1.SupplierFK == id);
                        // A null status, a null code or code "001" adds no status filter. Any
                        // other code keeps only receivings with that status code.
                        if (currentPurchaseOrderReceivingStatus!=null && currentPurchaseOrderReceivingStatus.Code!=null && currentPurchaseOrderReceivingStatus.Code!="001")
                        {
                            query = query.Where(purchaseOrderReceiving1 => purchaseOrderReceiving1.PurchaseOrderReceivingStatus.Code == currentPurchaseOrderReceivingStatus.Code);
                        }
                        query.OrderByDescending(purchaseOrderReceiving1 => purchaseOrderReceiving1.ReceiveDate);
                        break;
                    case PurchaseOrderReceivingDictionary.PurchaseOrderReceivingSearchByEnum.ReceiveDate:
                        // The else below binds to the inner if, because the outer if has no
                        // braces. So when the status or its code is null, neither branch runs and
                        // no date filter is applied.
                        if (currentPurchaseOrderReceivingStatus != null && currentPurchaseOrderReceivingStatus.Code != null)
                        if (currentPurchaseOrderReceivingStatus.Code != "001")
                        {
                            // Both date bounds are cut to midnight. A range of 1 May to 3 May
                            // therefore includes ReceiveDate values from 1 May 00:00 up to 3 May
                            // 00:00 exactly.
                            query = query.Where(purchaseOrderReceiving1 => purchaseOrderReceiving1.PurchaseOrderReceivingStatus.Code == currentPurchaseOrderReceivingStatus.Code
                                                                           && purchaseOrderReceiving1.ReceiveDate >= criteria.DateRangeFrom.Date &&
                                                                           purchaseOrderReceiving1.ReceiveDate <= criteria.DateRangeTo.Date
                                        );
                        }
                        else{
                            query = query.Where(purchaseOrderReceiving1 => purchaseOrderReceiving1.ReceiveDate >= criteria.DateRangeFrom.Date && purchaseOrderReceiving1.ReceiveDate <= criteria.DateRangeTo.Date);
                        }
                        query.OrderBy(purchaseOrderReceiving1 => purchaseOrderReceiving1.PurchaseOrderReceivingStatus.Description).OrderByDescending(purchaseOrderReceiving1 => purchaseOrderReceiving1.ReceiveDate);
                        break;
                    case PurchaseOrderReceivingDictionary.PurchaseOrderReceivingSearchByEnum.PostDate:
                        // The same unbraced nesting applies here: a null status or a null code
                        // adds no date filter.
                        if (currentPurchaseOrderReceivingStatus != null && currentPurchaseOrderReceivingStatus.Code != null)
                        if (currentPurchaseOrderReceivingStatus.Code != "001")
                        {
                            query = query.Where(purchaseOrderReceiving1 => purchaseOrderReceiving1.PurchaseOrderReceivingStatus.Code == currentPurchaseOrderReceivingStatus.Code
                                                                           && purchaseOrderReceiving1.PostDate >= criteria.DateRangeFrom.Date &&
                                                                           purchaseOrderReceiving1.PostDate <= criteria.DateRangeTo.Date
                                        );
                        }
                        else
                        {
                            // This branch reads the PostDateRange properties, while the branch
                            // above reads DateRangeFrom and DateRangeTo.
                            query = query.Where(purchaseOrderReceiving1 => purchaseOrderReceiving1.PostDate >= criteria.PostDateRangeFrom.Date && purchaseOrderReceiving1.PostDate <= criteria.PostDateRangeTo.Date);
                        }
                        query.OrderBy(purchaseOrderReceiving1 => purchaseOrderReceiving1.PurchaseOrderReceivingStatus.Description).OrderByDescending(purchaseOrderReceiving1 => purchaseOrderReceiving1.PostDate);
                        break;
                    case PurchaseOrderReceivingDictionary.PurchaseOrderReceivingSearchByEnum.PurchaseOrderNumber:
                        // A null SearchValue leaves -1. If TryParse fails it sets the value to 0,
                        // so "abc" filters on 0 and "1234" filters on 1234.
                        int purchaseOrderNumber = -1;
                        if (criteria.SearchValue != null)
                        {
                            Int32.TryParse(criteria.SearchValue.ToString(), out purchaseOrderNumber);
                        }
                        query = query.Where(purchaseOrderNumber1 => purchaseOrderNumber1.PurchaseOrderNumber == purchaseOrderNumber);
                        query.OrderByDescending(purchaseOrderNumber1 => purchaseOrderNumber1.ReceiveDate);
                        break;
                    case PurchaseOrderReceivingDictionary.PurchaseOrderReceivingSearchByEnum.PurchaseOrderReceivingNumber:
                        // The same parsing rule applies as for purchase order numbers: a null
                        // SearchValue gives -1, and text that cannot be parsed gives 0.
                        int purchaseOrderReceivingNumber = -1;
                        if (criteria.SearchValue!=null)
                        {
                            Int32.TryParse(criteria.SearchValue.ToString(), out purchaseOrderReceivingNumber);
                        }
                        query = query.Where(purchaseOrderReceiving1 => purchaseOrderReceiving1.PurchaseOrderReceivingNumber == purchaseOrderReceivingNumber);
                        query.OrderByDescending(purchaseOrderReceiving1 => purchaseOrderReceiving1.ReceiveDate);
                        break;
                    case PurchaseOrderReceivingDictionary.PurchaseOrderReceivingSearchByEnum.PartNumber:
                        // Keeps each receiving that has at least one line whose part number equals
                        // SearchValue when both are lowercased. For example, "ab-12" matches a
                        // line with "AB-12".
                        query = query.Where(por =>
                            dataContext.PurchaseOrderReceivingLines.Where(
                                porLine1 => porLine1.PurchaseOrderReceivingFK == por.PurchaseOrderReceivingPK &&
                                            porLine1.PartNumber.ToLower() == criteria.SearchValue.ToString().ToLower()).Select(porLine1 => por).ToList().Contains(por));
                        break;
                    // Other search types keep only the division filter.
                    default:
                        break;
                }
                // The query is executed here, inside the using block, while the context is still
                // open.
                purchaseOrderReceivings = query.ToList();
            }
            }
            return purchaseOrderReceivings;
        }

        /// <summary>
        /// Any PO Receiving that has a supplier credit will not be unpostable. (i.e. do not unpost a PO if this PO is referenced in the Supplier Payment module).
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool CanUnpostPurchaseOrderReceiving(int id)
        {
            // The method returns true only when no bill payment application refers to any supplier
            // aging row of this receiving.
            bool result = false;
            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                // The inner query collects the SupplierAgingPK values for the receiving id. The
                // outer query counts BillPaymentApply rows whose SupplierAgingFK is in that set.
                // For example, if receiving 42 has aging rows 7 and 9 and one application
                // references 9, the count is 1 and the result is false.
                result = (from billPaymentApply in dataContext.BillPaymentApplies where
                      (from supplierAging in dataContext.SupplierAgings
                       where supplierAging.PurchaseOrderReceivingFK == id
                       select supplierAging.SupplierAgingPK)
                          .Contains((int) billPaymentApply.SupplierAgingFK)
                      select billPaymentApply).Distinct().Select(billPaymentApply => billPaymentApply).Count() <= 0;
            }
            return result;
        }
    }
}

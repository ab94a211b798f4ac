/*
 * Reads purchase order requests through LINQ to SQL, using either a precompiled query or a query
 * built filter by filter. SetupLoadOptions builds an eager-loading plan for the related Division,
 * Item, status and two User records. The constructor stores its default plan as LoadOptions, and
 * each search copies it onto a new non-tracking data context. FindByCriteria sends one exact
 * criteria shape, the list of requests due within a month for one division, to the compiled query
 * and every other shape to the composed query. Each context is disposed before the list is
 * returned.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using static Lorrania.BusinessObjects.Enums.PurchaseOrderDictionary;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.PurchaseOrders.Dao;
using Lorrania.Persistence.PurchaseOrdersParameters;

namespace Lorrania.Persistence.PurchaseOrders.DaoImpl
{
  public class PurchaseOrderRequestDao : BaseDao<PurchaseOrderRequest>, IPurchaseOrderRequestDao
  {
    /// <summary>
    /// Compiles the query once for the type, so every later call reuses its LINQ to SQL translation
    /// instead of building it again.
    /// </summary>
    static PurchaseOrderRequestDao()
    {
      // The window runs from today to the same day next month, both ends inclusive, and is taken
      // from the current date rather than from the criteria.
      compiledQueryFindByCriteria = CompiledQuery.Compile(
          (LorraniaDataContext dataContext2, int statusId, int divisionID) =>
              dataContext2.PurchaseOrderRequests
                          .Where(purchaseOrder1 => purchaseOrder1.DueByDate >= DateTime.Today &&
                                                   purchaseOrder1.DueByDate <= DateTime.Today.AddMonths(1) &&
                                                   purchaseOrder1.StatusFK == statusId &&
                                                   purchaseOrder1.DivisionFK == divisionID)
                          .Select(purchaseOrder => purchaseOrder));
    }

    #region Compiled Query for large source data

     #region SearchCriteria
    /// <summary>
    /// Takes a data context, a status id and a division id; FindByCriteria calls it only when the
    /// criteria describe exactly this window.
    /// </summary>
    public static Func<LorraniaDataContext, int, int, IQueryable<PurchaseOrderRequest>> compiledQueryFindByCriteria;
    #endregion

   #endregion

    public PurchaseOrderRequestDao()
    {
      // Passing null selects the default plan, so every related entity is eager-loaded unless
      // SetupLoadOptions is called again with flags.
      LoadOptions = SetupLoadOptions(null);
    }

    public DataLoadOptions SetupLoadOptions(PurchaseOrderRequestDataLoadOptions loadOptions)
    {
      var dataLoadOptions = new DataLoadOptions();
      // With flags, only the chosen relations are loaded; if every flag is false the plan is empty
      // and every relation is left to deferred loading.
      if (loadOptions != null)
      {
        // The approved-by flag maps to User and the requested-by flag maps to User1.
        if (loadOptions.ApprovedByLoadWithPurchaseOrderRequest)
          dataLoadOptions.LoadWith<PurchaseOrderRequest>(purchaseOrder1 => purchaseOrder1.User);
        if (loadOptions.DivisionLoadWithPurchaseOrderRequest)
          dataLoadOptions.LoadWith<PurchaseOrderRequest>(purchaseOrder1 => purchaseOrder1.Division);
        if (loadOptions.ItemLoadWithPurchaseOrderRequest)
          dataLoadOptions.LoadWith<PurchaseOrderRequest>(purchaseOrder1 => purchaseOrder1.Item);
        if (loadOptions.PurchaseOrderRequestStatusLoadWithPurchaseOrderRequest)
          dataLoadOptions.LoadWith<PurchaseOrderRequest>(purchaseOrder1 => purchaseOrder1.PurchaseOrderRequestStatus);
        if (loadOptions.RequestedByLoadWithPurchaseOrderRequest)
          dataLoadOptions.LoadWith<PurchaseOrderRequest>(purchaseOrder1 => purchaseOrder1.User1);
      }
      else
      {
        dataLoadOptions.LoadWith<PurchaseOrderRequest>(purchaseOrder1 => purchaseOrder1.Division);
        dataLoadOptions.LoadWith<PurchaseOrderRequest>(purchaseOrder1 => purchaseOrder1.Item);
        dataLoadOptions.LoadWith<PurchaseOrderRequest>(purchaseOrder1 => purchaseOrder1.PurchaseOrderRequestStatus);
        dataLoadOptions.LoadWith<PurchaseOrderRequest>(purchaseOrder1 => purchaseOrder1.User);
        dataLoadOptions.LoadWith<PurchaseOrderRequest>(purchaseOrder1 => purchaseOrder1.User1);
      }
      return dataLoadOptions;
    }

    public List<PurchaseOrderRequest> FindByCriteria(PurchaseOrderRequestSearchCriteria criteria)
    {
      List<PurchaseOrderRequest> purchaseOrderRequestList = null;
      // Takes the fast path only when all of these hold: the status code is "001", filtering is by
      // due date, From equals today at midnight and To is exactly one month later, UsersDivision
      // is set, and no item, approver or requester is given. For example, on 10 March the range
      // must be 10 March 00:00 to 10 April 00:00; a To of 11 April falls through to the general
      // path.
      if (criteria.PurchaseOrderRequestStatus != null && criteria.PurchaseOrderRequestStatus.Code == "001" &&
          criteria.PurchaseOrderRequestDateOptionsEnum == PurchaseOrderRequestDateOptionsEnum.DueByDate &&
          criteria.DateRangeFrom == DateTime.Today.Date && criteria.DateRangeTo == DateTime.Today.AddMonths(1) &&
          (criteria.UsersDivision && criteria.Item == null && (criteria.ApprovedBy == null && criteria.RequestedBy == null)))
      {
        using (var dataContext1 = new LorraniaDataContext())
        {
          dataContext1.ObjectTrackingEnabled = false;
          // LINQ to SQL requires LoadOptions to be assigned before the context runs any query, so
          // it is set right after the context is created.
          dataContext1.LoadOptions = LoadOptions;
          // This path adds ordering by due date; the general path below applies no ordering.
          purchaseOrderRequestList = compiledQueryFindByCriteria(dataContext1, criteria.PurchaseOrderRequestStatus.Id,
                                                                  criteria.Division.Id)
                                      .OrderBy(purchaseOrder1 => purchaseOrder1.DueByDate)
                                      .ToList();
        }
      }
      else
      {
        using (var dataContext1 = new LorraniaDataContext())
        {
          dataContext1.ObjectTrackingEnabled = false;
          dataContext1.LoadOptions = LoadOptions;
          IQueryable<PurchaseOrderRequest> queryList = dataContext1.PurchaseOrderRequests;
          // Only status ids 1 to 4 add a filter; any other id, like a null status, leaves the
          // status unrestricted.
          if (criteria.PurchaseOrderRequestStatus != null)
          {
            switch (criteria.PurchaseOrderRequestStatus.Id)
            {
              case 2:
                queryList = queryList.Where(purchaseOrderRequest1 => purchaseOrderRequest1.StatusFK == 2);
                break;
              case 3:
                queryList = queryList.Where(purchaseOrderRequest1 => purchaseOrderRequest1.StatusFK == 3);
                break;
              case 1:
                queryList = queryList.Where(purchaseOrderRequest1 => purchaseOrderRequest1.StatusFK == 1);
                break;
              case 4:
                queryList = queryList.Where(purchaseOrderRequest1 => purchaseOrderRequest1.StatusFK == 4);
                break;
            }
          }
          // A null date option skips date filtering entirely, and DateRangeFrom and DateRangeTo
          // are then ignored.
          if (criteria.PurchaseOrderRequestDateOptionsEnum != null)
          {
            switch (criteria.PurchaseOrderRequestDateOptionsEnum.Value)
            {
              case PurchaseOrderRequestDateOptionsEnum.DateApproved:
                // Both bounds are inclusive and compared to the stored value, so a To of midnight
                // excludes any later time on that day.
                queryList = queryList.Where(purchaseOrderRequest1 => purchaseOrderRequest1.DateApproved >= criteria.DateRangeFrom &&
                                                                      purchaseOrderRequest1.DateApproved <= criteria.DateRangeTo);
                break;
              case PurchaseOrderRequestDateOptionsEnum.DueByDate:
                queryList = queryList.Where(purchaseOrderRequest1 => purchaseOrderRequest1.DueByDate >= criteria.DateRangeFrom &&
                                                                      purchaseOrderRequest1.DueByDate <= criteria.DateRangeTo);
                break;
              case PurchaseOrderRequestDateOptionsEnum.RequestDate:
                queryList = queryList.Where(purchaseOrderRequest1 => purchaseOrderRequest1.RequestDate >= criteria.DateRangeFrom &&
                                                                      purchaseOrderRequest1.RequestDate <= criteria.DateRangeTo);
                break;
            }
          }
          // An id of zero or less counts as no filter, the same as a null reference.
          if (criteria.ApprovedBy != null && criteria.ApprovedBy.Id > 0)
            queryList = queryList.Where(purchaseOrderRequest1 => purchaseOrderRequest1.ApprovedByFK == criteria.ApprovedBy.Id);
          if (criteria.RequestedBy != null && criteria.RequestedBy.Id > 0)
            queryList = queryList.Where(purchaseOrderRequest1 => purchaseOrderRequest1.RequestedByFK == criteria.RequestedBy.Id);
          if (criteria.Division != null && criteria.Division.Id > 0)
            queryList = queryList.Where(purchaseOrderRequest1 => purchaseOrderRequest1.DivisionFK == criteria.Division.Id);
          if (criteria.Item != null && criteria.Item.Id > 0)
            queryList = queryList.Where(purchaseOrderRequest1 => purchaseOrderRequest1.ItemFK == criteria.Item.Id);
          // Each Where above narrows the same query, so the filters combine with AND and run here
          // as one database query.
          purchaseOrderRequestList = queryList.ToList();
        }
      }
      return purchaseOrderRequestList;
    }
  }
}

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
  public class ActivityLogDao : BaseDao<ActivityLog>, IActivityLogDao
  {
    #region Constructors

    public ActivityLogDao()
    {
      LoadOptions = SetupLoadOptions(null);
    }

    #endregion

    #region Public Methods

    /// <summary>
    ///   Sets up the options for eager loading of type ActivityLog
    /// </summary>
    /// <returns></returns>
    public DataLoadOptions SetupLoadOptions(ActivityLogDataLoadOptions loadOptions)
    {
      var dataLoadOptions = new DataLoadOptions();

      if (loadOptions != null)
      {
        if (loadOptions.ActivityLogTypeLoadWithActivityLog)
        {
          dataLoadOptions.LoadWith<ActivityLog>(activityLog => activityLog.ActivityLogType);
        }

        if (loadOptions.UserLoadWithActivityLog)
        {
          dataLoadOptions.LoadWith<ActivityLog>(activityLog => activityLog.User);
        }
      }
      else //eager load everything
      {
        dataLoadOptions.LoadWith<ActivityLog>(activityLog => activityLog.ActivityLogType);
        dataLoadOptions.LoadWith<ActivityLog>(activityLog => activityLog.User);
      }

      return dataLoadOptions;
    }

    #endregion

    public static Func<LorraniaDataContext, int?, IQueryable<ActivityLog>> FindByItemIdCompiledQuery { get; set; }


    /// <summary>
    /// Retrieves all entries FK'ed to a specific item.
    /// </summary>
    /// <param name="id">the id of the item</param>
    /// <returns>a List of ActivityLog entities</returns>
    public List<ActivityLog> FindByItemId(int id)
    {
      List<ActivityLog> retVal = null;

      if (FindByItemIdCompiledQuery == null)
      {
        FindByItemIdCompiledQuery = CompiledQuery.Compile((LorraniaDataContext dataContext, int? id1) =>
          from activityLog in dataContext.ActivityLogs
          where (activityLog.ItemFK == id1)
          select activityLog);
      }

      using (var dataContext = new LorraniaDataContext())
      {
        dataContext.ObjectTrackingEnabled = false;
        dataContext.LoadOptions = LoadOptions;
        retVal = FindByItemIdCompiledQuery(dataContext, id).ToList();
      }

      return retVal;
    }

    public static Func<LorraniaDataContext, int?, DateTime?, DateTime?, IQueryable<ActivityLog>>
      FindByDatesAndItemIdCompiledQuery { get; set; }

    /// <summary>
    /// Retrieves all entries FK'ed to a specific item.
    /// </summary>
    /// <param name="itemId">the id of the item</param>
    /// <param name="startDate"></param>
    /// <param name="endDate"></param>
    /// <returns>
    /// a List of ActivityLog entities
    /// </returns>
    public List<ActivityLog> FindByDatesAndItemId(int itemId, DateTime startDate, DateTime endDate)
    {
      List<ActivityLog> retVal = null;

      if (FindByDatesAndItemIdCompiledQuery == null)
      {
        FindByDatesAndItemIdCompiledQuery = CompiledQuery.Compile((LorraniaDataContext dataContext, int? id1, DateTime? startDate1,
                                                                DateTime? endDate1) =>
          from activityLog in dataContext.ActivityLogs
          where (activityLog.ItemFK == id1 && (activityLog.DateStamp >= startDate1 && activityLog.DateStamp <= endDate1))
          select activityLog);
      }

      using (var dataContext = new LorraniaDataContext())
      {
        dataContext.ObjectTrackingEnabled = false;
        dataContext.LoadOptions = LoadOptions;
        retVal = FindByDatesAndItemIdCompiledQuery(dataContext, itemId, startDate, endDate).ToList();
      }

      return retVal;
    }

    public static Func<LorraniaDataContext, int?, IQueryable<ActivityLog>> FindByInvoiceIdCompiledQuery { get; set; }

    /// <summary>
    /// Retrieves all entries FK'ed to a specific Invoice.
    /// </summary>
    /// <param name="id">the id of the Invoice</param>
    /// <returns>
    /// a List of ActivityLog entities
    /// </returns>
    public List<ActivityLog> FindByInvoiceId(int id)
    {
      List<ActivityLog> retVal = null;

      if (FindByInvoiceIdCompiledQuery == null)
      {
        FindByInvoiceIdCompiledQuery = CompiledQuery.Compile((LorraniaDataContext dataContext, int? id1) =>
          from activityLog in dataContext.ActivityLogs
          where (activityLog.InvoiceFK == id1)
          select activityLog);
      }

      using (var dataContext = new LorraniaDataContext())
      {
        dataContext.ObjectTrackingEnabled = false;
        dataContext.LoadOptions = LoadOptions;
        retVal = FindByInvoiceIdCompiledQuery(dataContext, id).ToList();
      }

      return retVal;
    }

    public static Func<LorraniaDataContext, int?, DateTime?, DateTime?, IQueryable<ActivityLog>>
      FindByDatesAndInvoiceIdCompiledQuery { get; set; }

    /// <summary>
    /// Retrieves all entries FK'ed to a specific Invoice.
    /// </summary>
    /// <param name="id">the id of the Invoice</param>
    /// <param name="startDate"></param>
    /// <param name="endDate"></param>
    /// <returns>
    /// a List of ActivityLog entities
    /// </returns>
    public List<ActivityLog> FindByDatesAndInvoiceId(int id, DateTime startDate, DateTime endDate)
    {
      List<ActivityLog> retVal = null;

      if (FindByDatesAndInvoiceIdCompiledQuery == null)
      {
        FindByDatesAndInvoiceIdCompiledQuery = CompiledQuery.Compile((LorraniaDataContext dataContext, int? id1,
                                                                    DateTime? startDate1, DateTime? endDate1) =>
          from activityLog in dataContext.ActivityLogs
          where (activityLog.InvoiceFK == id1 && (activityLog.DateStamp >= startDate1 && activityLog.DateStamp <= endDate1))
          select activityLog);
      }

      using (var dataContext = new LorraniaDataContext())
      {
        dataContext.ObjectTrackingEnabled = false;
        dataContext.LoadOptions = LoadOptions;
        retVal = FindByDatesAndInvoiceIdCompiledQuery(dataContext, id, startDate, endDate).ToList();
      }

      return retVal;
    }

    public static Func<LorraniaDataContext, int?, IQueryable<ActivityLog>> FindByManifestIdCompiledQuery { get; set; }

    /// <summary>
    /// Retrieves all entries FK'ed to a specific Manifest.
    /// </summary>
    /// <param name="id">the id of the Manifest</param>
    /// <returns>
    /// a List of ActivityLog entities
    /// </returns>
    public List<ActivityLog> FindByManifestId(int id)
    {
      List<ActivityLog> retVal = null;

      if (FindByManifestIdCompiledQuery == null)
      {
        FindByManifestIdCompiledQuery = CompiledQuery.Compile((LorraniaDataContext dataContext, int? id1) =>
          from activityLog in dataContext.ActivityLogs
          where (activityLog.ManifestFK == id1)
          select activityLog);
      }

      using (var dataContext = new LorraniaDataContext())
      {
        dataContext.ObjectTrackingEnabled = false;
        dataContext.LoadOptions = LoadOptions;
        retVal = FindByManifestIdCompiledQuery(dataContext, id).ToList();
      }

      return retVal;
    }

    public static Func<LorraniaDataContext, int?, DateTime?, DateTime?, IQueryable<ActivityLog>>
      FindByDatesAndManifestIdCompiledQuery { get; set; }

    /// <summary>
    /// Retrieves all entries FK'ed to a specific Manifest.
    /// </summary>
    /// <param name="id">the id of the Manifest</param>
    /// <param name="startDate"></param>
    /// <param name="endDate"></param>
    /// <returns>
    /// a List of ActivityLog entities
    /// </returns>
    public List<ActivityLog> FindByDatesAndManifestId(int id, DateTime startDate, DateTime endDate)
    {
      List<ActivityLog> retVal = null;

      if (FindByDatesAndManifestIdCompiledQuery == null)
      {
        FindByDatesAndManifestIdCompiledQuery = CompiledQuery.Compile((LorraniaDataContext dataContext, int? id1, DateTime? startDate1,
                                                                     DateTime? endDate1) =>
          from activityLog in dataContext.ActivityLogs
          where (activityLog.ManifestFK == id1 && (activityLog.DateStamp >= startDate1 && activityLog.DateStamp <= endDate1))
          select activityLog);
      }

      using (var dataContext = new LorraniaDataContext())
      {
        dataContext.ObjectTrackingEnabled = false;
        dataContext.LoadOptions = LoadOptions;
        retVal = FindByDatesAndManifestIdCompiledQuery(dataContext, id, startDate, endDate).ToList();
      }

      return retVal;
    }

    public static Func<LorraniaDataContext, int?, IQueryable<ActivityLog>> FindByRouterIdCompiledQuery { get; set; }

    /// <summary>
    /// Retrieves all entries FK'ed to a specific Router.
    /// </summary>
    /// <param name="id">the id of the Router</param>
    /// <returns>a List of ActivityLog entities
    /// </returns>
    public List<ActivityLog> FindByRouterId(int id)
    {
      List<ActivityLog> retVal = null;

      if (FindByRouterIdCompiledQuery == null)
      {
        FindByRouterIdCompiledQuery = CompiledQuery.Compile((LorraniaDataContext dataContext, int? id1) =>
          from activityLog in dataContext.ActivityLogs
          where (activityLog.RouterFK == id1)
          select activityLog);
      }

      using (var dataContext = new LorraniaDataContext())
      {
        dataContext.ObjectTrackingEnabled = false;
        dataContext.LoadOptions = LoadOptions;
        retVal = FindByRouterIdCompiledQuery(dataContext, id).ToList();
      }

      return retVal;
    }

    public static Func<LorraniaDataContext, int?, DateTime?, DateTime?, IQueryable<ActivityLog>>
      FindByDatesAndRouterIdCompiledQuery { get; set; }

    /// <summary>
    /// Retrieves all entries FK'ed to a specific Router.
    /// </summary>
    /// <param name="id">the id of the Router</param>
    /// <param name="startDate"></param>
    /// <param name="endDate"></param>
    /// <returns>
    /// a List of ActivityLog entities
    /// </returns>
    public List<ActivityLog> FindByDatesAndRouterId(int id, DateTime startDate, DateTime endDate)
    {
      List<ActivityLog> retVal = null;

      if (FindByDatesAndRouterIdCompiledQuery == null)
      {
        FindByDatesAndRouterIdCompiledQuery = CompiledQuery.Compile((LorraniaDataContext dataContext, int? id1, DateTime? startDate1,
                                                                  DateTime? endDate1) =>
          from activityLog in dataContext.ActivityLogs
          where (activityLog.RouterFK == id1 && (activityLog.DateStamp >= startDate1 && activityLog.DateStamp <= endDate1))
          select activityLog);
      }

      using (var dataContext = new LorraniaDataContext())
      {
        dataContext.ObjectTrackingEnabled = false;
        dataContext.LoadOptions = LoadOptions;
        retVal = FindByDatesAndRouterIdCompiledQuery(dataContext, id, startDate, endDate).ToList();
      }

      return retVal;
    }

    public static Func<LorraniaDataContext, int?, IQueryable<ActivityLog>> FindBySalesOrderIdCompiledQuery { get; set; }

    /// <summary>
    /// Retrieves all entries FK'ed to a specific SalesOrder.
    /// </summary>
    /// <param name="id">the id of the SalesOrder</param>
    /// <returns>
    /// a List of ActivityLog entities
    /// </returns>
    public List<ActivityLog> FindBySalesOrderId(int id)
    {
      List<ActivityLog> retVal = null;

      if (FindBySalesOrderIdCompiledQuery == null)
      {
        FindBySalesOrderIdCompiledQuery = CompiledQuery.Compile((LorraniaDataContext dataContext, int? id1) =>
          from activityLog in dataContext.ActivityLogs
          where (activityLog.SalesOrderFK == id1)
          select activityLog);
      }

      using (var dataContext = new LorraniaDataContext())
      {
        dataContext.ObjectTrackingEnabled = false;
        dataContext.LoadOptions = LoadOptions;
        retVal = FindBySalesOrderIdCompiledQuery(dataContext, id).ToList();
      }

      return retVal;
    }

    public static Func<LorraniaDataContext, int?, DateTime?, DateTime?, IQueryable<ActivityLog>>
      FindByDatesAndSalesOrderIdCompiledQuery { get; set; }

    /// <summary>
    /// Retrieves all entries FK'ed to a specific SalesOrder.
    /// </summary>
    /// <param name="id">the id of the SalesOrder</param>
    /// <param name="startDate"></param>
    /// <param name="endDate"></param>
    /// <returns>
    /// a List of ActivityLog entities
    /// </returns>
    public List<ActivityLog> FindByDatesAndSalesOrderId(int id, DateTime startDate, DateTime endDate)
    {
      List<ActivityLog> retVal = null;

      if (FindByDatesAndSalesOrderIdCompiledQuery == null)
      {
        FindByDatesAndSalesOrderIdCompiledQuery = CompiledQuery.Compile((LorraniaDataContext dataContext, int? id1,
                                                                       DateTime? startDate1, DateTime? endDate1) =>
          from activityLog in dataContext.ActivityLogs
          where (activityLog.SalesOrderFK == id1 && (activityLog.DateStamp >= startDate1 && activityLog.DateStamp <= endDate1))
          select activityLog);
      }

      using (var dataContext = new LorraniaDataContext())
      {
        dataContext.ObjectTrackingEnabled = false;
        dataContext.LoadOptions = LoadOptions;
        retVal = FindByDatesAndSalesOrderIdCompiledQuery(dataContext, id, startDate, endDate).ToList();
      }

      return retVal;
    }

    public static Func<LorraniaDataContext, int?, IQueryable<ActivityLog>> FindByWorkOrderIdCompiledQuery { get; set; }

    /// <summary>
    /// Retrieves all entries FK'ed to a specific WorkOrder.
    /// </summary>
    /// <param name="id">the id of the WorkOrder</param>
    /// <returns>
    /// a List of ActivityLog entities
    /// </returns>
    public List<ActivityLog> FindByWorkOrderId(int id)
    {
      List<ActivityLog> retVal = null;

      if (FindByWorkOrderIdCompiledQuery == null)
      {
        FindByWorkOrderIdCompiledQuery = CompiledQuery.Compile((LorraniaDataContext dataContext, int? id1) =>
          from activityLog in dataContext.ActivityLogs
          where (activityLog.WorkOrderFK == id1)
          select activityLog);
      }

      using (var dataContext = new LorraniaDataContext())
      {
        dataContext.ObjectTrackingEnabled = false;
        dataContext.LoadOptions = LoadOptions;
        retVal = FindByWorkOrderIdCompiledQuery(dataContext, id).ToList();
      }

      return retVal;
    }

    public static Func<LorraniaDataContext, int?, DateTime?, DateTime?, IQueryable<ActivityLog>>
      FindByDatesAndWorkOrderIdCompiledQuery { get; set; }

    /// <summary>
    /// Retrieves all entries FK'ed to a specific WorkOrder.
    /// </summary>
    /// <param name="id">the id of the WorkOrder</param>
    /// <param name="startDate"></param>
    /// <param name="endDate"></param>
    /// <returns>
    /// a List of ActivityLog entities
    /// </returns>
    public List<ActivityLog> FindByDatesAndWorkOrderId(int id, DateTime startDate, DateTime endDate)
    {
      List<ActivityLog> retVal = null;

      if (FindByDatesAndWorkOrderIdCompiledQuery == null)
      {
        FindByDatesAndWorkOrderIdCompiledQuery = CompiledQuery.Compile((LorraniaDataContext dataContext, int? id1,
                                                                     DateTime? startDate1, DateTime? endDate1) =>
          from activityLog in dataContext.ActivityLogs
          where (activityLog.WorkOrderFK == id1 && (activityLog.DateStamp >= startDate1 && activityLog.DateStamp <= endDate1))
          select activityLog);
      }

      using (var dataContext = new LorraniaDataContext())
      {
        dataContext.ObjectTrackingEnabled = false;
        dataContext.LoadOptions = LoadOptions;
        retVal = FindByDatesAndWorkOrderIdCompiledQuery(dataContext, id, startDate, endDate).ToList();
      }

      return retVal;
    }

    public static Func<LorraniaDataContext, int?, IQueryable<ActivityLog>> FindByWorkOrderNestIdCompiledQuery { get; set; }

    /// <summary>
    /// Retrieves all entries FK'ed to a specific WorkOrderNest.
    /// </summary>
    /// <param name="id">the id of the WorkOrderNest</param>
    /// <returns>
    /// a List of ActivityLog entities
    /// </returns>
    public List<ActivityLog> FindByWorkOrderNestId(int id)
    {
      List<ActivityLog> retVal = null;

      if (FindByWorkOrderNestIdCompiledQuery == null)
      {
        FindByWorkOrderNestIdCompiledQuery = CompiledQuery.Compile((LorraniaDataContext dataContext, int? id1) =>
          from activityLog in dataContext.ActivityLogs
          where (activityLog.WorkOrderNestFK == id1)
          select activityLog);
      }

      using (var dataContext = new LorraniaDataContext())
      {
        dataContext.ObjectTrackingEnabled = false;
        dataContext.LoadOptions = LoadOptions;
        retVal = FindByWorkOrderNestIdCompiledQuery(dataContext, id).ToList();
      }

      return retVal;
    }

    public static Func<LorraniaDataContext, int?, DateTime?, DateTime?, IQueryable<ActivityLog>>
      FindByDatesAndWorkOrderNestIdCompiledQuery { get; set; }

    /// <summary>
    /// Retrieves all entries FK'ed to a specific WorkOrderNest.
    /// </summary>
    /// <param name="id">the id of the WorkOrderNest</param>
    /// <param name="startDate"></param>
    /// <param name="endDate"></param>
    /// <returns>
    /// a List of ActivityLog entities
    /// </returns>
    public List<ActivityLog> FindByDatesAndWorkOrderNestId(int id, DateTime startDate, DateTime endDate)
    {
      List<ActivityLog> retVal = null;

      if (FindByDatesAndWorkOrderNestIdCompiledQuery == null)
      {
        FindByDatesAndWorkOrderNestIdCompiledQuery = CompiledQuery.Compile((LorraniaDataContext dataContext, int? id1,
                                                                         DateTime? startDate1, DateTime? endDate1) =>
          from activityLog in dataContext.ActivityLogs
          where (activityLog.WorkOrderNestFK == id1 && (activityLog.DateStamp >= startDate1 && activityLog.DateStamp <= endDate1))
          select activityLog);
      }

      using (var dataContext = new LorraniaDataContext())
      {
        dataContext.ObjectTrackingEnabled = false;
        dataContext.LoadOptions = LoadOptions;
        retVal = FindByDatesAndWorkOrderNestIdCompiledQuery(dataContext, id, startDate, endDate).ToList();
      }

      return retVal;
    }

    public static Func<LorraniaDataContext, int?, IQueryable<ActivityLog>> FindByPurchaseOrderIdCompiledQuery { get; set; }

    /// <summary>
    /// Retrieves all entries FK'ed to a specific PurchaseOrder.
    /// </summary>
    /// <param name="id">the id of the PurchaseOrder</param>
    /// <returns>
    /// a List of ActivityLog entities
    /// </returns>
    public List<ActivityLog> FindByPurchaseOrderId(int id)
    {
      List<ActivityLog> retVal = null;

      if (FindByPurchaseOrderIdCompiledQuery == null)
      {
        FindByPurchaseOrderIdCompiledQuery = CompiledQuery.Compile((LorraniaDataContext dataContext, int? id1) =>
          from activityLog in dataContext.ActivityLogs
          where (activityLog.PurchaseOrderFK == id1)
          select activityLog);
      }

      using (var dataContext = new LorraniaDataContext())
      {
        dataContext.ObjectTrackingEnabled = false;
        dataContext.LoadOptions = LoadOptions;
        retVal = FindByPurchaseOrderIdCompiledQuery(dataContext, id).ToList();
      }

      return retVal;
    }

    public static Func<LorraniaDataContext, int?, DateTime?, DateTime?, IQueryable<ActivityLog>>
      FindByDatesAndPurchaseOrderIdCompiledQuery { get; set; }

    /// <summary>
    /// Retrieves all entries FK'ed to a specific PurchaseOrder.
    /// </summary>
    /// <param name="id">the id of the PurchaseOrder</param>
    /// <param name="startDate"></param>
    /// <param name="endDate"></param>
    /// <returns>
    /// a List of ActivityLog entities
    /// </returns>
    public List<ActivityLog> FindByDatesAndPurchaseOrderId(int id, DateTime startDate, DateTime endDate)
    {
      List<ActivityLog> retVal = null;

      if (FindByDatesAndPurchaseOrderIdCompiledQuery == null)
      {
        FindByDatesAndPurchaseOrderIdCompiledQuery = CompiledQuery.Compile((LorraniaDataContext dataContext, int? id1,
                                                                          DateTime? startDate1, DateTime? endDate1) =>
          from activityLog in dataContext.ActivityLogs
          where (activityLog.PurchaseOrderFK == id1 && (activityLog.DateStamp >= startDate1 && activityLog.DateStamp <= endDate1))
          select activityLog);
      }

      using (var dataContext = new LorraniaDataContext())
      {
        dataContext.ObjectTrackingEnabled = false;
        dataContext.LoadOptions = LoadOptions;
        retVal = FindByDatesAndPurchaseOrderIdCompiledQuery(dataContext, id, startDate, endDate).ToList();
      }

      return retVal;
    }

    public static Func<LorraniaDataContext, int?, IQueryable<ActivityLog>> FindByPurchaseOrderReceivingIdCompiledQuery { get; set; }

    /// <summary>
    /// Retrieves all entries FK'ed to a specific PurchaseOrderReceiving.
    /// </summary>
    /// <param name="id">the id of the PurchaseOrderReceiving</param>
    /// <returns>
    /// a List of ActivityLog entities
    /// </returns>
    public List<ActivityLog> FindByPurchaseOrderReceivingId(int id)
    {
      List<ActivityLog> retVal = null;

      if (FindByPurchaseOrderReceivingIdCompiledQuery == null)
      {
        FindByPurchaseOrderReceivingIdCompiledQuery = CompiledQuery.Compile((LorraniaDataContext dataContext, int? id1) =>
          from activityLog in dataContext.ActivityLogs
          where (activityLog.PurchaseOrderReceivingFK == id1)
          select activityLog);
      }

      using (var dataContext = new LorraniaDataContext())
      {
        dataContext.ObjectTrackingEnabled = false;
        dataContext.LoadOptions = LoadOptions;
        retVal = FindByPurchaseOrderReceivingIdCompiledQuery(dataContext, id).ToList();
      }

      return retVal;
    }

    public static Func<LorraniaDataContext, int?, DateTime?, DateTime?, IQueryable<ActivityLog>>
      FindByDatesAndPurchaseOrderReceivingIdCompiledQuery { get; set; }

    /// <summary>
    /// Retrieves all entries FK'ed to a specific PurchaseOrderReceiving.
    /// </summary>
    /// <param name="id">the id of the PurchaseOrderReceiving</param>
    /// <param name="startDate"></param>
    /// <param name="endDate"></param>
    /// <returns>
    /// a List of ActivityLog entities
    /// </returns>
    public List<ActivityLog> FindByDatesAndPurchaseOrderReceivingId(int id, DateTime startDate, DateTime endDate)
    {
      List<ActivityLog> retVal = null;

      if (FindByDatesAndPurchaseOrderReceivingIdCompiledQuery == null)
      {
        FindByDatesAndPurchaseOrderReceivingIdCompiledQuery = CompiledQuery.Compile((LorraniaDataContext dataContext, int? id1,
                                                                                  DateTime? startDate1, DateTime? endDate1) =>
          from activityLog in dataContext.ActivityLogs
          where (activityLog.PurchaseOrderReceivingFK == id1 && (activityLog.DateStamp >= startDate1 && activityLog.DateStamp <= endDate1))
          select activityLog);
      }

      using (var dataContext = new LorraniaDataContext())
      {
        dataContext.ObjectTrackingEnabled = false;
        dataContext.LoadOptions = LoadOptions;
        retVal = FindByDatesAndPurchaseOrderReceivingIdCompiledQuery(dataContext, id, startDate, endDate).ToList();
      }

      return retVal;
    }

    public static Func<LorraniaDataContext, int?, IQueryable<ActivityLog>> FindByPurchaseOrderRequestIdCompiledQuery { get; set; }

    /// <summary>
    /// Retrieves all entries FK'ed to a specific PurchaseOrderRequest.
    /// </summary>
    /// <param name="id">the id of the PurchaseOrderRequest</param>
    /// <returns>
    /// a List of ActivityLog entities
    /// </returns>
    public List<ActivityLog> FindByPurchaseOrderRequestId(int id)
    {
      List<ActivityLog> retVal = null;

      if (FindByPurchaseOrderRequestIdCompiledQuery == null)
      {
        FindByPurchaseOrderRequestIdCompiledQuery = CompiledQuery.Compile((LorraniaDataContext dataContext, int? id1) =>
          from activityLog in dataContext.ActivityLogs
          where (activityLog.PurchaseOrderRequestFK == id1)
          select activityLog);
      }

      using (var dataContext = new LorraniaDataContext())
      {
        dataContext.ObjectTrackingEnabled = false;
        dataContext.LoadOptions = LoadOptions;
        retVal = FindByPurchaseOrderRequestIdCompiledQuery(dataContext, id).ToList();
      }

      return retVal;
    }

    public static Func<LorraniaDataContext, int?, DateTime?, DateTime?, IQueryable<ActivityLog>>
      FindByDatesAndPurchaseOrderRequestIdCompiledQuery { get; set; }

    /// <summary>
    /// Retrieves all entries FK'ed to a specific PurchaseOrderRequest.
    /// </summary>
    /// <param name="id">the id of the PurchaseOrderRequest</param>
    /// <param name="startDate"></param>
    /// <param name="endDate"></param>
    /// <returns>
    /// a List of ActivityLog entities
    /// </returns>
    public List<ActivityLog> FindByDatesAndPurchaseOrderRequestId(int id, DateTime startDate, DateTime endDate)
    {
      List<ActivityLog> retVal = null;

      if (FindByDatesAndPurchaseOrderRequestIdCompiledQuery == null)
      {
        FindByDatesAndPurchaseOrderRequestIdCompiledQuery = CompiledQuery.Compile((LorraniaDataContext dataContext, int? id1,
                                                                                DateTime? startDate1, DateTime? endDate1) =>
          from activityLog in dataContext.ActivityLogs
          where (activityLog.PurchaseOrderRequestFK == id1 && (activityLog.DateStamp >= startDate1 && activityLog.DateStamp <= endDate1))
          select activityLog);
      }

      using (var dataContext = new LorraniaDataContext())
      {
        dataContext.ObjectTrackingEnabled = false;
        dataContext.LoadOptions = LoadOptions;
        retVal = FindByDatesAndPurchaseOrderRequestIdCompiledQuery(dataContext, id, startDate, endDate).ToList();
      }

      return retVal;
    }

    public static Func<LorraniaDataContext, int?, IQueryable<ActivityLog>> FindByPurchaseRFQIdCompiledQuery { get; set; }

    /// <summary>
    /// Retrieves all entries FK'ed to a specific PurchaseRFQ.
    /// </summary>
    /// <param name="id">the id of the PurchaseRFQ</param>
    /// <returns>
    /// a List of ActivityLog entities
    /// </returns>
    public List<ActivityLog> FindByPurchaseRFQId(int id)
    {
      List<ActivityLog> retVal = null;

      if (FindByPurchaseRFQIdCompiledQuery == null)
      {
        FindByPurchaseRFQIdCompiledQuery = CompiledQuery.Compile((LorraniaDataContext dataContext, int? id1) =>
          from activityLog in dataContext.ActivityLogs
          where (activityLog.PurchaseRFQFK == id1)
          select activityLog);
      }

      using (var dataContext = new LorraniaDataContext())
      {
        dataContext.ObjectTrackingEnabled = false;
        dataContext.LoadOptions = LoadOptions;
        retVal = FindByPurchaseRFQIdCompiledQuery(dataContext, id).ToList();
      }

      return retVal;
    }

    public static Func<LorraniaDataContext, int?, DateTime?, DateTime?, IQueryable<ActivityLog>>
      FindByDatesAndPurchaseRFQIdCompiledQuery { get; set; }

    /// <summary>
    /// Retrieves all entries FK'ed to a specific PurchaseRFQ.
    /// </summary>
    /// <param name="id">the id of the PurchaseRFQ</param>
    /// <param name="startDate"></param>
    /// <param name="endDate"></param>
    /// <returns>
    /// a List of ActivityLog entities
    /// </returns>
    public List<ActivityLog> FindByDatesAndPurchaseRFQId(int id, DateTime startDate, DateTime endDate)
    {
      List<ActivityLog> retVal = null;

      if (FindByDatesAndPurchaseRFQIdCompiledQuery == null)
      {
        FindByDatesAndPurchaseRFQIdCompiledQuery = CompiledQuery.Compile((LorraniaDataContext dataContext, int? id1, DateTime? startDate1,
                                                                       DateTime? endDate1) =>
          from activityLog in dataContext.ActivityLogs
          where (activityLog.PurchaseRFQFK == id1 && (activityLog.DateStamp >= startDate1 && activityLog.DateStamp <= endDate1))
          select activityLog);
      }

      using (var dataContext = new LorraniaDataContext())
      {
        dataContext.ObjectTrackingEnabled = false;
        dataContext.LoadOptions = LoadOptions;
        retVal = FindByDatesAndPurchaseRFQIdCompiledQuery(dataContext, id, startDate, endDate).ToList();
      }

      return retVal;
    }
  }
}

/*
 * Read-only lookups of ActivityLog entries, keyed by the id of the record they belong to: item,
 * invoice, manifest, router, sales order, work order, work order nest, purchase order and its
 * receiving, purchase order request, and purchase RFQ. Each record type has a pair of methods: one
 * returns every log for that id, and the other narrows the search to a date window. Every method
 * casts the inherited Dao to IActivityLogDao and forwards its arguments unchanged, so all
 * filtering and ordering come from the DAO.
 */
using System;
using System.Collections.Generic;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Persistence;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class ActivityLogManager : BaseManager<ActivityLog>, IActivityLogManager
    {
        /// <summary>
        /// Every Find method below relies on the DAO stored here implementing IActivityLogDao.
        /// Otherwise the first call throws InvalidCastException.
        /// </summary>
        public ActivityLogManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<IActivityLogDao>();
        }

        //Item
        #region Item
        public List<ActivityLog> FindByItemId(int id)
        {
            // The id is passed through without a range check, so zero or a negative id simply
            // reaches the DAO query.
            IActivityLogDao dao = (IActivityLogDao)Dao;
            return dao.FindByItemId(id);
        }

        public List<ActivityLog> FindByDatesAndItemId(int id, DateTime start, DateTime end)
        {
            // The arguments go to the DAO in the order id, start, end. The manager never compares
            // start with end, so whether the bounds are inclusive and how a reversed window
            // behaves are both decided by the DAO.
            IActivityLogDao dao = (IActivityLogDao)Dao;
            return dao.FindByDatesAndItemId(id, start, end);
        }
        #endregion

        //Invoice
        #region Invoice
        public List<ActivityLog> FindByInvoiceId(int id)
        {
            // This is the invoice counterpart of the item lookup, with the same unvalidated id
            // passed straight to the DAO.
            IActivityLogDao dao = (IActivityLogDao)Dao;
            return dao.FindByInvoiceId(id);
        }

        public List<ActivityLog> FindByDatesAndInvoiceId(int id, DateTime start, DateTime end)
        {
            // As with the item pair, start and end are forwarded as given, in the same id, start,
            // end order.
            IActivityLogDao dao = (IActivityLogDao)Dao;
            return dao.FindByDatesAndInvoiceId(id, start, end);
        }
        #endregion

        //Manifest
        #region Manifest
        public List<ActivityLog> FindByManifestId(int id)
        {
            // Manifest logs are fetched by manifest id alone, with no date restriction.
            IActivityLogDao dao = (IActivityLogDao)Dao;
            return dao.FindByManifestId(id);
        }

        public List<ActivityLog> FindByDatesAndManifestId(int id, DateTime start, DateTime end)
        {
            // The date-bounded manifest search keeps the same argument order as the other pairs.
            IActivityLogDao dao = (IActivityLogDao)Dao;
            return dao.FindByDatesAndManifestId(id, start, end);
        }
        #endregion

        //Router
        #region Router
        public List<ActivityLog> FindByRouterId(int id)
        {
            // Router logs are queried by router id.
            IActivityLogDao dao = (IActivityLogDao)Dao;
            return dao.FindByRouterId(id);
        }

        public List<ActivityLog> FindByDatesAndRouterId(int id, DateTime start, DateTime end)
        {
            // The window bounds pass unchanged to the DAO's router query.
            IActivityLogDao dao = (IActivityLogDao)Dao;
            return dao.FindByDatesAndRouterId(id, start, end);
        }
        #endregion

        //Sales Order
        #region Sales Order
        public List<ActivityLog> FindBySalesOrderId(int id)
        {
            // Sales order logs are queried by sales order id.
            IActivityLogDao dao = (IActivityLogDao)Dao;
            return dao.FindBySalesOrderId(id);
        }

        public List<ActivityLog> FindByDatesAndSalesOrderId(int id, DateTime start, DateTime end)
        {
            // The window bounds pass unchanged to the DAO's sales order query.
            IActivityLogDao dao = (IActivityLogDao)Dao;
            return dao.FindByDatesAndSalesOrderId(id, start, end);
        }
        #endregion

        //Work Order
        #region Work Order
        public List<ActivityLog> FindByWorkOrderId(int id)
        {
            // Work order logs are queried by work order id.
            IActivityLogDao dao = (IActivityLogDao)Dao;
            return dao.FindByWorkOrderId(id);
        }

        public List<ActivityLog> FindByDatesAndWorkOrderId(int id, DateTime start, DateTime end)
        {
            // The window bounds pass unchanged to the DAO's work order query.
            IActivityLogDao dao = (IActivityLogDao)Dao;
            return dao.FindByDatesAndWorkOrderId(id, start, end);
        }
        #endregion

        //Work Order Nest
        #region Work Order Nest
        public List<ActivityLog> FindByWorkOrderNestId(int id)
        {
            // Nest-level logs have their own lookup, separate from the work order lookup above;
            // the two queries are distinct DAO calls.
            IActivityLogDao dao = (IActivityLogDao)Dao;
            return dao.FindByWorkOrderNestId(id);
        }

        public List<ActivityLog> FindByDatesAndWorkOrderNestId(int id, DateTime start, DateTime end)
        {
            // The window bounds pass unchanged to the DAO's nest query.
            IActivityLogDao dao = (IActivityLogDao)Dao;
            return dao.FindByDatesAndWorkOrderNestId(id, start, end);
        }
        #endregion
        #region Purchase Order

        public List<ActivityLog> FindByPurchaseOrderId(int id)
        {
            // Purchase order logs are queried by purchase order id.
            IActivityLogDao dao = (IActivityLogDao)Dao;
            return dao.FindByPurchaseOrderId(id);
        }

        public List<ActivityLog> FindByDatesAndPurchaseOrderId(int id, DateTime start, DateTime end)
        {
            IActivityLogDao dao = (IActivityLogDao)Dao;
            return dao.FindByDatesAndPurchaseOrderId(id, start, end);
        }

        public List<ActivityLog> FindByPurchaseOrderReceivingId(int id)
        {
            // Receiving logs are looked up by receiving id through a separate DAO query from the
            // purchase order lookup.
            IActivityLogDao dao = (IActivityLogDao)Dao;
            return dao.FindByPurchaseOrderReceivingId(id);
        }

        public List<ActivityLog> FindByDatesAndPurchaseOrderReceivingId(int id, DateTime start, DateTime end)
        {
            // The window bounds pass unchanged to the DAO's receiving query.
            IActivityLogDao dao = (IActivityLogDao)Dao;
            return dao.FindByDatesAndPurchaseOrderReceivingId(id, start, end);
        }
        #endregion

        public List<ActivityLog> FindByPurchaseOrderRequestId(int id)
        {
            // Purchase order request logs are queried by request id. This pair and the RFQ pair
            // sit outside any region but follow the same delegation pattern.
            IActivityLogDao dao = (IActivityLogDao)Dao;
            return dao.FindByPurchaseOrderRequestId(id);
        }

        public List<ActivityLog> FindByDatesAndPurchaseOrderRequestId(int id, DateTime startDate, DateTime endDate)
        {
            // The bounds are named startDate and endDate here but play the same role as start and
            // end in the other pairs.
            IActivityLogDao dao = (IActivityLogDao)Dao;
            return dao.FindByDatesAndPurchaseOrderRequestId(id, startDate, endDate);
        }

        public List<ActivityLog> FindByPurchaseRFQId(int id)
        {
            // RFQ logs are queried by RFQ id.
            IActivityLogDao dao = (IActivityLogDao)Dao;
            return dao.FindByPurchaseRFQId(id);
        }

        public List<ActivityLog> FindByDatesAndPurchaseRFQId(int id, DateTime startDate, DateTime endDate)
        {
            // The window bounds pass unchanged to the DAO's RFQ query.
            IActivityLogDao dao = (IActivityLogDao)Dao;
            return dao.FindByDatesAndPurchaseRFQId(id, startDate, endDate);
        }
    }
}

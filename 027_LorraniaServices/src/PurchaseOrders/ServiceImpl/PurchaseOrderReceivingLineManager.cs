/*
 * Manager for PurchaseOrderReceivingLine records that lists the lines of one receiving ID, or the
 * lines for an item within a date range. The constructor binds Dao to
 * IPurchaseOrderReceivingLineDao, and both finders cast to that interface and forward their
 * arguments.
 */
using System;
using System.Collections.Generic;

using Lorrania.Persistence;
using Lorrania.Persistence.PurchaseOrders.Dao;
using Lorrania.BusinessObjects;
using Lorrania.Services.PurchaseOrders.Service;

namespace Lorrania.Services.PurchaseOrders.ServiceImpl
{
    public class PurchaseOrderReceivingLineManager : BaseManager<PurchaseOrderReceivingLine>,  IPurchaseOrderReceivingLineManager
    {

        #region IPurchaseOrderReceivingLineManager Members

        public PurchaseOrderReceivingLineManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<IPurchaseOrderReceivingLineDao>();
        }

        /// <summary>
        /// Returns the DAO's list for the receiving ID as is.
        /// </summary>
        public List<PurchaseOrderReceivingLine> FindByPurchaseOrderReceivingId(int id)
        {
            IPurchaseOrderReceivingLineDao dao = (IPurchaseOrderReceivingLineDao)Dao;
            return dao.FindByPurchaseOrderReceivingId(id);
        }

        /// <summary>
        /// The argument order is itemId first, then fromDate and toDate; the DAO decides whether
        /// the range ends are inclusive.
        /// </summary>
        public List<PurchaseOrderReceivingLine> FindByDatesAndItemId(int itemId, DateTime fromDate, DateTime toDate)
        {
            IPurchaseOrderReceivingLineDao dao = (IPurchaseOrderReceivingLineDao)Dao;
            return dao.FindByDatesAndItemId(itemId, fromDate, toDate);
        }

        #endregion
    }
}

/*
 * Manager for PurchaseOrder records. The constructor binds the inherited Dao to the
 * IPurchaseOrderDao from the DaoFactory singleton. Both searches cast Dao back to that interface
 * and return its PurchaseOrder lists unchanged.
 */
using System;
using System.Collections.Generic;	
using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using Lorrania.Persistence.PurchaseOrders;
using Lorrania.Persistence.PurchaseOrders.Dao;
using Lorrania.Persistence.PurchaseOrdersParameters;
using Lorrania.Services.PurchaseOrders.Service;
namespace Lorrania.Services.PurchaseOrders.ServiceImpl
{
    public class PurchaseOrderManager : BaseManager<PurchaseOrder>, IPurchaseOrderManager
    {
        #region Constructors
        public PurchaseOrderManager()
            : base()
        {
            this.Dao = Persistence.DaoFactory.GetInstance().GetDao<IPurchaseOrderDao>();
        }
        #endregion

        #region PurchaseOrder Logic
        /// <summary>
        /// All filtering is described by PurchaseOrderMainSearchCriteria and applied in the DAO.
        /// </summary>
        public List<PurchaseOrder> FindByCriteria(PurchaseOrderMainSearchCriteria criteria)
        {
            var dao = (IPurchaseOrderDao)this.Dao;
            return dao.FindByCriteria(criteria);
        }

        /// <summary>
        /// statusCode, start and end are passed unchanged. The DAO decides whether the range is
        /// inclusive and which date it applies to.
        /// </summary>
        public List<PurchaseOrder> FindByStatusAndDates(string statusCode,
            DateTime start, DateTime end)
        {
            var dao = (IPurchaseOrderDao)this.Dao;
            return dao.FindByStatusAndDates(statusCode, start, end);
        }

        #endregion        
    }
}

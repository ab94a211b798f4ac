/*
 * Service-layer manager for Kit records that offers lookups by kit type and by request-for-quote,
 * sales order and invoice header or line ids, plus a bulk delete. The constructor stores the
 * concrete KitDao in both _dao and the inherited _baseDao. Each method then casts the inherited
 * Dao to KitDao before forwarding the call and returns its result unchanged.
 */
using System;
using System.Collections.Generic;
using Lorrania.Services.Maintenance.Service;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.DaoImpl;


namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class KitManager : BaseManager<Kit>, IKitManager
    {
        /// <summary>
        /// Concrete KitDao from the factory; the constructor's cast throws InvalidCastException if
        /// IKitDao is implemented by another class.
        /// </summary>
        private KitDao _dao;
        #region Constructor
        /// <summary>
        /// Constructor 
        /// </summary>
        public KitManager()
        {
            //Set Dao
            this._dao = (KitDao)DaoFactory.GetInstance().GetDao<Lorrania.Persistence.Maintenance.Dao.IKitDao>();
            // The same instance goes into the inherited _baseDao field rather than being assigned
            // through Dao.
            this._baseDao = _dao;
        }
        #endregion

        #region Implementation
        public List<Kit> FindByKitTypeId(int id)
        {
            // Every lookup below needs Dao to yield a KitDao instance or this cast throws; the
            // list comes straight from the DAO.
            KitDao kitDao = (KitDao)this.Dao;
            return kitDao.FindByKitTypeId(id);
        }

        public List<Kit> FindByRequestForQuoteLineId(int id)
        {
            KitDao kitDao = (KitDao)this.Dao;
            return kitDao.FindByRequestForQuoteLineId(id);
        }

        public List<Kit> FindByRequestForQuoteId(int id)
        {
            KitDao kitDao = (KitDao)this.Dao;
            return kitDao.FindByRequestForQuoteId(id);
        }

        public List<Kit> FindBySalesOrderLineId(int id)
        {
            KitDao kitDao = (KitDao)this.Dao;
            return kitDao.FindBySalesOrderLineId(id);
        }

        public List<Kit> FindBySalesOrderId(int id)
        {
            KitDao kitDao = (KitDao)this.Dao;
            return kitDao.FindBySalesOrderId(id);
        }

        public List<Kit> FindByInvoiceLineId(int id)
        {
            KitDao kitDao = (KitDao)this.Dao;
            return kitDao.FindByInvoiceLineId(id);
        }

        public List<Kit> FindByInvoiceId(int id)
        {
            KitDao kitDao = (KitDao)this.Dao;
            return kitDao.FindByInvoiceId(id);
        }

        /// <summary>
        /// Deletes all the given kits in one DAO call and hands back the Exception object the DAO
        /// returns instead of throwing it, so callers must check the returned value.
        /// </summary>
        public Exception DeleteMultipleKits(List<Kit> result)
        {
            KitDao kitDao = (KitDao)this.Dao;
            return kitDao.DeleteMultipleKits(result);
        }


        #endregion
    }
}

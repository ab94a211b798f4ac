/*
 * Service-layer manager for ItemInventoryTransaction records whose query methods each cast the
 * inherited Dao to IItemInventoryTransactionDao and return that DAO's list as is. The constructor
 * must have assigned the DAO first, since every query depends on that cast succeeding.
 */
using System;
using System.Collections.Generic;
using Lorrania.Services.Maintenance.Service;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class ItemInventoryTransactionManager : BaseManager<ItemInventoryTransaction>, IItemInventoryTransactionManager
    {

        #region Constructor
        /// <summary>
        /// Constructor 
        /// </summary>
        public ItemInventoryTransactionManager()
        {
            //Set Dao
            this.Dao = DaoFactory.GetInstance().GetDao<Lorrania.Persistence.Maintenance.Dao.IItemInventoryTransactionDao>();
        }
        #endregion

        #region Implementation
        /// <summary>
        /// Looks up an item's transactions between start and end; whether the bounds are inclusive
        /// is decided entirely by the DAO.
        /// </summary>
        public List<ItemInventoryTransaction> FindByDatesAndItemId(int id, DateTime start, DateTime end)
        {
            List<ItemInventoryTransaction> result = null;
            // The cast throws InvalidCastException if Dao holds anything other than an
            // IItemInventoryTransactionDao.
            IItemInventoryTransactionDao itemInventoryTransactionDao = (IItemInventoryTransactionDao)this.Dao;
            result = itemInventoryTransactionDao.FindByDatesAndItemId(id, start, end);
            return result;
        }

        /// <summary>
        /// Returns the DAO's transaction list for one item id without filtering it here.
        /// </summary>
        public List<ItemInventoryTransaction> FindByItemId(int id)
        {
            List<ItemInventoryTransaction> result = null;
            IItemInventoryTransactionDao itemInventoryTransactionDao = (IItemInventoryTransactionDao)this.Dao;
            result = itemInventoryTransactionDao.FindByItemId(id);
            return result;
        }

        /// <summary>
        /// Same pass-through as the other lookups, keyed by invoice id.
        /// </summary>
        public List<ItemInventoryTransaction> FindByInvoiceId(int id)
        {
            List<ItemInventoryTransaction> result = null;
            IItemInventoryTransactionDao itemInventoryTransactionDao = (IItemInventoryTransactionDao)this.Dao;
            result = itemInventoryTransactionDao.FindByInvoiceId(id);
            return result;
        }

        /// <summary>
        /// Keyed by work order id; result starts as null and is replaced by whatever the DAO
        /// returns, null included.
        /// </summary>
        public List<ItemInventoryTransaction> FindByWorkOrderId(int id)
        {
            List<ItemInventoryTransaction> result = null;
            IItemInventoryTransactionDao itemInventoryTransactionDao = (IItemInventoryTransactionDao)this.Dao;
            result = itemInventoryTransactionDao.FindByWorkOrderId(id);
            return result;
        }
        #endregion
    }
}

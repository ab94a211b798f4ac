/*
 * Manager for PurchaseOrderSupplier records whose constructor binds Dao to
 * IPurchaseOrderSupplierDao. Its one query lists the suppliers recorded for a purchase order ID.
 */
using System.Collections.Generic;

using Lorrania.Persistence;
using Lorrania.Persistence.PurchaseOrders.Dao;
using Lorrania.BusinessObjects;
using Lorrania.Services.PurchaseOrders.Service;

namespace Lorrania.Services.PurchaseOrders.ServiceImpl
{
    public class PurchaseOrderSupplierManager : BaseManager<PurchaseOrderSupplier>,  IPurchaseOrderSupplierManager
    {
        #region IPurchaseOrderSupplierManager Members

        public PurchaseOrderSupplierManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<IPurchaseOrderSupplierDao>();
        }

        /// <summary>
        /// Casts Dao to the interface and returns the DAO's list unchanged.
        /// </summary>
        public List<PurchaseOrderSupplier> FindByPurchaseOrderId(int id)
        {
            IPurchaseOrderSupplierDao dao = (IPurchaseOrderSupplierDao)Dao;
            return dao.FindByPurchaseOrderId(id);
        }

        #endregion
    }
}

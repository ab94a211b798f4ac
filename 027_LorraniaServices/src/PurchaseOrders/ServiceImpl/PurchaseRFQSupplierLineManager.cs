/*
 * Manages PurchaseRFQSupplierLine records through BaseManager with a DAO taken from DaoFactory. It
 * adds one lookup that casts the inherited Dao to IPurchaseRFQSupplierLineDao and returns the
 * lines for a given PurchaseRFQSupplier id.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using Lorrania.Persistence.PurchaseOrders.Dao;
using Lorrania.Services.PurchaseOrders.Service;

namespace Lorrania.Services.PurchaseOrders.ServiceImpl
{   
    public class PurchaseRFQSupplierLineManager :
        BaseManager<PurchaseRFQSupplierLine>, IPurchaseRFQSupplierLineManager
    {
        #region Constructors

        public PurchaseRFQSupplierLineManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<IPurchaseRFQSupplierLineDao>();
        }

        #endregion

        #region IPurchaseRFQSupplierLineManager Members

        public List<PurchaseRFQSupplierLine> FindByPurchaseRFQSupplierId(int id)
        {
            // This is an explicit cast, so a Dao of another type fails here with
            // InvalidCastException.
            var prfqSupplierLineDao = (IPurchaseRFQSupplierLineDao)Dao;
            return prfqSupplierLineDao.FindByPurchaseRFQSupplierId(id);
        }

        #endregion
    }
}

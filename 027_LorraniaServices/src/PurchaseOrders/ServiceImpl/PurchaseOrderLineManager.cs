/*
 * Manages purchase order lines through BaseManager, storing an IPurchaseOrderLineDao from
 * DaoFactory in the inherited Dao. Its two finders cast that field back and return the DAO's list
 * of lines for a purchase order id or for an item id.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using Lorrania.Persistence.PurchaseOrders.Dao;
using Lorrania.Services.PurchaseOrders.Service;

namespace Lorrania.Services.PurchaseOrders.ServiceImpl
{   
    public class PurchaseOrderLineManager : BaseManager<PurchaseOrderLine>, IPurchaseOrderLineManager
    {
        #region Constructors

        public PurchaseOrderLineManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<IPurchaseOrderLineDao>();
        }

        #endregion

        #region IPurchaseOrderLineManager Members

        public List<PurchaseOrderLine> FindByPurchaseOrderId(int id)
        {
            return ((IPurchaseOrderLineDao)Dao).FindByPurchaseOrderId(id);
        }

        public List<PurchaseOrderLine> FindByItem(int itemId)
        {
            return ((IPurchaseOrderLineDao) Dao).FindByItem(itemId);
        }

        #endregion
    }
}

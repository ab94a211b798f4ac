using System.Collections.Generic;
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.PurchaseOrders.Dao
{
    public interface IPurchaseOrderLineDao : IBaseDao<PurchaseOrderLine>
    {
        /// <summary>
        /// Find Purchase Order Line Records By PurchaseOrderId
        /// </summary>
        /// <param name="purchaseOrderID">Purchase Order Id</param>
        /// <returns>List of PurchaseOrderLine</returns>
        List<PurchaseOrderLine> FindByPurchaseOrderId(int purchaseOrderID);
        List<PurchaseOrderLine> FindByItem(int itemId);
    }
}

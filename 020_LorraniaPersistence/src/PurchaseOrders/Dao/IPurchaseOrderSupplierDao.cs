using System.Collections.Generic;
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.PurchaseOrders.Dao
{
    public interface IPurchaseOrderSupplierDao : IBaseDao<PurchaseOrderSupplier>
    {
        /// <summary>
        /// Find by purchase order id
        /// </summary>
        /// <param name="purchaseOrderId">purchase order id</param>
        /// <returns>list of purchase order suppliers</returns>
        List<PurchaseOrderSupplier> FindByPurchaseOrderId(int purchaseOrderId);
    }
}

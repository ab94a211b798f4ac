using System.Collections.Generic;
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.PurchaseOrders.Dao
{
    public interface IPurchaseRFQSupplierLineDao : IBaseDao<PurchaseRFQSupplierLine>
    {
        /// <summary>
        /// Find purchase request quote supplier line by PurchaseRFQSupplierId
        /// </summary>
        /// <param name="purchaseRFQID">Purchase RFQ Id</param>
        /// <returns>List of PurchaseRFQSupplierLine</returns>
        List<PurchaseRFQSupplierLine> FindByPurchaseRFQSupplierId(int purchaseRFQID);
    }
}

using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.PurchaseOrdersParameters;

namespace Lorrania.Persistence.PurchaseOrders.Dao
{
    public interface IPurchaseOrderReceivingDao : IBaseDao<PurchaseOrderReceiving>
    {
        /// <summary>
        /// Find by criteria search.
        /// </summary>
        /// <param name="criteria">criteria model</param>
        /// <returns>list of purchase order receiving</returns>
        List<PurchaseOrderReceiving> FindByCriteria(PurchaseOrderReceivingMainSearchCriteria criteria);

        /// <summary>
        /// Check if po receiving can unposted.
        /// </summary>
        /// <param name="id">purchase order receiving id</param>
        /// <returns>true/false</returns>
        bool CanUnpostPurchaseOrderReceiving(int id);
    }
}

using System.Collections.Generic;
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.PurchaseOrders.Dao
{
    public interface IPurchaseRFQLineDao : IBaseDao<PurchaseRFQLine>
    {
        /// <summary>
        /// Find Purchase RFQ lines by PurchaseRFQId
        /// </summary>
        /// <param name="id">Purchase RFQ Id</param>
        /// <returns>List of PurchaseRFQLine</returns>
        List<PurchaseRFQLine> FindByPurchaseRFQId(int id);
    }
}

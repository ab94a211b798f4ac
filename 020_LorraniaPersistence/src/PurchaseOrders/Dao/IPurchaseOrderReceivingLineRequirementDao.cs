using System.Collections.Generic;
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.PurchaseOrders.Dao
{
    public interface IPurchaseOrderReceivingLineRequirementDao : IBaseDao<PurchaseOrderReceivingLineRequirement>
    {
        /// <summary>
        /// Find by purchase order receiving line id
        /// </summary>
        /// <param name="purchaseOrderReceivingLineID">purcahse order receiving line id</param>
        /// <returns>list of purchase order receiving line requirement</returns>
        List<PurchaseOrderReceivingLineRequirement> FindByPurchaseOrderReceivingLineID(int purchaseOrderReceivingLineID);
    }
}

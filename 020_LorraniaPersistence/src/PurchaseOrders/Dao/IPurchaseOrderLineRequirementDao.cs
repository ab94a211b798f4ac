using System.Collections.Generic;
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.PurchaseOrders.Dao
{
    public interface IPurchaseOrderLineRequirementDao : IBaseDao<PurchaseOrderLineRequirement>
    {
        /// <summary>
        /// Find by purchase order line id
        /// </summary>
        /// <param name="purchaseOrderLineID">purchase order line id</param>
        /// <returns>list of purchase order line requirement</returns>
        List<PurchaseOrderLineRequirement> FindByPurchaseOrderLineId(int purchaseOrderLineID);
        List<PurchaseOrderLineRequirement> FindByWorkOrderAssemblyID(int workOrderAssemblyID);
        List<PurchaseOrderLineRequirement> FindByPurchaseOrderId(int id);

    }
}

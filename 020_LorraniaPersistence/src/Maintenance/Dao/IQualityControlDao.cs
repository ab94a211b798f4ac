using System.Collections.Generic;
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface IQualityControlDao : IBaseDao<QualityControl>
    {
        List<QualityControl> FindByItemId(int id);
        List<QualityControl> FindByPurchaseOrderReceivingId(int id);
        List<QualityControl> FindBySalesOrderId(int id);
        List<QualityControl> FindBySalesOrderLineId(int id);
        List<QualityControl> FindByWorkOrderId(int id);

        /// <summary>
        /// Find dao for the AddQC search.
        /// </summary>
        /// <param name="addWorkOrders">add workorders</param>
        /// <param name="addSalesOrdes">add salesOrders</param>
        /// <param name="addPOReceiving">add PoReceivings</param>
        /// <param name="excludeClosed">exclude closed orders</param>
        /// <param name="itemId">item id</param>
        /// <returns>query list object</returns>
        List<AddQCSearch> FindForADDQC(bool addWorkOrders, bool addSalesOrdes, bool addPOReceiving, bool  excludeClosed, int itemId);
    }
}

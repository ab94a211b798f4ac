/*
 * Manager for SalesOrderLineItemInventoryLocation records that lists them by sales order or by
 * order line, and that asks the DAO for an item's reserved quantity. The constructor binds Dao to
 * ISalesOrderLineItemInventoryLocationDao, and every method casts to that interface and returns
 * the DAO's result.
 */
using System.Collections.Generic;

using Lorrania.Persistence;
using Lorrania.Persistence.SalesOrders.Dao;
using Lorrania.BusinessObjects;
using Lorrania.Services.SalesOrders.Service;

namespace Lorrania.Services.SalesOrders.ServiceImpl
{
    public class SalesOrderLineItemInventoryLocationManager : BaseManager<SalesOrderLineItemInventoryLocation>,  ISalesOrderLineItemInventoryLocationManager
    {
        #region ISalesOrderLineItemInventoryLocationManager Members

        public SalesOrderLineItemInventoryLocationManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<ISalesOrderLineItemInventoryLocationDao>();
        }

        /// <summary>
        /// Lookup by sales order ID.
        /// </summary>
        public List<SalesOrderLineItemInventoryLocation> FindBySalesOrderId(int id)
        {
            ISalesOrderLineItemInventoryLocationDao dao = (ISalesOrderLineItemInventoryLocationDao)Dao;
            return dao.FindBySalesOrderId(id);
        }

        /// <summary>
        /// Lookup by a single sales order line ID.
        /// </summary>
        public List<SalesOrderLineItemInventoryLocation> FindBySalesOrderLineId(int id)
        {
            ISalesOrderLineItemInventoryLocationDao dao = (ISalesOrderLineItemInventoryLocationDao)Dao;
            return dao.FindBySalesOrderLineId(id);
        }

        /// <summary>
        /// Returns the decimal total that the DAO computes for the item and the given
        /// SalesOrderStatus. How the status filters the total is decided in the DAO, and this
        /// method adds no rounding or defaulting.
        /// </summary>
        public decimal FindReservedQuantity(int itemId, SalesOrderStatus status)
        {
            ISalesOrderLineItemInventoryLocationDao dao = (ISalesOrderLineItemInventoryLocationDao)Dao;
            return dao.FindReservedQuantity(itemId, status);
        }

        #endregion
    }
}

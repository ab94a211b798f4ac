/*
 * Manages sales order statuses; assigning the ISalesOrderStatusDao from DaoFactory to the
 * inherited Dao property is its only code, so all operations are inherited from BaseManager.
 */
using System.ServiceModel;

using Lorrania.BusinessObjects;
using Lorrania.Services.SalesOrders.Service;

using ServiceImpl = Lorrania.Services.SalesOrders.ServiceImpl;

using Lorrania.Persistence;
using Lorrania.Persistence.SalesOrders.Dao;

namespace Lorrania.Services.SalesOrders.ServiceImpl
{
    #region SalesOrderStatus Manager
    public class SalesOrderStatusManager : BaseManager<SalesOrderStatus>, ISalesOrderStatusManager
    {
        public SalesOrderStatusManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<ISalesOrderStatusDao>();
        }
    }
    #endregion
}

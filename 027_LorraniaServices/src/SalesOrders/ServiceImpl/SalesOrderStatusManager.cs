using System.ServiceModel;

using Lorrania.BusinessObjects;
using Lib;
using Lib.Wcf;
using Lib.Persistence;
using Lib.Persistence.Criterias;
using Lorrania.Services.SalesOrders.Service;

using ServiceImpl = Lorrania.Services.SalesOrders.ServiceImpl;

using Lorrania.Persistence;
using Lorrania.Persistence.SalesOrders.Dao;
using Lorrania.Persistence.Criterias;
using Lorrania.Persistence.Util;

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

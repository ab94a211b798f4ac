/*
 * Manager for SalesOrderLineLotStatus entities, exposed through ISalesOrderLineLotStatusManager.
 * It has no members of its own beyond binding Dao to ISalesOrderLineLotStatusDao.
 */
using Lorrania.Persistence;
using Lorrania.Persistence.SalesOrders.Dao;
using Lorrania.BusinessObjects;
using Lorrania.Services.SalesOrders.Service;

namespace Lorrania.Services.SalesOrders.ServiceImpl
{
    public class SalesOrderLineLotStatusTypeManager : BaseManager<SalesOrderLineLotStatus>,  ISalesOrderLineLotStatusManager
    {

        #region ISalesOrderLineLotStatusManager Members

        public SalesOrderLineLotStatusTypeManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<ISalesOrderLineLotStatusDao>();
        }

        #endregion
    }
}

/*
 * Gives SalesOrderCorrespondanceType records the inherited BaseManager behaviour. The constructor
 * only sets Dao to the ISalesOrderCorrespondanceTypeDao from DaoFactory, and no methods are added.
 */
using Lorrania.BusinessObjects;
using Lorrania.Services.SalesOrders.Service;
using Lorrania.Persistence.SalesOrders;
using Lorrania.Persistence.SalesOrders.Dao;
using Lorrania.Persistence;
namespace Lorrania.Services.SalesOrders.ServiceImpl
{
    public class SalesOrderCorrespondanceTypeManager : BaseManager<SalesOrderCorrespondanceType>, ISalesOrderCorrespondanceTypeManager
    {
        public SalesOrderCorrespondanceTypeManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<ISalesOrderCorrespondanceTypeDao>();
        }
    }
}

/*
 * Serves work order jobs through a DAO from the DaoFactory singleton. It lists jobs by sales order
 * line, sales order line lot or work order id. Each method casts the inherited Dao to
 * IWorkOrderJobDao and returns that DAO's list unchanged.
 */
using System.Collections.Generic;
using Lorrania.Persistence.WorkOrders.Dao;
using Lorrania.Services.WorkOrders.Service;
using Lorrania.Persistence;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.WorkOrders.DaoImpl;
using System.Data.Linq;
using Lorrania.BusinessObjects.LoadOptions;
namespace Lorrania.Services.WorkOrders.ServiceImpl
{
    public class WorkOrderJobManager : BaseManager<WorkOrderJob>, IWorkOrderJobManager
    {
        public WorkOrderJobManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<IWorkOrderJobDao>();
        }

        #region Common Methods
        #endregion
		
		/* Custom Methods ...*/
        public List<WorkOrderJob> FindBySalesOrderLineId(int id)
        {
            // The id is passed on unchecked. The DAO decides what an id with no jobs returns.
            IWorkOrderJobDao dao = (IWorkOrderJobDao)Dao;
            return dao.FindBySalesOrderLineId(id);
        }

        public List<WorkOrderJob> FindBySalesOrderLineLotId(int id)
        {
            IWorkOrderJobDao dao = (IWorkOrderJobDao)Dao;
            return dao.FindBySalesOrderLineLotId(id);
        }

        public List<WorkOrderJob> FindByWorkOrderId(int id)
        {
            IWorkOrderJobDao dao = (IWorkOrderJobDao)Dao;
            return dao.FindByWorkOrderId(id);
        }


    }
}

using System.Collections.Generic;
using Lorrania.Services.WorkOrders.Service;
using Lorrania.Persistence;
using Lorrania.Persistence.WorkOrders.DaoImpl;
using Lorrania.Persistence.WorkOrders.Dao;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.WorkOrders.ServiceImpl
{
    /// <summary>
    /// Summary description for WorkOrderProgramCollectionManager
    /// </summary>
    public class WorkOrderProgramCollectionManager : BaseManager<WorkOrderProgramCollection>, IWorkOrderProgramCollectionManager
    {
        public WorkOrderProgramCollectionManager()
        {
            this.Dao = Lorrania.Persistence.DaoFactory.GetInstance().GetDao<IWorkOrderProgramCollectionDao>();
        }

        #region Read Functions

        /// <summary>
        /// Search work order program collection by work order program Id
        /// </summary>
        /// <param name="id">work order program</param>
        /// <returns>list of work order program collections</returns>
        public List<WorkOrderProgramCollection> FindByWorkOrderProgramId(int id)
        {
            IWorkOrderProgramCollectionDao dao = (IWorkOrderProgramCollectionDao)this.Dao;
            return dao.FindByWorkOrderProgramId(id);
        }

        /// <summary>
        /// Search work order program collection by work order nest Id
        /// </summary>
        /// <param name="id">work order nest</param>
        /// <returns>list of work order program collections</returns>
        public List<WorkOrderProgramCollection> FindByWorkOrderNestId(int id)
        {
            IWorkOrderProgramCollectionDao dao = (IWorkOrderProgramCollectionDao)this.Dao;
            return dao.FindByWorkOrderNestId(id);
        }

        #endregion
    }
}

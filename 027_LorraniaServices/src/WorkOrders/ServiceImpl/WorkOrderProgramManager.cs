/*
 * Serves WorkOrderProgram lookups by work order nest. The constructor stores the factory's
 * IWorkOrderProgramDao in Dao, and three finders take the same nest id and differ only in which
 * DAO query they call.
 */
using System.Collections.Generic;

using Lorrania.Services.WorkOrders.Service;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.WorkOrders.Dao;
using Lorrania.Persistence;

namespace Lorrania.Services.WorkOrders.ServiceImpl
{
    public class WorkOrderProgramManager : BaseManager<WorkOrderProgram>, IWorkOrderProgramManager
    {
        public WorkOrderProgramManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IWorkOrderProgramDao>();
        }
        /// <summary>
        /// Returns every program the DAO links to the nest, with no clock-in filter.
        /// </summary>
        public List<WorkOrderProgram> FindByWorkOrderNestId(int id)
        {
            IWorkOrderProgramDao dao = (IWorkOrderProgramDao)this.Dao;
            return dao.FindByWorkOrderNestId(id);
        }
        /// <summary>
        /// This lookup keeps only the programs the DAO reports as not clocked in.
        /// </summary>
        public List<WorkOrderProgram> FindNotClockInByWorkOrderNestId(int id)
        {
            IWorkOrderProgramDao dao = (IWorkOrderProgramDao)this.Dao;
            return dao.FindNotClockInByWorkOrderNestId(id);
        }
        /// <summary>
        /// The DAO selects the clocked-in programs for the nest.
        /// </summary>
        public List<WorkOrderProgram> FindClockedInByWorkOrderNestId(int id)
        {
            IWorkOrderProgramDao dao = (IWorkOrderProgramDao)this.Dao;
            return dao.FindClockedInByWorkOrderNestId(id);
        }
    }
}

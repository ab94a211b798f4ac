/*
 * Manager for WorkOrderNest records. The constructor binds the inherited Dao to the
 * IWorkOrderNestDao from the DaoFactory singleton. Each search casts Dao back to that interface
 * and returns its WorkOrderNest list unchanged.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using Lorrania.Persistence.WorkOrders;
using Lorrania.Persistence.WorkOrders.Dao;
using Lorrania.Persistence.WorkOrdersParameters;
using Lorrania.Services.WorkOrders.Service;

namespace Lorrania.Services.WorkOrders.ServiceImpl
{
    public class WorkOrderNestManager : BaseManager<WorkOrderNest>, IWorkOrderNestManager
    {
        #region Constructors
        public WorkOrderNestManager()
            : base()
        {
            this.Dao = Persistence.DaoFactory.GetInstance().GetDao<IWorkOrderNestDao>();
        }
        #endregion

        #region WorkOrderNest Logic
        public List<WorkOrderNest> FindByCriteria(WorkOrderNestMainSearchCriteria criteria)
        {
            var dao = (IWorkOrderNestDao)this.Dao;
            return dao.FindByCriteria(criteria);
        }

        /// <summary>
        /// FindOpen and FindClockedIn take no arguments, so what counts as open or clocked in is
        /// decided entirely by the DAO.
        /// </summary>
        public List<WorkOrderNest> FindOpen()
        {
            var dao = (IWorkOrderNestDao)this.Dao;
            return dao.FindOpen();
        }

        public List<WorkOrderNest> FindClockedIn()
        {
            var dao = (IWorkOrderNestDao)this.Dao;
            return dao.FindClockedIn();
        }
        #endregion        
    }
}

/*
 * Manages work center employee assignments and adds a lookup of all assignments for one work
 * center id. The constructor picks the data access object from the factory, and the lookup reaches
 * it through a cast of the inherited Dao.
 */
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Services.Maintenance.Service;
using System.Collections.Generic;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class WorkCenterEmployeeManager : BaseManager<WorkCenterEmployee>, IWorkCenterEmployeeManager
    {
        public WorkCenterEmployeeManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<IWorkCenterEmployeeDao>();
        }

        public List<WorkCenterEmployee> FindByWorkCenterId(int id)
        {
            List<WorkCenterEmployee> results = null;
            // The cast throws InvalidCastException if Dao is not an IWorkCenterEmployeeDao;
            // results then holds the data access object's list exactly as returned.
            IWorkCenterEmployeeDao specificDao = (IWorkCenterEmployeeDao)Dao;
            results = specificDao.FindByWorkCenterId(id);
            return results;
        }
    }
}

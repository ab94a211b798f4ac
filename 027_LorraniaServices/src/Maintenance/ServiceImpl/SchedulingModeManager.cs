/*
 * Serves scheduling mode records through the inherited base manager operations, adding nothing
 * beyond the data access object choice.
 */
using Lorrania.BusinessObjects;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Persistence.Maintenance.DaoImpl;
using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class SchedulingModeManager : BaseManager<SchedulingMode>, ISchedulingModeManager
    {
        public SchedulingModeManager()
        {
            // The factory resolves the implementation by the ISchedulingModeDao interface type and
            // stores it in Dao.
            Dao = DaoFactory.GetInstance().GetDao<ISchedulingModeDao>();
        }
    }
}

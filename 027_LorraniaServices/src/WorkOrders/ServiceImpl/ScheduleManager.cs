/*
 * Finds a Schedule by its schedule type string and re-initializes a schedule, both through an
 * IScheduleDao.
 */
using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using Lorrania.Persistence.WorkOrders.Dao;
using Lorrania.Services.WorkOrders.Service;

namespace Lorrania.Services.WorkOrders.ServiceImpl
{
    /// <summary>
    /// Description: Business logic for schedule business objects
    /// </summary>
    public class ScheduleManager : BaseManager<Schedule>, IScheduleManager
    {
        public ScheduleManager()
        {
            base.Dao = DaoFactory.GetInstance().GetDao<IScheduleDao>();
        }

        public Schedule FindByScheduleType(string scheduleType)
        {
            var dao = Dao as IScheduleDao;

            return dao.FindByScheduleType(scheduleType);
        }

        /// <summary>
        /// This asks DaoFactory for the DAO again rather than casting the Dao field, so the call
        /// does not depend on the constructor's assignment.
        /// </summary>
        public bool ReInitializeSchedule(Schedule schedule)
        {
            IScheduleDao dao = DaoFactory.GetInstance().GetDao<IScheduleDao>();
            return dao.ReInitializeSchedule(schedule);
        }
    }
}

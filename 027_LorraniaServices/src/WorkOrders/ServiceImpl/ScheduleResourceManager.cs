/*
 * Manages ScheduleResource records through BaseManager with an IScheduleResourceDao from
 * DaoFactory. It adds two finders, one taking a schedule id and one taking a schedule id together
 * with a WorkCenter. Both cast the inherited Dao with 'as' and return the DAO's list as is.
 */
#region

using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using Lorrania.Persistence.WorkOrders.Dao;
using Lorrania.Services.WorkOrders.Service;

#endregion

namespace Lorrania.Services.WorkOrders.ServiceImpl
{   
    public class ScheduleResourceManager : BaseManager<ScheduleResource>, IScheduleResourceManager
    {
        #region Constructors

        public ScheduleResourceManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<IScheduleResourceDao>();
        }

        #endregion

        #region IScheduleResourceManager Members

        /// <summary>
        /// Findbies the schedule ID.
        /// </summary>
        /// <param name="scheduleID">The schedule ID.</param>
        public List<ScheduleResource> FindByScheduleID(int scheduleID)
        {
            // A Dao of another type makes this null, and the next line then throws
            // NullReferenceException.
            var dao = Dao as IScheduleResourceDao;
            return dao.FindByScheduleID(scheduleID);
        }

        #endregion

        #region IScheduleResourceManager Members

        public List<ScheduleResource> FindByFilter(int scheduleID, WorkCenter workCenter)
        {
            var dao = Dao as IScheduleResourceDao;
            // The WorkCenter is passed as an object, not an id, and both arguments reach the DAO
            // unchanged.
            return dao.FindByFilter(scheduleID, workCenter);

        }

        #endregion
    }
}

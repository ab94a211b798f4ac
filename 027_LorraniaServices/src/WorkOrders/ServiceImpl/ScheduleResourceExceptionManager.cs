/*
 * Manages ScheduleResourceException records through BaseManager, with an
 * IScheduleResourceExceptionDao from DaoFactory in the inherited Dao. It adds one finder that
 * returns the DAO's list for a schedule resource id.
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
    public class ScheduleResourceExceptionManager : BaseManager<ScheduleResourceException>, IScheduleResourceExceptionManager
    {
        #region Constructors

        public ScheduleResourceExceptionManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<IScheduleResourceExceptionDao>();
        }

        #endregion

        #region IScheduleResourceExceptionManager Members

        /// <summary>
        /// Findbies the schedule resource ID.
        /// </summary>
        /// <param name="scheduleResourceID">The schedule resource ID.</param>
        public List<ScheduleResourceException> FindByScheduleResourceID(int scheduleResourceID)
        {
            // This uses 'as', so a Dao of another type gives null here, and the call below throws
            // NullReferenceException rather than InvalidCastException.
            var dao = Dao as IScheduleResourceExceptionDao;
            return dao.FindByScheduleResourceID(scheduleResourceID);
        }

        #endregion
    }
}

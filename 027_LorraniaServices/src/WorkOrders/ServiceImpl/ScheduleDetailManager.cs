/*
 * Reads and changes the ScheduleDetail entries of a schedule for whiteboard work centers and
 * cells. It can clear them, save and delete them in batches, find them, and ask for the next free
 * whiteboard slot for a machine. Each method gets the IScheduleDetailDao that the constructor
 * placed in the inherited Dao field through an as-cast, then forwards its arguments.
 */
using System;
using System.Collections.Generic;

using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using Lorrania.Persistence.WorkOrders.Dao;
using Lorrania.Services.WorkOrders.Service;

namespace Lorrania.Services.WorkOrders.ServiceImpl
{
    /// <summary>
    /// Description: Business logic for schedule detail business objects
    /// </summary>
    public class ScheduleDetailManager : BaseManager<ScheduleDetail>, IScheduleDetailManager
    {
        public ScheduleDetailManager()
        {
            base.Dao = DaoFactory.GetInstance().GetDao<IScheduleDetailDao>();
        }

        public bool ClearWhiteboardWorkCenterSchedule(int scheduleID, int workCenterID)
        {
            // An as-cast gives null instead of throwing, so these methods rely on the constructor
            // having set Dao to an IScheduleDetailDao.
            var dao = Dao as IScheduleDetailDao;

            return dao.ClearWhiteboardWorkCenterSchedule(scheduleID, workCenterID);
        }

        public void ClearCellSchedule(int scheduleID, int cellID)
        {
            IScheduleDetailDao dao = Dao as IScheduleDetailDao;

            dao.ClearCellSchedule(scheduleID, cellID);
        }

        /// <summary>
        /// Both lists go to the DAO in a single call, and the DAO decides which list is handled
        /// first.
        /// </summary>
        public void SaveScheduleDetailList(List<ScheduleDetail> saveList, List<ScheduleDetail> deleteList)
        {
            IScheduleDetailDao dao = Dao as IScheduleDetailDao;

            dao.SaveScheduleDetailList(saveList, deleteList);
        }

        /// <summary>
        /// startingAt is nullable, and a null value is passed on as it is.
        /// </summary>
        public DateTime NextAvailableWhiteboardSlot(Machine machine, TimeSpan timeSpan, DateTime? startingAt)
        {
            IScheduleDetailDao dao = Dao as IScheduleDetailDao;

            return dao.NextAvailableWhiteboardSlot(machine, timeSpan, startingAt);
        }

        public List<ScheduleDetail> FindWhiteboardByWorkCenter(int scheduleID, int workcenterID)
        {
            IScheduleDetailDao dao = Dao as IScheduleDetailDao;

            return dao.FindWhiteboardByWorkCenter(scheduleID, workcenterID);
        }

        public List<ScheduleDetail> FindByCellID(int scheduleID, int cellID)
        {
            IScheduleDetailDao dao = Dao as IScheduleDetailDao;

            return dao.FindByCellID(scheduleID, cellID);
        }
    }
}

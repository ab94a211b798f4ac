/*
 * Service contract for ScheduleDetail entries, scoped by schedule ID plus a work center or cell
 * for lookups and clearing; saves and deletes are passed together in one call, and a free
 * whiteboard slot can be sought per machine.
 */
using System;
using System.Collections.Generic;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.WorkOrders.Service
{
    public interface IScheduleDetailManager : IBaseManager<ScheduleDetail>
    {
        bool ClearWhiteboardWorkCenterSchedule(int scheduleID, int workCenterID);
        void ClearCellSchedule(int scheduleID, int cellID);
        void SaveScheduleDetailList(List<ScheduleDetail> saveList, List<ScheduleDetail> deleteList);
        DateTime NextAvailableWhiteboardSlot(Machine machine, TimeSpan timeSpan, DateTime? startingAt);
        List<ScheduleDetail> FindWhiteboardByWorkCenter(int scheduleID, int workcenterID);
        List<ScheduleDetail> FindByCellID(int scheduleID, int cellID);
    }
}

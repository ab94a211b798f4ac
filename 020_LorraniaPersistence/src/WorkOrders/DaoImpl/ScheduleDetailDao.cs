/*
 * Reads, saves and deletes schedule detail rows through LINQ to SQL data contexts, along with the
 * predecessor links that join one detail to another. The work-center and cell finders load the
 * matching details first, then attach each detail's incoming predecessor rows with one query per
 * detail. SaveScheduleDetailList runs its deletes before its saves inside one LorraniaTransaction.
 * It saves new details without links, reloads them through FindById to get their ids, then saves
 * every detail with its links pointed at reloaded ends. The clear methods and Delete remove a
 * detail's links in both directions before removing the detail itself.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data;
using System.Linq.Expressions;
using System.Linq;
using LinqKit;
using System.Transactions;
using Lorrania.Persistence.WorkOrders.Dao;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using System.Collections.ObjectModel;

namespace Lorrania.Persistence.WorkOrders.DaoImpl
{
    public class ScheduleDetailDao : BaseDao<ScheduleDetail>, IScheduleDetailDao
    {
        public ScheduleDetailDao()
        {
            // Passing null eager-loads both Machine and WorkOrderAssembly, and FindById applies
            // these options to every lookup it makes.
            this.LoadOptions = this.SetupLoadOptions(null);
        }

        /// <summary>
        /// A null argument loads both associations, while a non-null one loads only the flagged
        /// associations, so an all-false option object loads neither.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(ScheduleDetailDataLoadOptions loadOptions)
        {
            DataLoadOptions dlo = new DataLoadOptions();

            if (loadOptions != null)
            {
                if (loadOptions.ScheduleDetail_Machine)
                {
                    dlo.LoadWith<ScheduleDetail>(s => s.Machine);
                }
                if (loadOptions.ScheduleDetail_WorkOrderAssembly)
                {
                    dlo.LoadWith<ScheduleDetail>(s => s.WorkOrderAssembly);
                }
            }
            else
            {
                dlo.LoadWith<ScheduleDetail>(s => s.Machine);
                dlo.LoadWith<ScheduleDetail>(s => s.WorkOrderAssembly);
            }

            return dlo;
        }

        public List<ScheduleDetail> FindWhiteboardByWorkCenter(int scheduleID, int workcenterID)
        {
            #region

            try
            {
                using (LorraniaDataContext dc = new LorraniaDataContext())
                {
                    // With tracking off, LINQ to SQL also turns off deferred loading, so only the
                    // associations named in the LoadWith calls below can be read once the context
                    // is disposed.
                    dc.ObjectTrackingEnabled = false;

                    DataLoadOptions dlo = new DataLoadOptions();
                    // Both ends of each predecessor row are loaded, so callers can read the
                    // successor and predecessor details without a live context.
                    dlo.LoadWith<ScheduleDetailPredecessor>(sdp => sdp.ScheduleDetail);
                    dlo.LoadWith<ScheduleDetailPredecessor>(sdp => sdp.ScheduleDetail1);
                    dlo.LoadWith<ScheduleDetail>(s => s.Machine);
                    dlo.LoadWith<ScheduleDetail>(s => s.WorkOrderAssembly);

                    dc.LoadOptions = dlo;

                    var items = dc.ScheduleDetails
                    .Where(sd => sd.Machine.WorkCenterFK == workcenterID && sd.ScheduleFK == scheduleID)
                    .ToList();


                    // Each detail gets its own query for rows whose successor key is that detail,
                    // so N details cost N extra round trips.
                    foreach (var sd in items)
                    {
                        var list = dc.ScheduleDetailPredecessors
                            .Where(sdp => sdp.SucessorFK == sd.ScheduleDetailPK)
                            .ToList();

                        // Rows are appended to whatever PredecessorList already holds; the list is
                        // not cleared first.
                        foreach (var p in list)
                        {
                            sd.PredecessorList.Add(p);
                        }
                    }

                    return items;
                }
            }
            catch { throw; }

            #endregion
        }

        public List<ScheduleDetail> FindByCellID(int scheduleID, int cellID)
        {
            #region

            try
            {
                using (LorraniaDataContext dc = new LorraniaDataContext())
                {
                    dc.ObjectTrackingEnabled = false;

                    DataLoadOptions dlo = new DataLoadOptions();
                    dlo.LoadWith<ScheduleDetailPredecessor>(sdp => sdp.ScheduleDetail);
                    dlo.LoadWith<ScheduleDetailPredecessor>(sdp => sdp.ScheduleDetail1);
                    dlo.LoadWith<ScheduleDetail>(s => s.Machine);
                    dlo.LoadWith<ScheduleDetail>(s => s.WorkOrderAssembly);
                    dlo.LoadWith<ScheduleDetail>(s => s.WorkOrderRelease);

                    dc.LoadOptions = dlo;

                    var items = dc.ScheduleDetails
                        .Where(sd => sd.WorkOrderRelease.CellFK == cellID && sd.ScheduleFK == scheduleID)
                        .ToList();


                    // Works like the work-center lookup, except that the filter is on the
                    // release's cell, which is why WorkOrderRelease is also eager-loaded.
                    foreach (var sd in items)
                    {
                        var list = dc.ScheduleDetailPredecessors
                            .Where(sdp => sdp.SucessorFK == sd.ScheduleDetailPK)
                            .ToList();

                        foreach (var p in list)
                        {
                            sd.PredecessorList.Add(p);
                        }
                    }

                    return items;
                }
            }
            catch { throw; }

            #endregion
        }



        public void SaveScheduleDetailList(List<ScheduleDetail> saveList, List<ScheduleDetail> deleteList)
        {
            // An error string from Delete is turned into an exception, which leaves this block
            // before Complete, so the outer transaction is not completed.
            using (LorraniaTransaction tran = new LorraniaTransaction())
            {
                foreach (var sd in deleteList)
                {
                    string deleteError = this.Delete(sd);
                    if (!string.IsNullOrEmpty(deleteError))
                    {
                        throw new Exception(deleteError);
                    }
                }


                // An indexed loop is needed because each new element is swapped for its reloaded
                // copy, and foreach cannot assign to the list.
                for (int i = 0; i < saveList.Count; i++)
                {
                    if (saveList[i].IsNew)
                    {
                        // Links are set aside before the save because they may point at details
                        // that have no id yet, and they are restored onto the reloaded object
                        // afterwards.
                        ObservableCollection<ScheduleDetailPredecessor> tempPredecessors = new ObservableCollection<ScheduleDetailPredecessor>(saveList[i].PredecessorList);
                        saveList[i].PredecessorList.Clear();
                        this.Save(saveList[i]);
                        // The reloaded object replaces the caller's instance in saveList, so
                        // callers keep a different object from the one they passed in.
                        saveList[i] = this.FindById(saveList[i].Id);
                        saveList[i].PredecessorList = tempPredecessors;
                    }
                }

                //Now Save new Predecessors with Ids
                foreach (var sd in saveList)
                {
                    // Every link's Successor and Predecessor must by now have an id that exists in
                    // the database; otherwise the Single inside FindById throws and the
                    // transaction is not completed.
                    foreach (var p in sd.PredecessorList)
                    {
                        // ScheduleDetail is the successor end and ScheduleDetail1 is the
                        // predecessor end, which matches the SucessorFK filter used in the
                        // finders.
                        p.ScheduleDetail = this.FindById(p.Successor.Id);
                        p.ScheduleDetail1 = this.FindById(p.Predecessor.Id);
                    }
                    Save(sd);
                }

                tran.Complete();
            }
        }

        /// <summary>
        /// Returns false whenever anything fails, and the exception is discarded; a schedule with
        /// no matching details still returns true.
        /// </summary>
        public bool ClearWhiteboardWorkCenterSchedule(int scheduleID, int workCenterID)
        {
            try
            {
                using (LorraniaDataContext context = new LorraniaDataContext())
                {

                    var items = context.ScheduleDetails
                        .Where(sd => sd.Machine.WorkCenterFK == workCenterID && sd.ScheduleFK == scheduleID)
                        .ToList();

                    foreach (var item in items)
                    {
                        // Links where the detail is either the successor or the predecessor are
                        // queued for removal, and they go in the same SubmitChanges as the
                        // details.
                        context.ScheduleDetailPredecessors.DeleteAllOnSubmit(item.ScheduleDetailPredecessors);
                        context.ScheduleDetailPredecessors.DeleteAllOnSubmit(item.ScheduleDetailPredecessors1);
                    }
                    context.ScheduleDetails.DeleteAllOnSubmit(items);
                    context.SubmitChanges();
                }

                return true;
            }
            catch { }

            return false;
        }

        public void ClearCellSchedule(int scheduleID, int cellID)
        {
            try
            {
                using (LorraniaDataContext context = new LorraniaDataContext())
                {

                    var items = context.ScheduleDetails
                        .Where(sd => sd.WorkOrderRelease.CellFK == cellID && sd.ScheduleFK == scheduleID)
                        .ToList();

                    foreach (var item in items)
                    {
                        // The release is detached from the cell in the same submit, so the release
                        // rows survive while their details are deleted.
                        item.WorkOrderRelease.CellFK = null;
                        context.ScheduleDetailPredecessors.DeleteAllOnSubmit(item.ScheduleDetailPredecessors);
                        context.ScheduleDetailPredecessors.DeleteAllOnSubmit(item.ScheduleDetailPredecessors1);
                    }
                    context.ScheduleDetails.DeleteAllOnSubmit(items);
                    context.SubmitChanges();
                }
            }
            catch(Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Scans this machine's whiteboard entries in start order for the first gap of at least
        /// timeSpan. Example with startingAt 08:00 and entries 09:30–10:00 and 10:30–12:00: a 1h
        /// request returns 08:00. A 2h request finds no gap before the first entry, moves startTime
        /// to 10:00, rejects the 30-minute gap, and returns 12:00.
        /// </summary>
        public DateTime NextAvailableWhiteboardSlot(Machine machine, TimeSpan timeSpan, DateTime? startingAt)
        {
            #region

            try
            {
                using (LorraniaDataContext dc = new LorraniaDataContext())
                {

                    var items = dc.ScheduleDetails
                        .Where(sd => sd.MachineFK == machine.MachinePK && sd.Schedule.ScheduleType.Code == ScheduleType.WhiteBoardCode)
                        .OrderBy(sd => sd.StartTime)
                        .ToList();

                    if (!startingAt.HasValue)
                    {
                        // When no start is given, the database server's date is used, and local
                        // time is used if that is null.
                        startingAt = dc.GetServerDate();

                        if (!startingAt.HasValue)
                        {
                            startingAt = DateTime.Now;
                        }
                    }


                    DateTime startTime = startingAt.Value;

                    for (int i = 0; i < items.Count; i++)
                    {
                        DateTime itemStartTime = items[i].StartTime;
                        DateTime itemFinishedTime = items[i].FinishTime;

                        DateTime predecessorItemFinishTime;

                        if (i > 0)
                        {
                            DateTime predecessorItemStartTime = items[i - 1].StartTime;
                            predecessorItemFinishTime = items[i - 1].FinishTime;
                        }
                        else
                        {
                            DateTime predecessorItemStartTime = startingAt.Value;
                            predecessorItemFinishTime = startingAt.Value;
                        }

                        // The previous finish is clamped to startingAt, so a gap that lies before
                        // the requested start is measured only from that start.
                        if (predecessorItemFinishTime < startingAt.Value)
                        {
                            predecessorItemFinishTime = startingAt.Value;
                        }

                        TimeSpan? difference = itemStartTime - predecessorItemFinishTime;

                        // The gap must be strictly positive, so touching or overlapping entries
                        // never yield a slot, even for a zero timeSpan.
                        if (difference.HasValue && difference.Value.TotalMilliseconds > 0 && difference >= timeSpan)
                        {
                            return predecessorItemFinishTime;
                        }

                        // startTime only moves forward, so an entry that ends before an earlier,
                        // longer entry does not pull the candidate back.
                        if (itemFinishedTime > startTime)
                        {
                            startTime = itemFinishedTime;
                        }
                    }

                    // If no gap fits, the result is the latest finish time seen, or startingAt if
                    // no entry finishes after it.
                    return startTime;

                }
            }
            catch { if (!startingAt.HasValue) throw; };

            #endregion

            return startingAt.Value;
        }

        /// <summary>
        /// Returns an empty string on success, or the full exception text on failure, including
        /// when no row, or more than one row, has the key.
        /// </summary>
        public override string Delete(ScheduleDetail e)
        {
            try
            {
                using (LorraniaTransaction tran = new LorraniaTransaction())
                {
                    // The context comes from the transaction and is disposed here, before Complete
                    // is called.
                    using (LorraniaDataContext dataContext = tran.DataContext)
                    {
                        ScheduleDetail detail = dataContext.ScheduleDetails.Where(sd => sd.ScheduleDetailPK == e.ScheduleDetailPK).Single();
                        dataContext.ScheduleDetailPredecessors.DeleteAllOnSubmit(detail.ScheduleDetailPredecessors);
                        dataContext.ScheduleDetailPredecessors.DeleteAllOnSubmit(detail.ScheduleDetailPredecessors1);
                        dataContext.ScheduleDetails.DeleteOnSubmit(detail);
                        dataContext.SubmitChanges();
                    }
                    tran.Complete();
                }

                return "";
            }
            catch (Exception e2)
            {
                return e2.ToString();
            }
        }

        /// <summary>
        /// Uses the instance LoadOptions on an untracked context; a missing or duplicate key makes
        /// Single throw, and that exception is not caught here.
        /// </summary>
        public override ScheduleDetail FindById(int id)
        {
            ScheduleDetail scheduleDetail = null;

            using (LorraniaTransaction tran = new LorraniaTransaction())
            {
                using (LorraniaDataContext dc = tran.DataContext)
                {
                    dc.ObjectTrackingEnabled = false;
                    dc.LoadOptions = this.LoadOptions;
                    scheduleDetail = dc.ScheduleDetails.Where(sd => sd.ScheduleDetailPK == id).Single();
                }
                tran.Complete();
            }

            return scheduleDetail;
        }
    }
}

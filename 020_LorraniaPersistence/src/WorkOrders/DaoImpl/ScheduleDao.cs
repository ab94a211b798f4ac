/*
 * Reads, rebuilds and deletes Schedule rows through LINQ to SQL. The lookup by type code runs a
 * static compiled query on a fresh data context with tracking off, using the load options that the
 * constructor builds. ReInitializeSchedule and Delete each reload the schedule by key inside a
 * LorraniaTransaction's data context, hand child rows to DAOs obtained from DaoFactory, then call
 * SubmitChanges. Each calls Complete on the transaction only after SubmitChanges has returned.
 */
using System;
using System.Data.Linq;
using System.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.WorkOrders.Dao;

namespace Lorrania.Persistence.WorkOrders.DaoImpl
{
	public class ScheduleDao : BaseDao<Schedule>, IScheduleDao
	{
        #region compiled queries

        /// <summary>
        /// Compiled once and held in a static field shared by every instance. It matches schedules
        /// whose ScheduleType.Code equals the argument and leaves choosing a row to the caller.
        /// </summary>
        public static Func<LorraniaDataContext, string, IQueryable<Schedule>> compiledQueryFindByScheduleType = CompiledQuery.Compile((LorraniaDataContext dataContext2, string scheduleType) =>
            from schedule1 in dataContext2.Schedules
            where (schedule1.ScheduleType.Code == scheduleType)
            select schedule1);

        #endregion compiled queries

        public ScheduleDao()
        {
            // Passing null takes the default branch, so lookups from this DAO load ScheduleType
            // together with each Schedule.
            this.LoadOptions = SetupLoadOptions(null);
        }

        /// <summary>
        /// Creates the load options for the schedule entities, replacing the Linq to Sql generated
        /// load options.  This will control the lazy loading of the sub objects.
        /// </summary>
        /// <returns></returns>
        public DataLoadOptions SetupLoadOptions(ScheduleDataLoadOptions loadOptions)
        {
            // A non-null options object whose ScheduleTypeLoadWithSchedule flag is false yields
            // empty options. With tracking disabled, deferred loading is also off in LINQ to SQL,
            // so ScheduleType is then not loaded.
            DataLoadOptions ol = new DataLoadOptions();
            if (loadOptions != null)
            {
                if (loadOptions.ScheduleTypeLoadWithSchedule)
                {
                    ol.LoadWith<Schedule>(s => s.ScheduleType);
                }
            }
            else
            {
                //this is the default
                ol.LoadWith<Schedule>(s => s.ScheduleType);                
            }
            return ol;
        }

        public Schedule FindByScheduleType(string scheduleType)
        {
            Schedule uniqueSchedule = null;
            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                // The result is read-only and detached. Relations not named in LoadOptions are not
                // loaded later, because the context is disposed when the using block ends.
                dataContext.ObjectTrackingEnabled = false;
                // LINQ to SQL only accepts LoadOptions before the context runs its first query, so
                // this must come before the compiled query call.
                dataContext.LoadOptions = this.LoadOptions;
                // Returns null when no schedule has the code. If several match, the first row is
                // returned, and with no ordering that row is not fixed.
                uniqueSchedule = compiledQueryFindByScheduleType(dataContext, scheduleType).FirstOrDefault();
            }
            return uniqueSchedule;
        }

        public bool ReInitializeSchedule(Schedule schedule)
        {
            try
            {
                // Resolved before the transaction opens. Resource rows are deleted through this
                // DAO rather than through dataContext.
                IScheduleResourceDao scheduleResourceDao = DaoFactory.GetInstance().GetDao<IScheduleResourceDao>();
                using (LorraniaTransaction lorraniaTransaction = new LorraniaTransaction())
                {
                    using (LorraniaDataContext dataContext = lorraniaTransaction.DataContext)
                    {
                        // Reloads the schedule by primary key in this transaction's context, so
                        // the caller's copy is only used for its key. Single throws when no row
                        // matches, and the catch turns that into false.
                        schedule = dataContext.Schedules.Where(s => s.SchedulePK == schedule.SchedulePK).Single();
                        foreach (ScheduleResource scheduleResource in schedule.ScheduleResources)
                        {
                            scheduleResourceDao.Delete(scheduleResource);
                        }
                        // Builds one new resource for every row in the Machines table, so the
                        // schedule ends up with exactly one resource per machine at the time of
                        // the call.
                        foreach (Machine machine in dataContext.Machines)
                        {
                            ScheduleResource scheduleResource = this.InitalizeScheduleResource(schedule, machine);
                            dataContext.ScheduleResources.InsertOnSubmit(scheduleResource);
                        }
                        // All inserts are sent in one SubmitChanges. If it throws, Complete below
                        // is skipped.
                        dataContext.SubmitChanges();
                    }
                    lorraniaTransaction.Complete();
                }
                return true;
            }
            catch
            {
            }
            // Reached only when some step above threw. The exception is discarded and the caller
            // sees only false.
            return false;
        }

        private ScheduleResource InitalizeScheduleResource(Schedule schedule, 
                                                            Machine machine)
        {

             // Copies the machine's weekly calendar. A null day flag becomes false and null hours
             // become 0.0M, while start times are copied as they are, nulls included. For example,
             // Monday null with MondayHours 7.5 gives MondayEnabled false and MondayDurationHours
             // 7.5.
             ScheduleResource scheduleResource = new ScheduleResource
                                                     {
                                                         Schedule = schedule,
                                                         Machine = machine,
                                                         Description = machine.MachineDescription,
                                                         MondayEnabled = machine.Monday.HasValue && machine.Monday.Value,
                                                         TuesdayEnabled = machine.Tuesday.HasValue && machine.Tuesday.Value,
                                                         WednesdayEnabled = machine.Wednesday.HasValue && machine.Wednesday.Value,
                                                         ThursdayEnabled = machine.Thursday.HasValue && machine.Thursday.Value,
                                                         FridayEnabled = machine.Friday.HasValue && machine.Friday.Value,
                                                         SaturdayEnabled = machine.Saturday.HasValue && machine.Saturday.Value,
                                                         SundayEnabled = machine.Sunday.HasValue && machine.Sunday.Value,
                                                         MondayStartTime = machine.MondayStartTime,
                                                         TuesdayStartTime = machine.TuesdayStartTime,
                                                         WednesdayStartTime = machine.WednesdayStartTime,
                                                         ThursdayStartTime = machine.ThursdayStartTime,
                                                         FridayStartTime = machine.FridayStartTime,
                                                         SaturdayStartTime = machine.SaturdayStartTime,
                                                         SundayStartTime = machine.SundayStartTime,
                                                         MondayDurationHours = (machine.MondayHours.HasValue) ? machine.MondayHours.Value : 0.0M,
                                                         TuesdayDurationHours = (machine.TuesdayHours.HasValue) ? machine.TuesdayHours.Value : 0.0M,
                                                         WednesdayDurationHours = (machine.WednesdayHours.HasValue) ? machine.WednesdayHours.Value : 0.0M,
                                                         ThursdayDurationHours = (machine.ThursdayHours.HasValue) ? machine.ThursdayHours.Value : 0.0M,
                                                         FridayDurationHours = (machine.FridayHours.HasValue) ? machine.FridayHours.Value : 0.0M,
                                                         SaturdayDurationHours = (machine.SaturdayHours.HasValue) ? machine.SaturdayHours.Value : 0.0M,
                                                         SundayDurationHours = (machine.SundayHours.HasValue) ? machine.SundayHours.Value : 0.0M
                                                     };




            return scheduleResource;
        }

        /// <summary>
        /// Deletes schedule resources and schedule details related to schedules.
        /// </summary>
        /// <param name="e"></param>
        /// <returns>Returns an empty string, or the message from a failed schedule detail delete.</returns>
        public override String Delete(Schedule e)
        {
            // Both child DAOs come from the factory. Detail deletes report failure by returning a
            // message rather than by throwing.
            IScheduleResourceDao scheduleResourceDao = DaoFactory.GetInstance().GetDao<IScheduleResourceDao>();
            IScheduleDetailDao scheduleDetailDao = DaoFactory.GetInstance().GetDao<IScheduleDetailDao>();

            using (LorraniaTransaction lorraniaTransaction = new LorraniaTransaction())
            {
                using (LorraniaDataContext dataContext = lorraniaTransaction.DataContext)
                {
                    // This method has no catch, so a missing schedule row makes Single throw to
                    // the caller.
                    Schedule schedule = dataContext.Schedules.Where(s => s.SchedulePK == e.SchedulePK).Single();
                    foreach (ScheduleResource scheduleResource in schedule.ScheduleResources)
                    {
                        scheduleResourceDao.Delete(scheduleResource);
                    }
                    // Details are handled after all resources have been passed to the resource
                    // DAO.
                    foreach (ScheduleDetail scheduleDetail in schedule.ScheduleDetails)
                    {
                        String detailResult = scheduleDetailDao.Delete(scheduleDetail);
                        if (!String.IsNullOrEmpty(detailResult))
                        {
                            // The first non-empty message ends the method at once. The schedule is
                            // then not marked for deletion, SubmitChanges is not called and the
                            // transaction is not completed.
                            return detailResult;
                        }
                    }
                    // Runs only when every detail delete returned null or an empty string.
                    dataContext.Schedules.DeleteOnSubmit(schedule);
                    dataContext.SubmitChanges();
                }
                lorraniaTransaction.Complete();
            }
            // The empty string is the success result that callers test against.
            return "";
        }
	}
}

/*
 * Reads and deletes ScheduleResource rows through LINQ to SQL. The constructor installs load
 * options that eagerly fetch each resource's Schedule and Machine. Both finders open a new,
 * non-tracking data context per call and apply those options before querying. FindByScheduleID
 * also attaches each resource's exceptions, while FindByFilter can narrow the results to one work
 * center and sorts them by description. Delete removes a resource and its exceptions in a single
 * submit inside a transaction.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Linq;
using System.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.WorkOrders.Dao;

namespace Lorrania.Persistence.WorkOrders.DaoImpl
{
    public class ScheduleResourceDao : BaseDao<ScheduleResource>, IScheduleResourceDao
    {
        public ScheduleResourceDao()
        {
            LoadOptions = SetupLoadOptions(null);
        }

        /// <summary>
        /// A null argument loads both relations; otherwise only the flagged ones are loaded, so two
        /// false flags load neither.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(ScheduleResourceDataLoadOptions loadOptions){
            var dlo = new DataLoadOptions();
            if(loadOptions != null){
                if(loadOptions.ScheduleResource_Machine)
                    dlo.LoadWith<ScheduleResource>(s => s.Machine);
                if (loadOptions.ScheduleResource_Schedule)
                    dlo.LoadWith<ScheduleResource>(s => s.Schedule);
            } else {
                dlo.LoadWith<ScheduleResource>(s => s.Schedule);
                dlo.LoadWith<ScheduleResource>(s => s.Machine);
            }

            return dlo;
        }

        public List<ScheduleResource> FindByScheduleID(int scheduleID)
        {
            try
            {
                using(var lorraniaDataContext = new LorraniaDataContext())
                {
                    // With tracking off, lazy loading of relations is unavailable, so Schedule and
                    // Machine are filled only through LoadOptions, which must be set before the
                    // first query.
                    lorraniaDataContext.ObjectTrackingEnabled = false;
                    lorraniaDataContext.LoadOptions = LoadOptions;
                    var scheduleResources = (from sr in lorraniaDataContext.ScheduleResources
                                            where sr.ScheduleFK == scheduleID
                                            select sr).ToList();
                    // Issues one query per resource, so 5 resources cost 6 round trips; each list
                    // replaces whatever collection the entity held.
                    foreach (var sr in scheduleResources)
                    {
                        var exceptions = (from sre in lorraniaDataContext.ScheduleResourceExceptions
                                          where sre.ScheduleResourceFK == sr.ScheduleResourcePK
                                          select sre).ToList();
                        sr.ScheduleResourceExceptionList = new ObservableCollection<ScheduleResourceException>(exceptions);
                    }
                    return scheduleResources;
                }
            }
            catch { throw; }
        }


        public List<ScheduleResource> FindByFilter(int scheduleID, WorkCenter workCenter){
            try{
                using(var lorraniaDataContext = new LorraniaDataContext()){
                    lorraniaDataContext.ObjectTrackingEnabled = false;
                    lorraniaDataContext.LoadOptions = LoadOptions;
                    IQueryable<ScheduleResource> query = lorraniaDataContext.ScheduleResources;
                    query = query.Where(sr => sr.ScheduleFK == scheduleID);
                    // A null work center leaves only the schedule filter in place.
                    if(workCenter != null)
                        query = query.Where(sr => sr.Machine.WorkCenterFK == workCenter.WorkCenterPK);
                    // ToList runs the query before the context is disposed at the end of the using
                    // block.
                    return query.OrderBy(sr => sr.Description).ToList();
                }
            }
            catch{ throw; }
        }

        public override string Delete(ScheduleResource e)
        {
            using (var tx = new LorraniaTransaction())
            {
                using (var dataContext = tx.DataContext)
                {
                    // Single throws if no row, or more than one row, has this key.
                    var entityToDelete = (from sr in dataContext.ScheduleResources
                        where sr.ScheduleResourcePK == e.ScheduleResourcePK
                        select sr).Single();
                    // The exceptions are queued for deletion alongside the resource, so both go
                    // out in the same SubmitChanges.
                    dataContext.ScheduleResourceExceptions.DeleteAllOnSubmit(entityToDelete.ScheduleResourceExceptions);
                    dataContext.ScheduleResources.DeleteOnSubmit(entityToDelete);
                    dataContext.SubmitChanges();
                }
                // Reached only when SubmitChanges did not throw.
                tx.Complete();
            }
            // Success returns an empty string; failures surface as exceptions instead.
            return "";
        }
    }
}

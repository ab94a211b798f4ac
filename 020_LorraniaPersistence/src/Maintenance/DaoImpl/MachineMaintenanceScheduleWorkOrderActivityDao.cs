/*
 * Reads the activity rows of one machine maintenance schedule work order through a static compiled
 * LINQ to SQL query. The constructor fixes LoadOptions once, so by default each activity's User
 * comes back with it. Each lookup opens its own context, applies those options, runs the compiled
 * query and materializes the list before the context is disposed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class MachineMaintenanceScheduleWorkOrderActivityDao : BaseDao<MachineMaintenanceScheduleWorkOrderActivity>, Lorrania.Persistence.Maintenance.Dao.IMachineMaintenanceScheduleWorkOrderActivityDao
    {
        public MachineMaintenanceScheduleWorkOrderActivityDao()
        {
            LoadOptions = SetupLoadOptions(null);
        }

        public System.Data.Linq.DataLoadOptions SetupLoadOptions(BusinessObjects.LoadOptions.MachineMaintenanceScheduleWorkOrderActivityDataLoadOptions loadOptions)
        {
            System.Data.Linq.DataLoadOptions options = new System.Data.Linq.DataLoadOptions();
            // When options are given, each true flag adds its association, and both flags false
            // load nothing extra. Null loads only User.
            if (loadOptions != null)
            {
                if (loadOptions.MachineMaintenanceScheduleWorkOrderTypeLoadWithMachineMaintenanceScheduleWorkOrderActivity)
                    options.LoadWith<MachineMaintenanceScheduleWorkOrderActivity>(activityLog1 => activityLog1.MachineMaintenanceScheduleWorkOrder);
                if (loadOptions.EmployeeLoadWithMachineMaintenanceScheduleWorkOrderActivity)
                    options.LoadWith<MachineMaintenanceScheduleWorkOrderActivity>(activityLog1 => activityLog1.User);
            }
            else
            {
                options.LoadWith<MachineMaintenanceScheduleWorkOrderActivity>(activityLog1 => activityLog1.User);
            }
            return options;
        }



        public List<MachineMaintenanceScheduleWorkOrderActivity> FindByMachineMaintenanceScheduleWorkOrderId(int machineMaintenanceScheduleWorkOrderId)
        {
            List<MachineMaintenanceScheduleWorkOrderActivity> lst = null;
            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                // Tracking is off because the results are only read. LoadOptions must be set
                // before any query runs on this context.
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;
                var result = compiledQueryFindByItemId(dataContext, machineMaintenanceScheduleWorkOrderId);
                // The list is built inside the using block because the query is deferred and
                // cannot run after the context is disposed. If no rows match, the list is empty.
                lst = result.ToList<MachineMaintenanceScheduleWorkOrderActivity>();
            }
            return lst;
        }

        /// <summary>
        /// The query is compiled once and shared by all instances. It matches rows on the work
        /// order foreign key, and the Select returns each row unchanged.
        /// </summary>
        public static System.Func<BusinessObjects.LorraniaDataContext, int, IQueryable<MachineMaintenanceScheduleWorkOrderActivity>> compiledQueryFindByItemId =
                System.Data.Linq.CompiledQuery.Compile((LorraniaDataContext dataContext2, int machineMaintenanceScheduleWorkOrderId2) =>
                dataContext2.MachineMaintenanceScheduleWorkOrderActivities.Where(activityLog1 => activityLog1.MachineMaintenanceScheduleWorkOrderFK == machineMaintenanceScheduleWorkOrderId2)
                .Select(activityLog => activityLog));
    }
}

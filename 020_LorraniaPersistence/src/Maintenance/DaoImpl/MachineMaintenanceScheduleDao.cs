/*
 * Reads MachineMaintenanceSchedule rows with a configurable set of eager-loaded associations.
 * SetupLoadOptions turns a MachineMaintenanceScheduleDataLoadOptions flag set into a
 * DataLoadOptions, and the constructor stores the all-associations version in LoadOptions.
 * FindByMachineId opens its own data context, applies that stored LoadOptions with tracking off
 * and returns a detached list. Only the associations named in LoadOptions are usable afterwards.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data.Linq;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class MachineMaintenanceScheduleDao :
        BaseDao<MachineMaintenanceSchedule>, IMachineMaintenanceScheduleDao
    {
        /// <summary>
        /// Runs SetupLoadOptions(null) once, so every finder on this instance starts from the full
        /// eager-load set.
        /// </summary>
        public MachineMaintenanceScheduleDao()
        {
            LoadOptions = SetupLoadOptions(null);
        }

        /// <summary>
        /// Returns a new DataLoadOptions without assigning it. A null argument loads all twelve
        /// associations. A non-null one loads only those whose flag is true, so an options object
        /// with every flag false loads none.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(MachineMaintenanceScheduleDataLoadOptions loadOptions)
        {
            DataLoadOptions ds = new DataLoadOptions();
            if (loadOptions != null)
            {
                if (loadOptions.MachineLoadWithMachineMaintenanceSchedule)
                {
                    ds.LoadWith<MachineMaintenanceSchedule>(machineMaintenanceSchedule => machineMaintenanceSchedule.Machine);
                }                
                if (loadOptions.MachineMaintenanceScheduleTypeLoadWithMachineMaintenanceSchedule)
                {
                    ds.LoadWith<MachineMaintenanceSchedule>(machineMaintenanceSchedule => machineMaintenanceSchedule.MachineMaintenanceScheduleType);
                }
                if (loadOptions.DivisionLoadWithMachineMaintenanceSchedule)
                {
                    ds.LoadWith<MachineMaintenanceSchedule>(machineMaintenanceSchedule => machineMaintenanceSchedule.Division);
                }
                // Here the flag names differ from the association names. The
                // CycleEstimateDownTimeType flag loads MachineMaintenanceCycleType, CycleDueByType
                // loads MachineMaintenanceCycleType1 and CycleRepeatType loads
                // MachineMaintenanceCycleType2.
                if (loadOptions.CycleEstimateDownTimeTypeLoadWithMachineMaintenanceSchedule)
                {
                    ds.LoadWith<MachineMaintenanceSchedule>(machineMaintenanceSchedule => machineMaintenanceSchedule.MachineMaintenanceCycleType);
                }
                if (loadOptions.CycleDueByTypeLoadWithMachineMaintenanceSchedule)
                {
                    ds.LoadWith<MachineMaintenanceSchedule>(machineMaintenanceSchedule => machineMaintenanceSchedule.MachineMaintenanceCycleType1);
                }
                if (loadOptions.CycleRepeatTypeLoadWithMachineMaintenanceSchedule)
                {
                    ds.LoadWith<MachineMaintenanceSchedule>(machineMaintenanceSchedule => machineMaintenanceSchedule.MachineMaintenanceCycleType2);
                }
                // Likewise, the Creator, InternalWorker and Supervisor flags load User, User1 and
                // User2 respectively.
                if (loadOptions.CreatorLoadWithMachineMaintenanceSchedule)
                {
                    ds.LoadWith<MachineMaintenanceSchedule>(machineMaintenanceSchedule => machineMaintenanceSchedule.User);
                }
                if (loadOptions.InternalWorkerLoadWithMachineMaintenanceSchedule)
                {
                    ds.LoadWith<MachineMaintenanceSchedule>(machineMaintenanceSchedule => machineMaintenanceSchedule.User1);
                }
                if (loadOptions.SupervisorLoadWithMachineMaintenanceSchedule)
                {
                    ds.LoadWith<MachineMaintenanceSchedule>(machineMaintenanceSchedule => machineMaintenanceSchedule.User2);
                }
                // Unlike the others, this flag's name ends in Request, but it still controls the
                // Party association.
                if (loadOptions.PartyLoadWithMachineMaintenanceScheduleRequest)
                {
                    ds.LoadWith<MachineMaintenanceSchedule>(machineMaintenanceSchedule => machineMaintenanceSchedule.Party);
                }
                if (loadOptions.MachineMaintenancePriorityLoadWithMachineMaintenanceSchedule)
                {
                    ds.LoadWith<MachineMaintenanceSchedule>(machineMaintenanceSchedule => machineMaintenanceSchedule.MachineMaintenancePriority);
                }
                if (loadOptions.MaintenanceReminderLoadWithMachineMaintenanceSchedule)
                {
                    ds.LoadWith<MachineMaintenanceSchedule>(machineMaintenanceSchedule => machineMaintenanceSchedule.MachineMaintenanceReminder);
                }
            }
            else
            {
                // This default path is used by the constructor and loads every association from
                // the flagged branch. A FindByMachineId caller gets Machine, Division, all three
                // cycle types, all three users, Party, priority and reminder filled in.
                ds.LoadWith<MachineMaintenanceSchedule>(machineMaintenanceSchedule => machineMaintenanceSchedule.Machine);
                ds.LoadWith<MachineMaintenanceSchedule>(machineMaintenanceSchedule => machineMaintenanceSchedule.MachineMaintenanceScheduleType);
                ds.LoadWith<MachineMaintenanceSchedule>(machineMaintenanceSchedule => machineMaintenanceSchedule.Division);
                ds.LoadWith<MachineMaintenanceSchedule>(machineMaintenanceSchedule => machineMaintenanceSchedule.MachineMaintenanceCycleType);
                ds.LoadWith<MachineMaintenanceSchedule>(machineMaintenanceSchedule => machineMaintenanceSchedule.MachineMaintenanceCycleType1);
                ds.LoadWith<MachineMaintenanceSchedule>(machineMaintenanceSchedule => machineMaintenanceSchedule.MachineMaintenanceCycleType2);
                ds.LoadWith<MachineMaintenanceSchedule>(machineMaintenanceSchedule => machineMaintenanceSchedule.User);
                ds.LoadWith<MachineMaintenanceSchedule>(machineMaintenanceSchedule => machineMaintenanceSchedule.User1);
                ds.LoadWith<MachineMaintenanceSchedule>(machineMaintenanceSchedule => machineMaintenanceSchedule.User2);
                ds.LoadWith<MachineMaintenanceSchedule>(machineMaintenanceSchedule => machineMaintenanceSchedule.Party);
                ds.LoadWith<MachineMaintenanceSchedule>(machineMaintenanceSchedule => machineMaintenanceSchedule.MachineMaintenancePriority);
                ds.LoadWith<MachineMaintenanceSchedule>(machineMaintenanceSchedule => machineMaintenanceSchedule.MachineMaintenanceReminder);
            }
            return ds;
        }

        public List<MachineMaintenanceSchedule> FindByMachineId(int id)
        {
            List<MachineMaintenanceSchedule> list = null;
            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                // LoadOptions must be set before any query runs on the context. With tracking off,
                // deferred loading is disabled, so these eager loads are the only way related rows
                // reach the result.
                dataContext.LoadOptions = LoadOptions;
                dataContext.ObjectTrackingEnabled = false;
                // Matches on the MachineFK column. An id with no schedules gives an empty list,
                // not null, because ToList always returns a list.
                list = (from machineMaintenanceSchedule
                        in dataContext.MachineMaintenanceSchedules
                        where machineMaintenanceSchedule.MachineFK == id
                        select machineMaintenanceSchedule).ToList();
            }
            return list;
        }

    }
}

/*
 * Configures which association is fetched with each MachineMaintenanceScheduleType row, on top of
 * the shared base data-access class. The default set fetches its Machine.
 */
namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    using System.Data.Linq;
    using Lorrania.BusinessObjects;
    using Lorrania.BusinessObjects.LoadOptions;
    using Lorrania.Persistence.Maintenance.Dao;

    public class MachineMaintenanceScheduleTypeDao : BaseDao<MachineMaintenanceScheduleType>, IMachineMaintenanceScheduleTypeDao
    {
        public MachineMaintenanceScheduleTypeDao()
        {
            this.LoadOptions = this.SetupLoadOptions(null);
        }

        /// <summary>
        /// A null argument and an options object with the Machine flag set give the same result; a
        /// non-null object with that flag false leaves Machine unloaded.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(MachineMaintenanceScheduleTypeDataLoadOptions loadOptions)
        {
            DataLoadOptions dataLoad = new DataLoadOptions();

            if (null != loadOptions)
            {
                if (loadOptions.MachineLoadWithMachineMaintenanceScheduleType) dataLoad.LoadWith<MachineMaintenanceScheduleType>(type1 => type1.Machine);
            }
            else
            {
                dataLoad.LoadWith<MachineMaintenanceScheduleType>(type1 => type1.Machine);
            }
            return dataLoad;
        }
    }
}

using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.BusinessObjects.LoadOptions;
using System.Data.Linq;


namespace Lorrania.Services.Maintenance.ServiceImpl
{
    /// <summary>
    /// This service handles all method invocations for MachineMaintenanceScheduleType .
    /// </summary>
    public class MachineMaintenanceScheduleTypeManager : BaseManager<MachineMaintenanceScheduleType>, IMachineMaintenanceScheduleTypeManager
    {
         /// <summary>
        /// This is an empty constructor that just inherits the base CTOR and sets the DAO.
        /// </summary>
        public MachineMaintenanceScheduleTypeManager() : base() 
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IMachineMaintenanceScheduleTypeDao>();
        }

        #region IMachineMaintenanceScheduleTypeService Methods
        /// <summary>
        /// Sets up a data load option to support data load options in the future.
        /// </summary>
        /// <param name="loadOptions">Load options that will be setup.</param>
        /// <returns>A configured data load option.</returns>
        public DataLoadOptions SetupLoadOptions(MachineMaintenanceScheduleTypeDataLoadOptions loadOptions)
        {
            IMachineMaintenanceScheduleTypeDao dao = (IMachineMaintenanceScheduleTypeDao)this.Dao;

            return dao.SetupLoadOptions(loadOptions);
        }
        #endregion IMachineMaintenanceScheduleTypeService Methods
    }
}

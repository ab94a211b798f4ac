using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Persistence.Maintenance.Dao;


namespace Lorrania.Services.Maintenance.ServiceImpl
{
    /// <summary>
    /// This service handles all method invocations for MachineMaintenanceScheduleWorkOrderStatus .
    /// </summary>
    public class MachineMaintenanceScheduleWorkOrderStatusManager : BaseManager<MachineMaintenanceScheduleWorkOrderStatus>, IMachineMaintenanceScheduleWorkOrderStatusManager
    {
         /// <summary>
        /// This is an empty constructor that just inherits the base CTOR and sets the DAO.
        /// </summary>
        public MachineMaintenanceScheduleWorkOrderStatusManager() : base() 
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IMachineMaintenanceScheduleWorkOrderStatusDao>();
        }
    }
}

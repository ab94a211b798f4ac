/*
 * Manager for MachineMaintenanceScheduleWorkOrderActivity records. The constructor binds the
 * inherited Dao to the matching DAO interface from the DaoFactory singleton. The single lookup
 * casts Dao back to that interface and returns its list unchanged.
 */
namespace Lorrania.Services.Maintenance.ServiceImpl
{
    using System.Collections.Generic;
    using Lorrania.BusinessObjects;
    using Lorrania.Persistence.WorkOrders;
    using Lorrania.Persistence.Maintenance;
    using Lorrania.Services.Maintenance.Service;
    using Lorrania.Services.WorkOrders.Service;
	using Lorrania.Persistence.Maintenance.Dao;

    public class MachineMaintenanceScheduleWorkOrderActivityManager : BaseManager<MachineMaintenanceScheduleWorkOrderActivity>, IMachineMaintenanceScheduleWorkOrderActivityManager
    {
        #region Constructors
        public MachineMaintenanceScheduleWorkOrderActivityManager()
            : base()
        {
            this.Dao = Persistence.DaoFactory.GetInstance().GetDao<IMachineMaintenanceScheduleWorkOrderActivityDao>();
        }
        #endregion
        #region MachineMaintenanceScheduleWorkOrderActivity Logic
		/// <summary>
		/// Fetches activity rows by their parent schedule work-order id. The id is passed as given,
		/// and the DAO decides ordering and the empty result.
		/// </summary>
		public List<MachineMaintenanceScheduleWorkOrderActivity> FindByMachineMaintenanceScheduleWorkOrderId(int machineMaintenanceScheduleWorkOrderId)
		{
			var dao = (IMachineMaintenanceScheduleWorkOrderActivityDao)this.Dao;
			return dao.FindByMachineMaintenanceScheduleWorkOrderId(machineMaintenanceScheduleWorkOrderId);
		}
        #endregion
    }
}

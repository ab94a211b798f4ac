using System.Collections.Generic;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.DaoImpl;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    /// <summary>
    /// Summary description for MachineUsageReadingManager
    /// </summary>
    public class MachineUsageReadingManager : BaseManager<MachineUsageReading>, IMachineUsageReadingManager
    {
        public MachineUsageReadingManager()
        {
            this.Dao = Lorrania.Persistence.DaoFactory.GetInstance().GetDao<IMachineUsageReadingDao>();
        }

        #region Read Functions

        /// <summary>
        /// Search machine usage reading by machineId
        /// </summary>
        /// <param name="machineId">Machine Id</param>
        /// <returns>list of machine usage readings</returns>
        public List<MachineUsageReading> FindByMachineId(int machineId)
        {
            IMachineUsageReadingDao dao = (IMachineUsageReadingDao)this.Dao;
            return dao.FindByMachineId(machineId);
        }

        #endregion
    }
}

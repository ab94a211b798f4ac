/*
 * Manager for MachineAvailability entities that adds nothing to BaseManager except binding Dao to
 * IMachineAvailabilityDao at construction.
 */
using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.BusinessObjects;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class MachineAvailabilityManager : BaseManager<MachineAvailability>,  IMachineAvailabilityManager
    {

        #region IMachineAvailabilityManager Members

        public MachineAvailabilityManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<IMachineAvailabilityDao>();
        }

        #endregion
    }
}

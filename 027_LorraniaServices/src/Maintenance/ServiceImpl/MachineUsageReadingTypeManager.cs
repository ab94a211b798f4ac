/*
 * Gives MachineUsageReadingType records the inherited BaseManager behaviour. The constructor only
 * sets Dao to the IMachineUsageReadingTypeDao from DaoFactory, and no methods are added.
 */
using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class MachineUsageReadingTypeManager : BaseManager<MachineUsageReadingType>, IMachineUsageReadingTypeManager
    {
        public MachineUsageReadingTypeManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IMachineUsageReadingTypeDao>();
        }

    }
}

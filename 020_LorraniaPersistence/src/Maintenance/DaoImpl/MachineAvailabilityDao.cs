/*
 * Data access for MachineAvailability records; the constructor assigns no LoadOptions, so queries
 * run with whatever the base class sets.
 */
using System.Linq.Expressions;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class MachineAvailabilityDao : BaseDao<MachineAvailability>, IMachineAvailabilityDao
    {
        public MachineAvailabilityDao()
            : base()
        {

        }
    }
}
